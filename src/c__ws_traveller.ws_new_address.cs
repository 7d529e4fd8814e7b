/*
 * Registers an address for a web-service call. It turns the street, street-type and locality names
 * into codes, finds a matching street id, and then either reuses an existing address record or
 * inserts a new one into sr_new_address. It reads the segment setting from sr_parameters first,
 * because that value decides both how the street id is found and whether the existing-address
 * check runs. Every SQL statement uses the application's shared sqlca transaction, and each write
 * turns AutoCommit off and then commits or rolls back depending on SQLCode. The caller gets back a
 * new c__address_details holding the address id, a status and a message.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller: PBNonVisualObject {
	/// <summary>
	/// Takes the caller's address details and returns a separate result object. The input is only
	/// read into locals, and all later defaulting and rewriting happens on those locals.
	/// </summary>
	[PBFunctionAttribute("ws_new_address", PBModifier.Private, PBFunctionType.Function)]
		private c__address_details ws_new_address (c__address_details a_address_details) {
				PBLong li_addr_id = PBLong.DefaultValue;
				PBLong li_str_id = PBLong.DefaultValue;
				PBLong li_adr_ctr = PBLong.DefaultValue;
				PBLong li_ws_status = PBLong.DefaultValue;
				PBLong li_sqlcode = PBLong.DefaultValue;
				PBLong li_found_str_id = PBLong.DefaultValue;
				PBLong li_existing_addr = PBLong.DefaultValue;
				PBLong li_prop_no = PBLong.DefaultValue;
				PBInt num_only = PBInt.DefaultValue;
				PBString ls_house_num = PBString.DefaultValue;
				PBString ls_house_suffix = PBString.DefaultValue;
				PBString ls_street_name = PBString.DefaultValue;
				PBString ls_street_type = PBString.DefaultValue;
				PBString ls_locality_code = PBString.DefaultValue;
				PBString ls_postcode = PBString.DefaultValue;
				PBString ls_conf_ind = PBString.DefaultValue;
				PBString ls_municip = PBString.DefaultValue;
				PBString ls_melway_map = PBString.DefaultValue;
				PBString ls_melway_ref = PBString.DefaultValue;
				PBString ls_road_type = PBString.DefaultValue;
				PBString ls_road_resp = PBString.DefaultValue;
				PBString ls_area_group = PBString.DefaultValue;
				PBString ls_property_no = PBString.DefaultValue;
				PBString ls_msg = PBString.DefaultValue;
				PBString ls_code = PBString.DefaultValue;
				PBString ls_street_code = PBString.DefaultValue;
				PBString ls_type_code = PBString.DefaultValue;
				PBString ls_segment_no = PBString.DefaultValue;
				PBString lstr_gis_x = PBString.DefaultValue;
				PBString lstr_gis_y = PBString.DefaultValue;
				PBString ls_locality = PBString.DefaultValue;
				PBString ls_db_property_no = PBString.DefaultValue;
				// The result instance is created up front, but only address_id, ws_status and
				// ws_message are assigned to it at the end.
				c__address_details x__ws_new_address = (c__address_details) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));
				DBCursor _c1__select = null;
				ls_house_num = a_address_details.house_number;
				ls_house_suffix = a_address_details.house_suffix;
				ls_street_name = a_address_details.street_name;
				ls_street_type = a_address_details.street_type;
				ls_locality = a_address_details.locality;
				ls_postcode = a_address_details.postcode;
				ls_property_no = a_address_details.property_no;
				ls_conf_ind = a_address_details.confidential;
				ls_municip = a_address_details.municipality;
				ls_melway_map = a_address_details.melway_map;
				ls_melway_ref = a_address_details.melway_ref;
				ls_road_type = a_address_details.road_type;
				ls_road_resp = a_address_details.road_responsibility;
				ls_area_group = a_address_details.area_group;
				lstr_gis_x = a_address_details.gis_x_coord;
				lstr_gis_y = a_address_details.gis_y_coord;
				// The caller's street_id never reaches the database: the lookup below always
				// replaces li_str_id with either a found positive id or 0.
				li_str_id = a_address_details.street_id;
				li_adr_ctr = a_address_details.address_ctr;
				{
					// Reads sys_property with no WHERE clause, so it takes whatever row the query
					// returns. SQLCode is not checked here; a null result is handled just after.
					IPBValue[] temp_statement_temp_0 = new IPBValue[1];
					temp_statement_temp_0[0] = ls_segment_no;
					IntPtr temp_reference_temp_0 = PBSession.CurrentSession.rtthis;
					DBStatement temp_fetch_temp_0 = new DBStatement(new DBStatement(new string[] {@"select sys_property     from sr_parameters "}, null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
					PBSQL.Select(temp_reference_temp_0, temp_fetch_temp_0, null, temp_statement_temp_0, new PBDataType[] { PBDataType.String }
						, c__traveller.GetCurrentApplication().sqlca);
					ls_segment_no = ((PBString) temp_statement_temp_0[0]);
				}
				// A null segment becomes an empty string so that the "Z" and "S" comparisons below
				// test a real value.
				if (PBSystemFunctions.IsNull(ls_segment_no)) {
					ls_segment_no = new PBString(@"");
				}
				// A null or blank house number becomes "0". The Z/S branch treats "0" as "no house
				// number", and the same "0" is what gets inserted.
				if (PBSystemFunctions.IsNull(ls_house_num) || ls_house_num == new PBString(@"")) {
					ls_house_num = new PBString(@"0");
				}
				// A null counter becomes 0 so that the == 0 and > 0 tests on it further down give
				// definite results.
				if (PBSystemFunctions.IsNull(li_adr_ctr)) {
					li_adr_ctr = ((PBLong) (new PBInt(0)));
				}
				// Looks up the street code by exact street name. ls_street_code is assigned only
				// when SQLCode is 0, so a missing row or an error leaves it at its declared
				// default.
				IPBValue[] temp_statement_temp_1 = new IPBValue[1];
				temp_statement_temp_1[0] = ls_code;
				IntPtr temp_reference_temp_1 = PBSession.CurrentSession.rtthis;
				DBStatement temp_fetch_temp_1 = new DBStatement(new DBStatement(new string[] {@"select street_code     from sr_unique_street    WHERE street_name = ", @" "}, new IPBValue[] { ls_street_name }), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}
					);
				PBSQL.Select(temp_reference_temp_1, temp_fetch_temp_1, new IPBValue[] { ls_street_name }
					, temp_statement_temp_1, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca)
					;
				ls_code = ((PBString) temp_statement_temp_1[0]);
				li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (li_sqlcode == ((PBLong) (new PBInt(0)))) {
					ls_street_code = PBSystemFunctions.Trim(ls_code);
				}
				// ls_code is reused as the output buffer for each lookup. After a failed lookup it
				// may still hold the previous lookup's value, but that value is never copied
				// because each copy is guarded by its own SQLCode test.
				IPBValue[] temp_statement_temp_2 = new IPBValue[1];
				temp_statement_temp_2[0] = ls_code;
				IntPtr temp_reference_temp_2 = PBSession.CurrentSession.rtthis;
				DBStatement temp_fetch_temp_2 = new DBStatement(new DBStatement(new string[] {@"select type_code     from sr_street_type    WHERE type_name = ", @" "}, new IPBValue[] { ls_street_type }), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}
					);
				PBSQL.Select(temp_reference_temp_2, temp_fetch_temp_2, new IPBValue[] { ls_street_type }
					, temp_statement_temp_2, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca)
					;
				ls_code = ((PBString) temp_statement_temp_2[0]);
				li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (li_sqlcode == ((PBLong) (new PBInt(0)))) {
					ls_type_code = PBSystemFunctions.Trim(ls_code);
				}
				// Same pattern for the locality: the name is resolved to a locality code, and the
				// trimmed code is kept only when the lookup succeeds.
				IPBValue[] temp_statement_temp_3 = new IPBValue[1];
				temp_statement_temp_3[0] = ls_code;
				IntPtr temp_reference_temp_3 = PBSession.CurrentSession.rtthis;
				DBStatement temp_fetch_temp_3 = new DBStatement(new DBStatement(new string[] {@"select locality_code     from sr_locality    WHERE locality_name = ", @" "}, new IPBValue[] { ls_locality }), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}
					);
				PBSQL.Select(temp_reference_temp_3, temp_fetch_temp_3, new IPBValue[] { ls_locality }
					, temp_statement_temp_3, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca)
					;
				ls_code = ((PBString) temp_statement_temp_3[0]);
				li_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (li_sqlcode == ((PBLong) (new PBInt(0)))) {
					ls_locality_code = PBSystemFunctions.Trim(ls_code);
				}
				// With segment "Z" or "S" and no real house number, the street id comes from
				// sr_street_detail directly. For example, segment "S" with house number "12" takes
				// the else branch and calls f_rs_get_street_id instead.
				if ((ls_segment_no == new PBString(@"Z") | ls_segment_no == new PBString(@"S")) & ls_house_num == new PBString(@"0")) {
					// The cursor is opened only when all three codes are non-empty. If any one of
					// them is "", the street id is 0 and no query runs.
					if (!(ls_street_code == new PBString(@"") | ls_type_code == new PBString(@"") | ls_locality_code == new PBString(@""))) {
						_c1__select = new DBCursor(@"__DBVARPrefix_c1", new string[] {@"   select street_id    from sr_street_detail w    where w.street_code = ", @"    and ((w.type_code = ", @")OR (", @" = ''))   and ((w.locality_code = ", @")OR (", @" = ''))"}, new IPBValue[] { ls_street_code, ls_type_code, ls_type_code, ls_locality_code
                        , ls_locality_code }, c__traveller.GetCurrentApplication().sqlca);
						if (_c1__select == null) {
							_c1__select = new DBCursor(@"__DBVARPrefix_c1", new string[] {@"   select street_id    from sr_street_detail w    where w.street_code = ", @"    and ((w.type_code = ", @")OR (", @" = ''))   and ((w.locality_code = ", @")OR (", @" = ''))"}, new IPBValue[] { ls_street_code, ls_type_code, ls_type_code, ls_locality_code
							, ls_locality_code }, c__traveller.GetCurrentApplication().sqlca);
						}
						PBSQL.Open(PBSession.CurrentSession.rtthis, _c1__select);
						IPBValue[] temp_statement_temp_4 = new IPBValue[1];
						temp_statement_temp_4[0] = li_found_str_id;
						IntPtr temp_reference_temp_4 = PBSession.CurrentSession.rtthis;
						DBCursor temp_cursor_temp_4 = _c1__select;
						DBStatement temp_fetch_temp_4 = new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next);
						// Only the first row is fetched. Any non-zero SQLCode, whether no row or
						// an error, turns the result into 0, so several matching streets resolve
						// to whichever row comes first.
						PBSQL.Fetch(temp_reference_temp_4, temp_cursor_temp_4, temp_fetch_temp_4, new PBDataType[] { PBDataType.Long }, temp_statement_temp_4);
						li_found_str_id = ((PBLong) temp_statement_temp_4[0]);
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode != ((PBLong) (new PBInt(0)))) {
							li_found_str_id = ((PBLong) (new PBInt(0)));
						}
						// The cursor is closed right after the single fetch, on both the found and
						// the not-found outcome.
						PBSQL.Close(PBSession.CurrentSession.rtthis, _c1__select);
					} else {
						li_found_str_id = ((PBLong) (new PBInt(0)));
					}
				} else {
					// All other cases hand the three codes, an empty fourth argument and the house
					// number to f_rs_get_street_id.
					li_found_str_id = c__f_rs_get_street_id.f_rs_get_street_id(ls_street_code, ls_type_code, ls_locality_code, new PBString(@""), ls_house_num);
					num_only = PBSystemFunctions.Integer(ls_house_num);
					if (ls_house_num == new PBString(@"")) {
						ls_house_num = new PBString(@"0");
					}
				}
				// Zero or negative results are normalised to 0, so the insert below stores either
				// a positive street id or 0.
				if (li_found_str_id > ((PBLong) (new PBInt(0)))) {
					li_str_id = li_found_str_id;
				} else {
					li_str_id = ((PBLong) (new PBInt(0)));
				}
				// For segment "S" with a non-empty GIS x value, the duplicate check is skipped and
				// li_existing_addr is 0, which forces the insert branch.
				if (ls_segment_no == new PBString(@"S") & lstr_gis_x != new PBString(@"")) {
					li_existing_addr = ((PBLong) (new PBInt(0)));
				} else {
					// Looks for an existing address by house number, suffix, street name, street
					// type and locality name. A positive return is treated as that address's id.
					li_existing_addr = c__f_rs_chk_addr_all.f_rs_chk_addr_all(ls_house_num, ls_house_suffix, ls_street_name, ls_street_type, ls_locality);
				}
				if (li_existing_addr > ((PBLong) (new PBInt(0)))) {
					li_addr_id = li_existing_addr;
					// The stored record is read and possibly updated only when the caller supplied
					// a property number. Otherwise the existing id is returned with nothing
					// written.
					if (!(PBSystemFunctions.IsNull(ls_property_no) || ls_property_no == new PBString(@""))) {
						DBStatement dbstatement;
						IPBValue[] temp_statement_temp_5 = new IPBValue[2];
						temp_statement_temp_5[0] = ls_db_property_no;
						temp_statement_temp_5[1] = li_prop_no;
						IntPtr temp_reference_temp_5 = PBSession.CurrentSession.rtthis;
						// Fetches the stored property number and counter for the reused address.
						// Nulls are mapped to "" and 0 just below.
						dbstatement = new DBStatement(new DBStatement(new string[] {@"select property_no,address_ctr     from sr_new_address    where address_id = ", @" "}, new IPBValue[] { li_addr_id }), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}
							);
						PBSQL.Select(temp_reference_temp_5, dbstatement, new IPBValue[] { li_addr_id }
							, temp_statement_temp_5, new PBDataType[] { PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca)
							;
						ls_db_property_no = ((PBString) temp_statement_temp_5[0]);
						li_prop_no = ((PBLong) temp_statement_temp_5[1]);
						if (PBSystemFunctions.IsNull(li_prop_no)) {
							li_prop_no = ((PBLong) (new PBInt(0)));
						}
						if (PBSystemFunctions.IsNull(ls_db_property_no)) {
							ls_db_property_no = new PBString(@"");
						}
						// The caller's counter gives way to the stored one only when it is 0. For
						// example, caller 0 and stored 7 gives li_adr_ctr = 7; caller 3 and stored
						// 7 keeps 3.
						if (li_adr_ctr == ((PBLong) (new PBInt(0))) & li_prop_no > ((PBLong) (new PBInt(0)))) {
							li_adr_ctr = li_prop_no;
						}
						// Because & binds tighter than |, this reads as: stored property empty, OR
						// (stored counter 0 AND counter > 0). For example, stored "" updates
						// whatever the counters are. Stored "P1" with stored counter 0 and caller
						// counter 3 also updates. Stored "P1" with stored counter 7 never updates.
						if (ls_db_property_no == new PBString(@"") | li_prop_no == ((PBLong) (new PBInt(0))) & li_adr_ctr > ((PBLong) (new PBInt(0)))) {
							// With AutoCommit off, the commit or rollback chosen below is what
							// decides whether the update persists.
							c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
							IntPtr temp_reference_temp_6 = PBSession.CurrentSession.rtthis;
							IPBValue[] __param28__ = new IPBValue[3];
							__param28__[0] =  ls_property_no;
							__param28__[1] = li_adr_ctr;
							__param28__[2] = li_addr_id;
							DBStatement temp_update_temp_6 = new DBStatement(new string[] {"update sr_new_address    set property_no = " , ",   address_ctr = " , "    where address_id = " , " "}, __param28__);
							IPBValue[] __param29__ = new IPBValue[3];
							__param29__[0] = ls_property_no;
							__param29__[1] = li_adr_ctr;
							__param29__[2] = li_addr_id;
							// The outcome of the update does not change the returned id. On this
							// reuse path, li_ws_status and ls_msg are never assigned, so they keep
							// their declared defaults.
							PBSQL.Update(temp_reference_temp_6, temp_update_temp_6, __param29__, c__traveller.GetCurrentApplication().sqlca);
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == ((PBLong) (new PBInt(0)))) {
								PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							} else {
								PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
							}
						}
					}
				} else {
					// A new address id is obtained before the insert. If the insert fails, the id
					// is reset to 0 below, so the caller never receives an id that was not stored.
					li_addr_id = c__f_rs_set_addr_no.f_rs_set_addr_no();
					c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
					IntPtr temp_reference_temp_7 = PBSession.CurrentSession.rtthis;
					// The 17 values must stay in the same order as the column list and the
					// placeholders in the insert text.
					IPBValue[] __param30__ = new IPBValue[17];
					__param30__[0] =  li_addr_id;
					__param30__[1] = ls_house_num;
					__param30__[2] = ls_house_suffix;
					__param30__[3] = li_str_id;
					__param30__[4] = ls_street_name;
					__param30__[5] = ls_street_type;
					__param30__[6] = ls_locality_code;
					__param30__[7] =  ls_postcode;
					__param30__[8] =  ls_property_no;
					__param30__[9] =  ls_conf_ind;
					__param30__[10] =  ls_municip;
					__param30__[11] =  ls_melway_map;
					__param30__[12] =  ls_melway_ref;
					__param30__[13] =  ls_road_type;
					__param30__[14] =  ls_road_resp;
					__param30__[15] =  ls_area_group;
					__param30__[16] = li_adr_ctr;
					// locality_name receives the resolved locality code rather than the name,
					// type_name receives the street type exactly as passed, and street_id receives
					// the resolved id or 0.
					DBStatement temp_insert_temp_7 = new DBStatement(new string[] {@"insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map,   melway_ref,road_type_code,road_resp_code,group_code,address_ctr)   VALUES (", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ")"}, __param30__);
					// This second array repeats the first one value for value and order for order,
					// and it is the one passed to PBSQL.Insert. A change to one array has to be
					// mirrored in the other.
					IPBValue[] __param31__ = new IPBValue[17];
					__param31__[0] = li_addr_id;
					__param31__[1] = ls_house_num;
					__param31__[2] = ls_house_suffix;
					__param31__[3] = li_str_id;
					__param31__[4] = ls_street_name;
					__param31__[5] = ls_street_type;
					__param31__[6] = ls_locality_code;
					__param31__[7] = ls_postcode;
					__param31__[8] =  ls_property_no;
					__param31__[9] =  ls_conf_ind;
					__param31__[10] = ls_municip;
					__param31__[11] = ls_melway_map;
					__param31__[12] = ls_melway_ref;
					__param31__[13] = ls_road_type;
					__param31__[14] = ls_road_resp;
					__param31__[15] = ls_area_group;
					__param31__[16] = li_adr_ctr;
					PBSQL.Insert(temp_reference_temp_7, temp_insert_temp_7, __param31__, c__traveller.GetCurrentApplication().sqlca);
					// Status 0 with "Success" is returned only when the insert succeeded and was
					// committed.
					if (c__traveller.GetCurrentApplication().sqlca.SQLCode == ((PBLong) (new PBInt(0)))) {
						PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						li_ws_status = ((PBLong) (new PBInt(0)));
						ls_msg = new PBString(@"Success");
					} else {
						li_addr_id = ((PBLong) (new PBInt(0)));
						li_ws_status = ((PBLong) (new PBInt(-1)));
						// The message is built before the rollback so that SQLErrText still
						// describes the failed insert. The returned status is -1 and the address
						// id is 0.
						ls_msg = new PBString(@"Error creating new address ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
				// Only these three fields of the result are set: the resolved or new address id,
				// the status and the message.
				x__ws_new_address.address_id = li_addr_id;
				x__ws_new_address.ws_status = li_ws_status;
				x__ws_new_address.ws_message = ls_msg;
				return x__ws_new_address;
			}

}
