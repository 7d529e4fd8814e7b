/*
 * Writes a request's points, names and addresses to the database and links them to the request id
 * held in il_req_id. The input comes from parallel instance arrays indexed from 1. Names are
 * handled first and give a slot list of name ids; addresses come next and give a slot list of
 * non-location address ids. A last pass joins slot n of one list with slot n of the other in
 * sr_name_addrs. The request's main name, address and location are picked on the way and left in
 * il_req_name_id, il_req_address_id and il_req_location_id.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("oblelix",PBGroupType.UserObject,@"c:\devt\merit\belnenor\merit_request_ws.pbl")]
public partial class c__oblelix:PBNonVisualObject {
	 [PBFunction("of_process_nas",PBModifier.Private,PBFunctionType.Other)]
	 private void of_process_nas() { 
		PBLong ii = 0;
		PBLong jj = 0;
		PBLong kk = 0;
		PBLong ll = 0;
		// ila_name_ids and lsa_name_type grow in step, one slot per input name, blanks included.
		// ila_name_order holds one slot per non-facility address whose type is not istr_def_ltype.
		PBUnboundedLongArray ila_name_ids = new PBUnboundedLongArray();
		PBUnboundedLongArray ila_name_order = new PBUnboundedLongArray();
		PBLong ill_new_facility_id = 0;
		PBLong ill_new_name_id = 0;
		PBLong ill_req_address_id = 0;
		PBLong ill_req_loc_id = 0;
		PBLong ill_req_id = 0;
		PBLong ill_temp_address_id = 0;
		PBLong ill_temp_existing_address = 0;
		PBLong ill_temp_location_id = 0;
		PBLong ill_temp_name_id = 0;
		PBLong ill_sqlcode = 0;
		PBUnboundedStringArray lsa_name_type = new PBUnboundedStringArray();
		PBString lstr_addr_desc = "";
		PBString lstr_addr_type = "";
		PBString lstr_company = "";
		PBString lstr_email = "";
		PBString lstr_fax = "";
		PBString lstr_given = "";
		PBString lstr_init = "";
		PBString lstr_locality = "";
		PBString lstr_mobile = "";
		PBString lstr_off_code = "";
		PBString lstr_parcel_no = "";
		PBString lstr_pcode = "";
		PBString lstr_phone = "";
		PBString lstr_prop_no = "";
		PBString lstr_rela_no = "";
		PBString lstr_street = "";
		PBString lstr_street_type = "";
		PBString lstr_surname = "";
		PBString lstr_title = "";
		PBString lstr_work = "";
		PBString lstr_x = "";
		PBString lstr_y = "";
		PBString lsf_phone = "";
		PBString lsf_mobile = "";
		PBString lsf_work = "";
		PBString lsf_email = "";
		PBString lsf_company = "";
		PBString ls_new_audit_addr = "";
		PBString ls_new_audit_value = "";
		PBString lstr_house_no = "";
		PBString lstr_house_suff = "";
		PBString ls_prop_id = "";
		PBString ls_audit_text = "";
		PBString ls_audit_data = "";
		PBString ls_audit_type = "";
		PBString ls_audit_field = "";
		PBString ls_audit_column = "";
		PBString ls_audit_old = "";
		PBString ls_audit_new = "";
		PBBoolean lb_addrow = false;
		/* of_process_nas */

		//Process Points
		ill_req_id = il_req_id;
		ill_new_name_id = 0;
		// Every of_write_req_addr call below gets this fixed relation value "A".
		lstr_rela_no = "A";
		// The Y, address and description arrays are read at the same index as istr_point_x, so
		// they need at least as many entries.
		for(ii = 1;ii <= (PBSystemFunctions.UpperBound(istr_point_x));ii++ ) {
			wf_write_req_point(ill_req_id,istr_point_x[ii],istr_point_y[ii],istr_point_addr[ii],istr_point_desc[ii]);
		}
		
		//Process the name records
		kk = PBSystemFunctions.UpperBound(istr_surname);
		for(ii = 1;ii <= kk;ii++ ) {
			lstr_surname = istr_surname[ii];
			lstr_given = istr_given[ii];
			lstr_init = istr_init[ii];
			lstr_title = istr_title[ii];
			lstr_phone = istr_phone[ii];
			lstr_work = istr_work[ii];
			lstr_mobile = istr_mobile[ii];
			lstr_fax = istr_fax[ii];
			lstr_email = istr_email[ii];
			lstr_company = istr_company[ii];
			ls_new_audit_value = istr_name_type[ii];
			// ll, the entry from il_name_ctr, is passed only to of_new_name.
			ll = il_name_ctr[ii];
			ill_temp_name_id = il_name_id[ii];
			lstr_off_code = istr_off_code[ii];
			// Nulls become "" so that the blank test and the later comparisons with stored values
			// compare strings, not nulls.
			if (PBSystemFunctions.IsNull(lstr_surname)) {
				lstr_surname = "";
			}
			if (PBSystemFunctions.IsNull(lstr_given)) {
				lstr_given = "";
			}
			if (PBSystemFunctions.IsNull(lstr_init)) {
				lstr_init = "";
			}
			if (PBSystemFunctions.IsNull(lstr_title)) {
				lstr_title = "";
			}
			if (PBSystemFunctions.IsNull(lstr_phone)) {
				lstr_phone = "";
			}
			if (PBSystemFunctions.IsNull(lstr_work)) {
				lstr_work = "";
			}
			if (PBSystemFunctions.IsNull(lstr_mobile)) {
				lstr_mobile = "";
			}
			if (PBSystemFunctions.IsNull(lstr_fax)) {
				lstr_fax = "";
			}
			if (PBSystemFunctions.IsNull(lstr_email)) {
				lstr_email = "";
			}
			if (PBSystemFunctions.IsNull(lstr_company)) {
				lstr_company = "";
			}
			if (PBSystemFunctions.IsNull(lstr_off_code)) {
				lstr_off_code = "";
			}
			// A name counts as blank only when all ten text fields are empty. Office code and name
			// type are not checked, so a row holding only an office code is still skipped.
			if (lstr_surname == "" & lstr_given == "" & lstr_init == "" & lstr_title == "" & lstr_phone == "" & lstr_work == "" & lstr_mobile == "" & lstr_fax == "" & lstr_email == "" & lstr_company == "") {
				//blank name so don't bother with it
				jj = jj + 1;
				// A blank name still takes a slot holding 0 so later names keep their position
				// relative to the address list. lsa_name_type gets an empty type in the same slot.
				ila_name_ids[ila_name_ids.Extend((int)(jj))]  = new PBInt(0);
				lsa_name_type[lsa_name_type.Extend((int)(jj))]  = "";
				continue;
			} else {
				// A positive id means the name record already exists. Zero or a negative id goes
				// to of_new_name.
				if (ill_temp_name_id > 0) {
					//name already exists
					jj = jj + 1;
					ila_name_ids[ila_name_ids.Extend((int)(jj))]  = ill_temp_name_id;
					lsa_name_type[lsa_name_type.Extend((int)(jj))]  = ls_new_audit_value;
					// The first name whose type equals istr_def_ntype becomes the request's main
					// name. The zero check stops later names of that type from replacing it.
					if (ls_new_audit_value == istr_def_ntype) {
						if (ill_new_name_id == new PBLong(0)) {
							ill_new_name_id = ill_temp_name_id;
						}
					}
				} else {
					//new Name rec
					ill_temp_name_id = of_new_name(ill_temp_name_id,lstr_surname,lstr_given,lstr_init,lstr_title,lstr_phone,lstr_work,lstr_mobile,lstr_fax,lstr_email,lstr_company,ll,lstr_off_code);
					jj = jj + 1;
					ila_name_ids[ila_name_ids.Extend((int)(jj))]  = ill_temp_name_id;
					lsa_name_type[lsa_name_type.Extend((int)(jj))]  = ls_new_audit_value;
					if (ls_new_audit_value == istr_def_ntype) {
						if (ill_new_name_id == new PBLong(0)) {
							ill_new_name_id = ill_temp_name_id;
						}
					}
				}
			}
			
			//get existing name detail for comparison during auditing
			DBStatement lps_statement0 = new DBStatement(new string[]{"select telephone,work_phone,mobile_no,email_address,company_name     from sr_new_name    where name_id = "," "},new IPBValue[]{ill_temp_name_id} , false, false, false, false, false);
			lps_statement0 = new DBStatement(lps_statement0,new DBOutputVarInfo(){AllowNull=false},new DBOutputVarInfo(){AllowNull=false},new DBOutputVarInfo(){AllowNull=false},new DBOutputVarInfo(){AllowNull=false},new DBOutputVarInfo(){AllowNull=false});
			PBSQL.Select(this.rtthis,lps_statement0,new IPBValue[]{ill_temp_name_id} ,new IPBValue[]{lsf_phone,lsf_work,lsf_mobile,lsf_email,lsf_company});
			if (PBSystemFunctions.IsNull(lsf_phone)) {
				lsf_phone = "";
			}
			if (PBSystemFunctions.IsNull(lsf_work)) {
				lsf_work = "";
			}
			if (PBSystemFunctions.IsNull(lsf_mobile)) {
				lsf_mobile = "";
			}
			if (PBSystemFunctions.IsNull(lsf_email)) {
				lsf_email = "";
			}
			if (PBSystemFunctions.IsNull(lsf_company)) {
				lsf_company = "";
			}
			// The checks run in order, and each later check is skipped once lb_addrow is true.
			if (lstr_phone != lsf_phone) {
				lb_addrow = new PBBoolean(true);
			}
			if (lb_addrow == new PBBoolean(false)) {
				if (lstr_work != lsf_work) {
					lb_addrow = new PBBoolean(true);
				}
			}
			if (lb_addrow == new PBBoolean(false)) {
				if (lstr_mobile != lsf_mobile) {
					lb_addrow = new PBBoolean(true);
				}
			}
			if (lb_addrow == new PBBoolean(false)) {
				if (lstr_email != lsf_email) {
					lb_addrow = new PBBoolean(true);
				}
			}
			if (lb_addrow == new PBBoolean(false)) {
				if (lstr_company != lsf_company) {
					lb_addrow = new PBBoolean(true);
				}
			}
			if (lb_addrow == new PBBoolean(true)) {
				SQLCA.AutoCommit = new PBBoolean(false);
				// A single statement writes all five contact fields from the input.
				PBSQL.Update(this.rtthis,new DBStatement(new string[]{"update sr_new_name    set telephone = ",",   work_phone = ",",   mobile_no = ",",   email_address = ",",   company_name = ","    where name_id = "," "},new IPBValue[]{lstr_phone,lstr_work,lstr_mobile,lstr_email,lstr_company,ill_temp_name_id} , false, false, false, false, true), new IPBValue[]{lstr_phone,lstr_work,lstr_mobile,lstr_email,lstr_company,ill_temp_name_id} );
				// Audit rows are written only after the update succeeds and is committed. A failed
				// update is rolled back and nothing is audited.
				if (SQLCA.SQLCode == 0) {
					PBSQL.Commit(this.rtthis);
					 //Write Name Audit rec 
					ls_new_audit_addr = istr_inp_officer;
					ls_audit_data = PBSystemFunctions.String(ill_temp_name_id);
					ls_audit_type = "M";
					ls_audit_field = "NAME";
					ls_audit_text = "DETAIL";
					if (lsf_phone != lstr_phone) {
						ls_audit_column = "TELEPHONE";
						ls_audit_old = lsf_phone;
						ls_audit_new = lstr_phone;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_new_audit_addr,ls_audit_field,ls_audit_text,ls_audit_column,ls_audit_type,ls_audit_data,ls_audit_old,ls_audit_new);
					}
					if (lsf_mobile != lstr_mobile) {
						ls_audit_column = "MOBILE NO";
						ls_audit_old = lsf_mobile;
						ls_audit_new = lstr_mobile;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_new_audit_addr,ls_audit_field,ls_audit_text,ls_audit_column,ls_audit_type,ls_audit_data,ls_audit_old,ls_audit_new);
					}
					if (lsf_work != lstr_work) {
						ls_audit_column = "WORK PHONE";
						ls_audit_old = lsf_work;
						ls_audit_new = lstr_work;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_new_audit_addr,ls_audit_field,ls_audit_text,ls_audit_column,ls_audit_type,ls_audit_data,ls_audit_old,ls_audit_new);
					}
					if (lsf_email != lstr_email) {
						ls_audit_column = "EMAIL ADDRESS";
						ls_audit_old = lsf_email;
						ls_audit_new = lstr_email;
						c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_new_audit_addr,ls_audit_field,ls_audit_text,ls_audit_column,ls_audit_type,ls_audit_data,ls_audit_old,ls_audit_new);
					}
				} else {
					 //Update Failed
					PBSQL.Rollback(this.rtthis);
				}
			}
		}
		
		//Process the addresses
		il_name_id.AssignFrom(ila_name_ids);
		// If no name had the default type, slot 1 is used, even when that slot holds a blank
		// name's 0.
		if (PBSystemFunctions.UpperBound(ila_name_ids) >= 1 & ill_new_name_id == 0) {
			ill_new_name_id = ila_name_ids[new PBInt(1)];
		}
		ill_req_loc_id = 0;
		// jj is reused from here on to count the slots of ila_name_order.
		jj = 0;
		kk = PBSystemFunctions.UpperBound(istr_house_no);
		for(ii = 1;ii <= kk;ii++ ) {
			lstr_house_no = istr_house_no[ii];
			lstr_house_suff = istr_house_suff[ii];
			lstr_street = istr_street[ii];
			lstr_street_type = istr_street_type[ii];
			lstr_locality = istr_locality[ii];
			lstr_pcode = istr_pcode[ii];
			lstr_addr_desc = istr_addr_desc[ii];
			lstr_addr_type = istr_addr_type[ii];
			lstr_x = istr_x[ii];
			lstr_y = istr_y[ii];
			// ll now holds the address counter, which is passed only to of_new_address.
			ll = il_address_ctr[ii];
			ill_new_facility_id = il_facility_id[ii];
			ill_temp_address_id = il_address_id[ii];
			lstr_prop_no = istr_prop_no[ii];
			if (PBSystemFunctions.IsNull(lstr_house_no)) {
				lstr_house_no = "";
			}
			if (PBSystemFunctions.IsNull(lstr_house_suff)) {
				lstr_house_suff = "";
			}
			if (PBSystemFunctions.IsNull(lstr_street)) {
				lstr_street = "";
			}
			if (PBSystemFunctions.IsNull(lstr_street_type)) {
				lstr_street_type = "";
			}
			if (PBSystemFunctions.IsNull(lstr_locality)) {
				lstr_locality = "";
			}
			if (PBSystemFunctions.IsNull(lstr_pcode)) {
				lstr_pcode = "";
			}
			if (PBSystemFunctions.IsNull(lstr_addr_desc)) {
				lstr_addr_desc = "";
			}
			if (PBSystemFunctions.IsNull(lstr_prop_no)) {
				lstr_prop_no = "";
			}
			// lstr_parcel_no is not filled from any input array, so it keeps its initial empty
			// value here.
			if (PBSystemFunctions.IsNull(lstr_parcel_no)) {
				lstr_parcel_no = "";
			}
			// A house number or suffix counts as blank when it is "" or "0". The facility id and
			// the address id must also be 0. X, Y and address type do not count.
			if ((lstr_house_no == "" | lstr_house_no == "0") & (lstr_house_suff == "" | lstr_house_suff == "0") & lstr_street == "" & lstr_street_type == "" & lstr_locality == "" & lstr_pcode == "" & lstr_addr_desc == "" & lstr_prop_no == "" & lstr_parcel_no == "" & ill_new_facility_id == 0 & ill_temp_address_id == 0) {
				//blank address so don't bother with it
				if (lstr_addr_type != istr_def_ltype) {
					jj = jj + 1;
					ila_name_order[ila_name_order.Extend((int)(jj))]  = new PBInt(0);
				}
			} else {
				// For a facility row, a nonzero address id can become the main address or the
				// location and is written to the request. It gets no ila_name_order slot, so it is
				// never paired with a name. wf_write_req_fac runs for every facility row.
				if (ill_new_facility_id != 0) {
					//Facility Record
					if (ill_temp_address_id != 0) {
						 //A Location Facility
						if (lstr_addr_type == istr_def_atype) {
							if (ill_req_address_id == 0) {
								ill_req_address_id = ill_temp_address_id;
							}
						}
						if (lstr_addr_type == istr_def_ltype & ill_req_loc_id == 0) {
							ill_req_loc_id = ill_temp_address_id;
						}
						of_write_req_addr(ill_req_id,ill_temp_address_id,lstr_addr_type,lstr_rela_no,lstr_addr_desc);
					}
					wf_write_req_fac(ill_req_id,ill_new_facility_id,0);
				} else {
					// A zero or null id creates a new address, starting with location id 0.
					// of_new_address returns the id that is used from here on.
					if (ill_temp_address_id == 0 | PBSystemFunctions.IsNull(ill_temp_address_id)) {
						 //New address rec
						ill_temp_address_id = 0;
						ill_temp_location_id = 0;
						ill_temp_address_id = of_new_address(ill_temp_address_id,ill_temp_location_id,lstr_house_no,lstr_house_suff,lstr_street,lstr_street_type,lstr_locality,lstr_pcode,lstr_prop_no,lstr_parcel_no,lstr_x,lstr_y,ll);
					} else {
						 //existing address
						DBStatement lps_statement1 = new DBStatement(new string[]{"select property_no     from sr_new_address    where address_id = "," "},new IPBValue[]{ill_temp_address_id} , false, false, false, false, false);
						lps_statement1 = new DBStatement(lps_statement1,new DBOutputVarInfo(){AllowNull=false});
						PBSQL.Select(this.rtthis,lps_statement1,new IPBValue[]{ill_temp_address_id} ,new IPBValue[]{ls_prop_id});
						// property_no is written only when the stored value is empty and a number
						// was passed. An existing property number is never overwritten.
						if (PBSystemFunctions.IsNull(ls_prop_id) | ls_prop_id == "") {
							if (!(PBSystemFunctions.IsNull(lstr_prop_no) | lstr_prop_no == "")) {
								 //It doesn't have a property id and it has been passed
								PBSQL.Update(this.rtthis,new DBStatement(new string[]{"update sr_new_address    set property_no = ","    where address_id = "," "},new IPBValue[]{lstr_prop_no,ill_temp_address_id} , false, false, false, false, true), new IPBValue[]{lstr_prop_no,ill_temp_address_id} );
								if (SQLCA.SQLCode == 0) {
									PBSQL.Commit(this.rtthis);
								} else {
									PBSQL.Rollback(this.rtthis);
								}
							}
						}
					}
					// Example: names [existing 10 of the default type, blank, new one created as
					// 42] give ila_name_ids [10,0,42]. Addresses [existing 55, one of type
					// istr_def_ltype with id 77, new one created as 60] give ila_name_order
					// [55,60] and ill_req_loc_id 77. The pairing then joins 10 with 55 and slot
					// 2's 0 with 60. Name 42 gets no address because slot 3 is missing.
					if (lstr_addr_type != istr_def_ltype) {
						jj = jj + 1;
						ila_name_order[ila_name_order.Extend((int)(jj))]  = ill_temp_address_id;
					}
					// The first address of type istr_def_atype becomes the request's main address,
					// and the first of type istr_def_ltype becomes its location.
					if (lstr_addr_type == istr_def_atype) {
						if (ill_req_address_id == 0) {
							ill_req_address_id = ill_temp_address_id;
						}
					}
					if (lstr_addr_type == istr_def_ltype & ill_req_loc_id == 0) {
						ill_req_loc_id = ill_temp_address_id;
					}
					of_write_req_addr(ill_req_id,ill_temp_address_id,lstr_addr_type,lstr_rela_no,lstr_addr_desc);
				}
			}
			
		}
		
		
		//Process the Name-Address recs
		kk = PBSystemFunctions.UpperBound(ila_name_ids);
		// Names and addresses are paired by slot position, not by any key.
		for(jj = 1;jj <= kk;jj++ ) {
			ill_temp_name_id = ila_name_ids[jj];
			ls_new_audit_value = lsa_name_type[jj];
			SQLCA.AutoCommit = new PBBoolean(false);
			// Each positive name id is linked to the request with its name type. The commit runs
			// whatever the insert returned, and AutoCommit is set back to true afterwards.
			if (ill_temp_name_id > 0) {
				PBSQL.Insert(this.rtthis,new DBStatement(new string[]{"insert INTO sr_req_names    (request_id,   name_id,   name_type)   VALUES (",",   ",",   ",")"},new IPBValue[]{ill_req_id,ill_temp_name_id,ls_new_audit_value} , false, false, false, false, true), new IPBValue[]{ill_req_id,ill_temp_name_id,ls_new_audit_value} );
				ill_sqlcode = SQLCA.SQLCode;
				PBSQL.Commit(this.rtthis);
				ill_sqlcode = SQLCA.SQLCode;
				SQLCA.AutoCommit = new PBBoolean(true);
			}
			// When there are fewer address slots than name slots, the later names get 0 and are
			// not paired.
			if (PBSystemFunctions.UpperBound(ila_name_order) >= jj) {
				ill_temp_address_id = ila_name_order[jj];
			} else {
				ill_temp_address_id = 0;
			}
			if (ill_temp_address_id > 0) {
				DBStatement lps_statement2 = new DBStatement(new string[]{"select name_id     from sr_name_addrs    where name_id = ","    and address_id = "," "},new IPBValue[]{ill_temp_name_id,ill_temp_address_id} , false, false, false, false, false);
				lps_statement2 = new DBStatement(lps_statement2,new DBOutputVarInfo(){AllowNull=false});
				PBSQL.Select(this.rtthis,lps_statement2,new IPBValue[]{ill_temp_name_id,ill_temp_address_id} ,new IPBValue[]{ill_temp_existing_address});
				ill_sqlcode = SQLCA.SQLCode;
				// Any non-zero SQLCode, whether not found (100) or an error, leads to the insert.
				if (ill_sqlcode != 0) {
					//Name Address Pairing doesn't exist yet
					SQLCA.AutoCommit = new PBBoolean(false);
					PBSQL.Insert(this.rtthis,new DBStatement(new string[]{"insert INTO sr_name_addrs    (name_id,   address_id)   VALUES (",",   ",")"},new IPBValue[]{ill_temp_name_id,ill_temp_address_id} , false, false, false, false, true), new IPBValue[]{ill_temp_name_id,ill_temp_address_id} );
					ill_sqlcode = SQLCA.SQLCode;
					PBSQL.Commit(this.rtthis);
				}
			}
		}
		// The method returns nothing, so its results are passed out through these instance fields.
		il_req_name_id = ill_new_name_id;
		il_req_address_id = ill_req_address_id;
		il_req_location_id = ill_req_loc_id;
		return;
	}
}
