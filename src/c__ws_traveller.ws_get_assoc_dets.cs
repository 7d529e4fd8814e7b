/*
 * Builds the list of records linked to one address. The login is checked first. The caller's
 * security group must then pass a permission check before the address is resolved to a property
 * number and address counter. When the property system flag is "P", type_key picks one of eight
 * lookups: animals, names, land, RAM processes, addresses, debtors, properties or themes. Each
 * lookup writes column headings into tag_txt and one row per match into assoc_det_det. type_code
 * decides which side of the association the address sits on, and the static helpers at the end
 * wrap the PBSQL select and fetch calls.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

#region group ws_traveller from traveller.pbl
/// <summary>represents the ws_traveller PowerBuilder object</summary>
public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Returns one c__assoc_det_list on every path. Login and connection failures are reported
	/// through its ws_status and ws_message fields. A successful lookup pairs heading slot k of
	/// tag_txt with field data_txtk of every row in assoc_det_det.
	/// </summary>
	[PBFunctionAttribute("ws_get_assoc_dets", PBModifier.None, PBFunctionType.Function)]
	public virtual c__assoc_det_list ws_get_assoc_dets( PBString user_id, PBString password, PBString type_txt, PBString type_desc, PBLong type_cnt, PBString type_key, PBLong type_code, PBString form_name, PBString key_name, PBLong address_id, PBString history_ind)
	{
		//********************************************************************
		//  ws_get_assoc_dets
		//
		//  Description:
		//  Returns MERIT details for PiA/Look assoc inquiry.
		//
		//  Arguments:
		//  user_id -- user id from LDAP
		//  password -- verified by LDAP
		//  type_txt -- input parameter for asosiation type
		//  type_desc -- input parameter descriptors
		//  type_cnt -- input parameter number of input parameters
		//  type_key -- input parameter key column
		//  type_code -- input parameter key code (1=text, 2=ctr)
		//  form_name -- input parameter asking form name
		//  key_name -- input parameter list of input tags
		//  address_id -- input parameter list of address ctrs
		//  history_ind -- input parameter of expired associations to be displayed
		//  tag_txt -- Output parameter column description
		//  assoc_det_det -- Output parameter PiA/Look assoc details
		//	  data_txtxx -- column data
		//  ws_status - return code: 0 = successful; 
		//                                  any other value means failed 
		//  ws_message - appropriate message. 
		//********************************************************************
		c__assoc_det_list assoc_det_list = (c__assoc_det_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_det_list));
		// A single scratch record is refilled for each fetched row. It is handed to PBClone before
		// being stored, and the same object is then overwritten for the next row.
		c__assoc_det_details assoc_det_details = (c__assoc_det_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_det_details));
		c__login_result ll_login_result;
		c__db_connection_result ll_db_connection_result;
		// There is one cursor per lookup kind. Each is created, opened, drained and closed inside
		// its own branch, so none stays open when the next statement runs.
		DBCursor cursor_ass = null;
		DBCursor cursor_add = null;
		DBCursor cursor_nam = null;
		DBCursor cursor_cdebac = null;
		DBCursor cursor_prop = null;
		DBCursor cursor_nuclan = null;
		DBCursor cursor_ramapp = null;
		DBCursor cursor_nuctheme = null;
		// Shared in/out buffer. Before each select or fetch it is rebuilt from the current
		// variables so the runtime has one typed slot per output column. Results are then read
		// back from it by position.
		IPBValue[] lva_row;
		// Expected type of each output column in select-list order. Each branch sets it just
		// before opening its cursor, and in every branch it lines up one for one with lva_row.
		PBDataType[] la_types;
		PBLong ll_ws_status = PBLong.DefaultValue; 
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_assoc_type = PBString.DefaultValue;
		// Counts the rows fetched by a branch and gives the 1-based slot for the next stored row.
		// The name and address branches reset it and reuse it as the index of their second pass.
		PBLong ll_loop = PBLong.DefaultValue;
		PBLong ll_upperbound = PBLong.DefaultValue;
		PBString ls_type_key = PBString.DefaultValue;
		PBLong ll_type_code = PBLong.DefaultValue;
		PBString ls_key_name = PBString.DefaultValue;
		PBString ls_field_tag = PBString.DefaultValue;
		PBLong ll_address_ctr = PBLong.DefaultValue;
		PBLong ll_key_id = PBLong.DefaultValue;
		PBLong ll_rtn_cde = PBLong.DefaultValue;
		PBLong ll_position = PBLong.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_code_desc = PBString.DefaultValue;
		PBLong ll_ctr = PBLong.DefaultValue;
		PBLong ll_animal_ctr = PBLong.DefaultValue;
		PBLong ll_property_no = PBLong.DefaultValue;
		PBLong ll_parent_ctr = PBLong.DefaultValue;
		PBLong ll_ram_year = PBLong.DefaultValue;
		PBLong ll_ram_no = PBLong.DefaultValue;
		PBLong ll_terms_in_days = PBLong.DefaultValue;
		PBLong ll_vol = PBLong.DefaultValue;
		PBLong ll_bank_ref_no = PBLong.DefaultValue;
		PBLong ll_theme_no = PBLong.DefaultValue;
		PBString ls_primary_group = PBString.DefaultValue;
		PBString ls_primary_category = PBString.DefaultValue;
		PBString ls_ram_id = PBString.DefaultValue;
		PBString ls_decision = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_anima_class = PBString.DefaultValue;
		PBString ls_anima_type = PBString.DefaultValue;
		PBString ls_breed_desc = PBString.DefaultValue;
		PBString ls_colour_desc = PBString.DefaultValue;
		PBString ls_animal_name = PBString.DefaultValue;
		PBString ls_gender = PBString.DefaultValue;
		PBString ls_licence_no = PBString.DefaultValue;
		PBString ls_disposal_desc = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_name_gender = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_mob_phone = PBString.DefaultValue;
		PBString ls_home_phone = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_fax_phone = PBString.DefaultValue;
		PBString ls_folio = PBString.DefaultValue;
		PBString ls_lot = PBString.DefaultValue;
		PBString ls_part_lot = PBString.DefaultValue;
		PBString ls_section_for_lot = PBString.DefaultValue;
		PBString ls_plan_no = PBString.DefaultValue;
		PBString ls_address_text = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_debtor_no = PBString.DefaultValue;
		PBString ls_debtor_type = PBString.DefaultValue;
		PBString ls_assessment_no = PBString.DefaultValue;
		PBString ls_charge_bal = PBString.DefaultValue;
		PBString ls_theme_type = PBString.DefaultValue;
		PBString ls_theme_desc = PBString.DefaultValue;
		PBString ls_synopsis = PBString.DefaultValue;
		// Parallel buffers used only by the name and address branches. Row k's values sit at index
		// k in each array, so all of them are extended with the same ll_loop value while the
		// cursor is read.
		PBUnboundedLongArray lla_ctrs = new PBUnboundedLongArray();
		PBUnboundedLongArray lla_property_no = new PBUnboundedLongArray();
		PBUnboundedStringArray lsa_address_text = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_locality_name = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_postcode = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_name_type = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_name = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_given_names = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_gender = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_title = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_home_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_work_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_mobile_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray lsa_fax_phone = new PBUnboundedStringArray();
		// Bound twice into the type-code 1 and 2 queries as "date_ended > d or d is null". Left
		// null, it lets every association through, ended ones included. Set to today, it keeps
		// only open or future-ended ones.
		PBDate ld_effect_date = PBDate.DefaultValue;
		// Two-decimal money values for the debtor lookup. Nulls read from the database are reset
		// to zero before they are formatted.
		PBDecimal lc_credit_limit = new PBDecimal(0m, 2);
		PBDecimal lc_current_balance = new PBDecimal(0m, 2);
		PBBoolean lb_exists = PBBoolean.DefaultValue;
		PBBoolean lb_able = PBBoolean.DefaultValue;
		// Second transaction object built from sqlca's settings. The cursors and the key-name
		// selects in this method run on proptransobj, while proptrans itself is only started and
		// stopped here.
		PBTransaction proptrans = null;
		
		// The login check supplies validated, ws_status and ws_message. The message is read again
		// at the end to decide whether sqlca is stopped.
		ll_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login( user_id, password));
		lb_exists = ll_login_result.validated;
		ll_ws_status = ll_login_result.ws_status;
		ls_ws_message = ll_login_result.ws_message;

		// address_id is echoed into the result before any check, so even a failed login returns
		// it.
		assoc_det_list.address_id = address_id;
		// Failed login: the login check's status and message are passed straight back and no
		// database statement runs.
		if (lb_exists == false) {
			assoc_det_list.ws_status = ll_ws_status;
			assoc_det_list.ws_message = ls_ws_message;
		} else {
			// proptrans takes DBMS, Database, ServerName and DBParm from sqlca and is then
			// started. The matching PBSQL.Stop after the lookups runs on every normal path through
			// this branch.
			proptrans = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			proptrans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			proptrans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			proptrans.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			proptrans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			PBSQL.Start(PBSession.CurrentSession.rtthis, proptrans, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// The current (default) values only seed lva_row with two string slots. The select
			// fills them with the caller's security group and responsible code.
			lva_row = of_assoc_values(ls_security_group, ls_responsible_code);
			// Runs on sqlca, not on the property connection. upper() on both sides makes the user
			// id match regardless of case.
			of_assoc_select(new string[] { @"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", @")" }, of_assoc_values(user_id), lva_row, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_security_group = (PBString)lva_row[0];
			ls_responsible_code = (PBString)lva_row[1];
			// Checks the "ADDRESS", "ADDRSUM4", "ASSOC" triple against the caller's security
			// group. When it fails, nothing more is filled in: the result carries address_id, and
			// ws_status and ws_message stay as the new instance had them.
			lb_able = c__f_rs_chk_if_able.f_rs_chk_if_able( "ADDRESS", "ADDRSUM4", "ASSOC", ls_security_group);
			if (lb_able == true) {
				// Resolves address_id through sr_new_address on sqlca. The property number comes
				// back as a string and the address counter as a Long. Most lookups below match on
				// the property number; the name lookup can use the counter instead.
				lva_row = of_assoc_values(ls_property_no, ll_address_ctr);
				of_assoc_select(new string[] { @"select property_no,address_ctr     from sr_new_address    where address_id = ", @" " }, of_assoc_values(address_id), lva_row, new PBDataType[] { PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				ls_property_no = (PBString)lva_row[0];
				ll_address_ctr = (PBLong)lva_row[1];
				// Opens the property system connection. A non-zero ws_status skips every lookup
				// and sends that status and message back instead.
				ll_db_connection_result = PBSystemFunctions.PBClone(ws_connect_prop_sys());
				ll_rtn_cde = ll_db_connection_result.ws_status;
				if (ll_rtn_cde == 0) {
					// Lookups run only when istr_property_sys is "P". For any other value the
					// result keeps no headings, rows or status.
					if(istr_property_sys == "P") {
						// history_ind "Y" leaves the effect date null, so ended associations are
						// listed too. Any other value uses today's date. This only affects the
						// type_code 1 and 2 queries, which are the only ones that bind the date.
						if(history_ind == "Y") {
							ld_effect_date.SetNull();
						} else {
							ld_effect_date = PBSystemFunctions.Today();
						}
						// Working copies of the arguments. ll_loop starts at 0, so the first
						// stored row of whichever branch runs lands in slot 1.
						ls_assoc_type = type_txt;
						ls_type_key = type_key;
						ll_type_code = type_code;
						ls_key_name = key_name;
						ll_loop = 0;
						// Animal lookup, matched on "a" or "A" exactly. The multi-letter keys
						// further down are compared after Upper instead.
						if(ls_type_key == "a" || ls_type_key == "A") {
							// Headings fill tag_txt slots 1 to 9 in the same order that data_txt01
							// to data_txt09 are filled for each animal below.
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(1)] = "Control";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(2)] = "Animal Class";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(3)] = "Animal Type";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(4)] = "Animal Breed";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(5)] = "Animal Colour";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(6)] = "Animal Name";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(7)] = "Gender";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(8)] = "Licence No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(9)] = "Status";
							// Nine columns: the animal counter is a Long and the other eight are
							// strings.
							la_types = new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
							// type_code 1 or 2 treats the property as key1 of the association and
							// lists the animals found at key2, filtered by ld_effect_date. Any
							// other code reverses the roles and filters against the server's
							// getdate().
							if (ll_type_code == 1 || ll_type_code == 2) {
								// The SQL is given as fragments, and the values from
								// of_assoc_values fill the gaps between consecutive fragments in
								// order. Five fragments take four values: property number, effect
								// date twice, then association type. Only animals with
								// disposal_desc Active or Moved are listed.
								cursor_ass = new DBCursor(@"__DBVARPrefix_c1", new string[] {
									@"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,aniMaster.disposal_desc    From aniMaster,nucAssociation    Where aniMaster.animal_ctr = nucAssociation.key2    and nucAssociation.key1 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
									@" or ",
									@" is null)   and nucAssociation.association_type = ",
									@"    and aniMaster.disposal_desc in ('Active','Moved')   " },
									of_assoc_values(ls_property_no, ld_effect_date, ld_effect_date, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_ass);
								// Seeding the code with 0 makes the loop fetch at least once. The
								// loop ends on the first non-zero SQLCode, which in PowerBuilder
								// is 100 when rows run out and -1 on an error; either way the rows
								// stored so far are kept.
								ll_rtn_cde = 0;
								while(ll_rtn_cde == 0) {
									// lva_row is rebuilt before every fetch. On the first pass the
									// slots come from the declared defaults, and after that from
									// the previous row's values.
									lva_row = of_assoc_values(ll_animal_ctr, ls_anima_class, ls_anima_type, ls_breed_desc, ls_colour_desc, ls_animal_name, ls_gender, ls_licence_no, ls_disposal_desc);
									of_assoc_fetch(cursor_ass, lva_row, la_types);
									ll_animal_ctr = (PBLong)lva_row[0];
									ls_anima_class = (PBString)lva_row[1];
									ls_anima_type = (PBString)lva_row[2];
									ls_breed_desc = (PBString)lva_row[3];
									ls_colour_desc = (PBString)lva_row[4];
									ls_animal_name = (PBString)lva_row[5];
									ls_gender = (PBString)lva_row[6];
									ls_licence_no = (PBString)lva_row[7];
									ls_disposal_desc = (PBString)lva_row[8];
									// The status is read from proptransobj because the cursor was
									// declared on that transaction. It decides both whether this
									// row is stored and whether the loop goes on.
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										// Null string columns become empty strings before they are
										// stored or passed to of_get_code_desc. The animal counter
										// is not checked.
										if(PBSystemFunctions.IsNull(ls_anima_class)) {
											ls_anima_class = "";
										}
										if(PBSystemFunctions.IsNull(ls_anima_type)) {
											ls_anima_type = "";
										}
										if(PBSystemFunctions.IsNull(ls_breed_desc)) {
											ls_breed_desc = "";
										}
										if(PBSystemFunctions.IsNull(ls_colour_desc)) {
											ls_colour_desc = "";
										}
										if(PBSystemFunctions.IsNull(ls_animal_name)) {
											ls_animal_name = "";
										}
										if(PBSystemFunctions.IsNull(ls_gender)) {
											ls_gender = "";
										}
										if(PBSystemFunctions.IsNull(ls_licence_no)) {
											ls_licence_no = "";
										}
										if(PBSystemFunctions.IsNull(ls_disposal_desc)) {
											ls_disposal_desc = "";
										}
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_animal_ctr);
										// Class, breed and colour pass through of_get_code_desc
										// with the groups "#anicls", "#anibrd" and "#aniclr".
										// Type, name, gender, licence number and disposal are
										// stored as fetched.
										ls_code_desc = of_get_code_desc("#anicls", ls_anima_class);
										assoc_det_details.data_txt02 = ls_code_desc;
										assoc_det_details.data_txt03 = ls_anima_type;
										ls_code_desc = of_get_code_desc("#anibrd", ls_breed_desc);
										assoc_det_details.data_txt04 = ls_code_desc;
										ls_code_desc = of_get_code_desc("#aniclr", ls_colour_desc);
										assoc_det_details.data_txt05 = ls_code_desc;
										assoc_det_details.data_txt06 = ls_animal_name;
										assoc_det_details.data_txt07 = ls_gender;
										assoc_det_details.data_txt08 = ls_licence_no;
										assoc_det_details.data_txt09 = ls_disposal_desc;
										// Incrementing before storing keeps the slots 1-based and
										// dense: three fetched animals land in slots 1, 2 and 3.
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								// Closed once the loop ends, whether the rows ran out or a fetch
								// failed.
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_ass);
							} else {
								// Reverse direction: the address's property number is matched as
								// key2 and the animals are taken from key1. Only associations with
								// no end date, or one after the server's getdate(), qualify.
								cursor_ass = new DBCursor(@"__DBVARPrefix_c2", new string[] {
									@"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,aniMaster.disposal_desc    From aniMaster,nucAssociation    Where aniMaster.animal_ctr = nucAssociation.key1    and nucAssociation.key2 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
									@"    and aniMaster.disposal_desc in ('Active','Moved')   " },
									of_assoc_values(ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_ass);
								ll_rtn_cde = 0;
								// Same fetch loop, null handling and field mapping as the key1
								// branch above. The only difference is the statement the cursor
								// was declared with.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_animal_ctr, ls_anima_class, ls_anima_type, ls_breed_desc, ls_colour_desc, ls_animal_name, ls_gender, ls_licence_no, ls_disposal_desc);
									of_assoc_fetch(cursor_ass, lva_row, la_types);
									ll_animal_ctr = (PBLong)lva_row[0];
									ls_anima_class = (PBString)lva_row[1];
									ls_anima_type = (PBString)lva_row[2];
									ls_breed_desc = (PBString)lva_row[3];
									ls_colour_desc = (PBString)lva_row[4];
									ls_animal_name = (PBString)lva_row[5];
									ls_gender = (PBString)lva_row[6];
									ls_licence_no = (PBString)lva_row[7];
									ls_disposal_desc = (PBString)lva_row[8];
									// As above, a non-zero SQLCode from proptransobj ends the loop
									// without storing the partly read row.
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_anima_class)) {
											ls_anima_class = "";
										}
										if(PBSystemFunctions.IsNull(ls_anima_type)) {
											ls_anima_type = "";
										}
										if(PBSystemFunctions.IsNull(ls_breed_desc)) {
											ls_breed_desc = "";
										}
										if(PBSystemFunctions.IsNull(ls_colour_desc)) {
											ls_colour_desc = "";
										}
										if(PBSystemFunctions.IsNull(ls_animal_name)) {
											ls_animal_name = "";
										}
										if(PBSystemFunctions.IsNull(ls_gender)) {
											ls_gender = "";
										}
										if(PBSystemFunctions.IsNull(ls_licence_no)) {
											ls_licence_no = "";
										}
										if(PBSystemFunctions.IsNull(ls_disposal_desc)) {
											ls_disposal_desc = "";
										}
										// Same mapping as the other direction: the counter goes to
										// the first column, and class, breed and colour are
										// translated through their code groups.
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_animal_ctr);
										ls_code_desc = of_get_code_desc("#anicls", ls_anima_class);
										assoc_det_details.data_txt02 = ls_code_desc;
										assoc_det_details.data_txt03 = ls_anima_type;
										ls_code_desc = of_get_code_desc("#anibrd", ls_breed_desc);
										assoc_det_details.data_txt04 = ls_code_desc;
										ls_code_desc = of_get_code_desc("#aniclr", ls_colour_desc);
										assoc_det_details.data_txt05 = ls_code_desc;
										assoc_det_details.data_txt06 = ls_animal_name;
										assoc_det_details.data_txt07 = ls_gender;
										assoc_det_details.data_txt08 = ls_licence_no;
										assoc_det_details.data_txt09 = ls_disposal_desc;
										// ll_loop continues from 0 here as well, because only one
										// direction runs per call.
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_ass);
							}
						}
						// Name lookup. Rows are buffered in parallel arrays and turned into result
						// rows only after the cursor is closed.
						if(ls_type_key == "n" || ls_type_key == "N") {
							// Ten headings, matching data_txt01 to data_txt10 filled in the second
							// pass below.
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(1)] = "Name Ctr";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(2)] = "Name Type";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(3)] = "Name";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(4)] = "Given Names";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(5)] = "Gender";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(6)] = "Title";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(7)] = "Home Phone";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(8)] = "Work Phone";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(9)] = "Mobile Phone";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(10)] = "Fax Phone";
							// For type_code 1 the key name is read from identity1_keyname of
							// nucassociationcontrol for this association type, and for type_code 2
							// from identity2_keyname. For any other code the key_name argument is
							// used as passed.
							if(ll_type_code == 1) {
								lva_row = of_assoc_values(ls_key_name);
								of_assoc_select(new string[] { @"select identity1_keyname     from nucassociationcontrol    where association_type = ", @" " }, of_assoc_values(ls_assoc_type), lva_row, new PBDataType[] { PBDataType.String }, proptransobj);
								ls_key_name = (PBString)lva_row[0];
							} else {
								// The lookup runs on proptransobj and overwrites ls_key_name with
								// the selected value.
								if(ll_type_code == 2) {
									lva_row = of_assoc_values(ls_key_name);
									of_assoc_select(new string[] { @"select identity2_keyname     from nucassociationcontrol    where association_type = ", @" " }, of_assoc_values(ls_assoc_type), lva_row, new PBDataType[] { PBDataType.String }, proptransobj);
									ls_key_name = (PBString)lva_row[0];
								}
							}
							// The upper-cased key name picks the identifier matched against the
							// association. "PROPERTY_NO" converts the property number string with
							// Long, so "1234" gives 1234. Anything else, "ADDRESS_CTR" included,
							// uses the address counter.
							ls_field_tag = PBSystemFunctions.Upper(ls_key_name);
							if(ls_field_tag == "PROPERTY_NO") {
								ll_key_id = PBSystemFunctions.Long(ls_property_no);
							} else {
								if(ls_field_tag == "ADDRESS_CTR") {
									ll_key_id = ll_address_ctr;
								} else {
									ll_key_id = ll_address_ctr;
								}
							}
							// Ten columns: a Long name counter followed by nine strings.
							la_types = new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
							if (ll_type_code == 1 || ll_type_code == 2) {
								// Unlike the other lookups, names are matched on ll_key_id rather
								// than on the property number. The values are bound as key, effect
								// date twice, then association type.
								cursor_nam = new DBCursor(@"__DBVARPrefix_c11", new string[] {
									@"   Select nucName.name_ctr,nucName.name_type_desc,nucName.name,nucName.given_names,nucName.gender,   nucName.title_desc,nucName.home_phone,nucName.work_phone,nucName.mobile_phone,nucName.fax_phone    From nucName,nucAssociation    Where nucName.name_ctr = nucAssociation.key2    and nucAssociation.key1 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
									@" or ",
									@" is null)   and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ll_key_id, ld_effect_date, ld_effect_date, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_nam);
								ll_rtn_cde = 0;
								// Fetch loop with the same stop rule as the other lookups. The ten
								// values are read back from lva_row by position.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ls_name_type, ls_name, ls_given_names, ls_name_gender, ls_title, ls_home_phone, ls_work_phone, ls_mob_phone, ls_fax_phone);
									of_assoc_fetch(cursor_nam, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ls_name_type = (PBString)lva_row[1];
									ls_name = (PBString)lva_row[2];
									ls_given_names = (PBString)lva_row[3];
									ls_name_gender = (PBString)lva_row[4];
									ls_title = (PBString)lva_row[5];
									ls_home_phone = (PBString)lva_row[6];
									ls_work_phone = (PBString)lva_row[7];
									ls_mob_phone = (PBString)lva_row[8];
									ls_fax_phone = (PBString)lva_row[9];
									// Status read from the cursor's transaction, proptransobj.
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										// The counter is stored before the null checks. Every
										// value then goes to index ll_loop of its own array,
										// keeping the ten buffers aligned row for row.
										ll_loop = ll_loop + 1;
										((PBArray)lla_ctrs)[lla_ctrs.Extend((int)ll_loop)] = ll_ctr;
										// Nulls are replaced with empty strings before buffering,
										// so the second pass reads no null strings.
										if(PBSystemFunctions.IsNull(ls_name_type)) {
											ls_name_type = "";
										}
										if(PBSystemFunctions.IsNull(ls_name)) {
											ls_name = "";
										}
										if(PBSystemFunctions.IsNull(ls_given_names)) {
											ls_given_names = "";
										}
										if(PBSystemFunctions.IsNull(ls_name_gender)) {
											ls_name_gender = "";
										}
										if(PBSystemFunctions.IsNull(ls_title)) {
											ls_title = "";
										}
										if(PBSystemFunctions.IsNull(ls_home_phone)) {
											ls_home_phone = "";
										}
										if(PBSystemFunctions.IsNull(ls_work_phone)) {
											ls_work_phone = "";
										}
										if(PBSystemFunctions.IsNull(ls_mob_phone)) {
											ls_mob_phone = "";
										}
										if(PBSystemFunctions.IsNull(ls_fax_phone)) {
											ls_fax_phone = "";
										}
										((PBArray)lsa_name_type)[lsa_name_type.Extend((int)ll_loop)] = ls_name_type;
										((PBArray)lsa_name)[lsa_name.Extend((int)ll_loop)] = ls_name;
										((PBArray)lsa_given_names)[lsa_given_names.Extend((int)ll_loop)] = ls_given_names;
										((PBArray)lsa_gender)[lsa_gender.Extend((int)ll_loop)] = ls_name_gender;
										((PBArray)lsa_title)[lsa_title.Extend((int)ll_loop)] = ls_title;
										((PBArray)lsa_home_phone)[lsa_home_phone.Extend((int)ll_loop)] = ls_home_phone;
										((PBArray)lsa_work_phone)[lsa_work_phone.Extend((int)ll_loop)] = ls_work_phone;
										((PBArray)lsa_mobile_phone)[lsa_mobile_phone.Extend((int)ll_loop)] = ls_mob_phone;
										((PBArray)lsa_fax_phone)[lsa_fax_phone.Extend((int)ll_loop)] = ls_fax_phone;
									}
								}
								// The cursor is closed before any code description is looked up in
								// the second pass.
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_nam);
							} else {
								// Reverse direction: ll_key_id is matched as key2, and the end
								// date is compared with getdate(), so history_ind has no effect.
								cursor_nam = new DBCursor(@"__DBVARPrefix_c12", new string[] {
									@"   Select nucName.name_ctr,nucName.name_type_desc,nucName.name,nucName.given_names,nucName.gender,   nucName.title_desc,nucName.home_phone,nucName.work_phone,nucName.mobile_phone,nucName.fax_phone    From nucName,nucAssociation    Where nucName.name_ctr = nucAssociation.key1    and nucAssociation.key2 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ll_key_id, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_nam);
								ll_rtn_cde = 0;
								// Same buffering loop as the key1 branch. Rows are collected into
								// the parallel arrays, not into the result.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ls_name_type, ls_name, ls_given_names, ls_name_gender, ls_title, ls_home_phone, ls_work_phone, ls_mob_phone, ls_fax_phone);
									of_assoc_fetch(cursor_nam, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ls_name_type = (PBString)lva_row[1];
									ls_name = (PBString)lva_row[2];
									ls_given_names = (PBString)lva_row[3];
									ls_name_gender = (PBString)lva_row[4];
									ls_title = (PBString)lva_row[5];
									ls_home_phone = (PBString)lva_row[6];
									ls_work_phone = (PBString)lva_row[7];
									ls_mob_phone = (PBString)lva_row[8];
									ls_fax_phone = (PBString)lva_row[9];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										// The index is advanced before buffering, so the first
										// name sits at index 1 of every array.
										ll_loop = ll_loop + 1;
										((PBArray)lla_ctrs)[lla_ctrs.Extend((int)ll_loop)] = ll_ctr;
										if(PBSystemFunctions.IsNull(ls_name_type)) {
											ls_name_type = "";
										}
										if(PBSystemFunctions.IsNull(ls_name)) {
											ls_name = "";
										}
										if(PBSystemFunctions.IsNull(ls_given_names)) {
											ls_given_names = "";
										}
										if(PBSystemFunctions.IsNull(ls_name_gender)) {
											ls_name_gender = "";
										}
										if(PBSystemFunctions.IsNull(ls_title)) {
											ls_title = "";
										}
										if(PBSystemFunctions.IsNull(ls_home_phone)) {
											ls_home_phone = "";
										}
										if(PBSystemFunctions.IsNull(ls_work_phone)) {
											ls_work_phone = "";
										}
										if(PBSystemFunctions.IsNull(ls_mob_phone)) {
											ls_mob_phone = "";
										}
										if(PBSystemFunctions.IsNull(ls_fax_phone)) {
											ls_fax_phone = "";
										}
										((PBArray)lsa_name_type)[lsa_name_type.Extend((int)ll_loop)] = ls_name_type;
										((PBArray)lsa_name)[lsa_name.Extend((int)ll_loop)] = ls_name;
										((PBArray)lsa_given_names)[lsa_given_names.Extend((int)ll_loop)] = ls_given_names;
										((PBArray)lsa_gender)[lsa_gender.Extend((int)ll_loop)] = ls_name_gender;
										((PBArray)lsa_title)[lsa_title.Extend((int)ll_loop)] = ls_title;
										((PBArray)lsa_home_phone)[lsa_home_phone.Extend((int)ll_loop)] = ls_home_phone;
										((PBArray)lsa_work_phone)[lsa_work_phone.Extend((int)ll_loop)] = ls_work_phone;
										((PBArray)lsa_mobile_phone)[lsa_mobile_phone.Extend((int)ll_loop)] = ls_mob_phone;
										((PBArray)lsa_fax_phone)[lsa_fax_phone.Extend((int)ll_loop)] = ls_fax_phone;
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_nam);
							}
							// UpperBound of lla_ctrs equals the number of buffered names, and
							// ll_loop is reset so the second pass runs over indexes 1 to that
							// count. With no rows the bound is 0 and nothing is stored.
							ll_upperbound = PBSystemFunctions.UpperBound(lla_ctrs);
							ll_loop = 0;
							// Each pass rebuilds one complete row from index ll_loop of all ten
							// arrays.
							while(ll_loop < ll_upperbound) {
								ll_loop = ll_loop + 1;
								ll_ctr = (PBLong)((PBArray)lla_ctrs)[ll_loop];
								assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
								ls_name_type = (PBString)((PBArray)lsa_name_type)[ll_loop];
								// Only the name type is translated, using code group "#pe". The
								// other nine values are stored as buffered.
								ls_name_type = of_get_code_desc("#pe", ls_name_type);
								assoc_det_details.data_txt02 = ls_name_type;
								ls_name = (PBString)((PBArray)lsa_name)[ll_loop];
								assoc_det_details.data_txt03 = ls_name;
								ls_given_names = (PBString)((PBArray)lsa_given_names)[ll_loop];
								assoc_det_details.data_txt04 = ls_given_names;
								ls_name_gender = (PBString)((PBArray)lsa_gender)[ll_loop];
								assoc_det_details.data_txt05 = ls_name_gender;
								ls_title = (PBString)((PBArray)lsa_title)[ll_loop];
								assoc_det_details.data_txt06 = ls_title;
								ls_home_phone = (PBString)((PBArray)lsa_home_phone)[ll_loop];
								assoc_det_details.data_txt07 = ls_home_phone;
								ls_work_phone = (PBString)((PBArray)lsa_work_phone)[ll_loop];
								assoc_det_details.data_txt08 = ls_work_phone;
								ls_mob_phone = (PBString)((PBArray)lsa_mobile_phone)[ll_loop];
								assoc_det_details.data_txt09 = ls_mob_phone;
								ls_fax_phone = (PBString)((PBArray)lsa_fax_phone)[ll_loop];
								assoc_det_details.data_txt10 = ls_fax_phone;
								// Row k of the result takes slot k, the same index it had in the
								// buffers.
								assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
							}
						}
						// Land lookup. The land number is fetched into ll_ctr and shown in the
						// first column.
						if(ls_type_key == "l" || ls_type_key == "L") {
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(1)] = "Land No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(2)] = "Vol";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(3)] = "Folio";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(4)] = "Lot";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(5)] = "Part Lot";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(6)] = "Section For Lot";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(7)] = "Plan No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(8)] = "Status";
							// Land number and volume are Longs and the other six columns are
							// strings. The volume is converted with String and is not
							// null-checked.
							la_types = new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
							if (ll_type_code == 1 || ll_type_code == 2) {
								// Values are bound as property number, effect date twice, then
								// association type.
								cursor_nuclan = new DBCursor(@"__DBVARPrefix_c9", new string[] {
									@"   Select nucLand.land_no,nucLand.vol,nucLand.folio,nucLand.lot,nucLand.part_lot,nucLand.section_for_lot,nucLand.plan_no,nucLand.status    From nucLand,nucAssociation    Where nucLand.land_no = nucAssociation.key2    and nucAssociation.key1 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
									@" or ",
									@" is null)   and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ls_property_no, ld_effect_date, ld_effect_date, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_nuclan);
								ll_rtn_cde = 0;
								// Same fetch and stop rule as the other lookups. A fetch that ends
								// the cursor leaves the previous row already stored.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ll_vol, ls_folio, ls_lot, ls_part_lot, ls_section_for_lot, ls_plan_no, ls_status);
									of_assoc_fetch(cursor_nuclan, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ll_vol = (PBLong)lva_row[1];
									ls_folio = (PBString)lva_row[2];
									ls_lot = (PBString)lva_row[3];
									ls_part_lot = (PBString)lva_row[4];
									ls_section_for_lot = (PBString)lva_row[5];
									ls_plan_no = (PBString)lva_row[6];
									ls_status = (PBString)lva_row[7];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										// Only the six string columns are null-checked.
										if(PBSystemFunctions.IsNull(ls_folio)) {
											ls_folio = "";
										}
										if(PBSystemFunctions.IsNull(ls_lot)) {
											ls_lot = "";
										}
										if(PBSystemFunctions.IsNull(ls_part_lot)) {
											ls_part_lot = "";
										}
										if(PBSystemFunctions.IsNull(ls_section_for_lot)) {
											ls_section_for_lot = "";
										}
										if(PBSystemFunctions.IsNull(ls_plan_no)) {
											ls_plan_no = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										// Numeric columns are converted to text with String.
										// Fields follow the heading order, Land No through Status.
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
										assoc_det_details.data_txt02 = PBSystemFunctions.String(ll_vol);
										assoc_det_details.data_txt03 = ls_folio;
										assoc_det_details.data_txt04 = ls_lot;
										assoc_det_details.data_txt05 = ls_part_lot;
										assoc_det_details.data_txt06 = ls_section_for_lot;
										assoc_det_details.data_txt07 = ls_plan_no;
										assoc_det_details.data_txt08 = ls_status;
										// Advanced before storing, so slots stay 1-based.
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_nuclan);
							} else {
								// Reverse direction: the property is key2, the land record is
								// key1, and the end date is compared with getdate().
								cursor_nuclan = new DBCursor(@"__DBVARPrefix_c10", new string[] {
									@"   Select nucLand.land_no,nucLand.vol,nucLand.folio,nucLand.lot,nucLand.part_lot,nucLand.section_for_lot,nucLand.plan_no,nucLand.status    From nucLand,nucAssociation    Where nucLand.land_no = nucAssociation.key1    and nucAssociation.key2 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_nuclan);
								ll_rtn_cde = 0;
								// Mirrors the key1 loop, including the null handling and the
								// column mapping.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ll_vol, ls_folio, ls_lot, ls_part_lot, ls_section_for_lot, ls_plan_no, ls_status);
									of_assoc_fetch(cursor_nuclan, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ll_vol = (PBLong)lva_row[1];
									ls_folio = (PBString)lva_row[2];
									ls_lot = (PBString)lva_row[3];
									ls_part_lot = (PBString)lva_row[4];
									ls_section_for_lot = (PBString)lva_row[5];
									ls_plan_no = (PBString)lva_row[6];
									ls_status = (PBString)lva_row[7];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_folio)) {
											ls_folio = "";
										}
										if(PBSystemFunctions.IsNull(ls_lot)) {
											ls_lot = "";
										}
										if(PBSystemFunctions.IsNull(ls_part_lot)) {
											ls_part_lot = "";
										}
										if(PBSystemFunctions.IsNull(ls_section_for_lot)) {
											ls_section_for_lot = "";
										}
										if(PBSystemFunctions.IsNull(ls_plan_no)) {
											ls_plan_no = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										// Same row layout as the key1 branch.
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
										assoc_det_details.data_txt02 = PBSystemFunctions.String(ll_vol);
										assoc_det_details.data_txt03 = ls_folio;
										assoc_det_details.data_txt04 = ls_lot;
										assoc_det_details.data_txt05 = ls_part_lot;
										assoc_det_details.data_txt06 = ls_section_for_lot;
										assoc_det_details.data_txt07 = ls_plan_no;
										assoc_det_details.data_txt08 = ls_status;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_nuclan);
							}
						}
						// Compared after Upper, so any letter case of "ramap" matches.
						if(PBSystemFunctions.Upper(ls_type_key) == "RAMAP") {
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(1)] = "Process Ctr";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(2)] = "Parent Ctr";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(3)] = "Primary Group";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(4)] = "Primary Category";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(5)] = "Ram Id";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(6)] = "Year";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(7)] = "Ram No.";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(8)] = "Decision";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(9)] = "Status";
							// Process counter, parent counter, year and number are Longs. Group,
							// category, id, decision and status are strings.
							la_types = new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String };
							if (ll_type_code == 1 || ll_type_code == 2) {
								// The date filter comes before key1 in this text, so the values
								// are bound as date, date, property, type. The order given to
								// of_assoc_values must follow the gaps in the SQL, not the order
								// used by the other lookups.
								cursor_ramapp = new DBCursor(@"__DBVARPrefix_c5", new string[] {
									@"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess,nucAssociation    Where ramApplicationProcess.ram_process_ctr = nucAssociation.key2    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
									@" or ",
									@" is null)   and nucAssociation.key1 = ",
									@"    and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ld_effect_date, ld_effect_date, ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_ramapp);
								ll_rtn_cde = 0;
								// Same fetch loop and stop rule as the other lookups.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ll_parent_ctr, ls_primary_group, ls_primary_category, ls_ram_id, ll_ram_year, ll_ram_no, ls_decision, ls_status);
									of_assoc_fetch(cursor_ramapp, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ll_parent_ctr = (PBLong)lva_row[1];
									ls_primary_group = (PBString)lva_row[2];
									ls_primary_category = (PBString)lva_row[3];
									ls_ram_id = (PBString)lva_row[4];
									ll_ram_year = (PBLong)lva_row[5];
									ll_ram_no = (PBLong)lva_row[6];
									ls_decision = (PBString)lva_row[7];
									ls_status = (PBString)lva_row[8];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										// Null checks cover only the five string columns. The four
										// numbers are converted with String when stored.
										if(PBSystemFunctions.IsNull(ls_primary_group)) {
											ls_primary_group = "";
										}
										if(PBSystemFunctions.IsNull(ls_primary_category)) {
											ls_primary_category = "";
										}
										if(PBSystemFunctions.IsNull(ls_ram_id)) {
											ls_ram_id = "";
										}
										if(PBSystemFunctions.IsNull(ls_decision)) {
											ls_decision = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										// Fields follow the nine headings. Counters, year and
										// number are converted with String.
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
										assoc_det_details.data_txt02 = PBSystemFunctions.String(ll_parent_ctr);
										assoc_det_details.data_txt03 = ls_primary_group;
										assoc_det_details.data_txt04 = ls_primary_category;
										assoc_det_details.data_txt05 = ls_ram_id;
										assoc_det_details.data_txt06 = PBSystemFunctions.String(ll_ram_year);
										assoc_det_details.data_txt07 = PBSystemFunctions.String(ll_ram_no);
										assoc_det_details.data_txt08 = ls_decision;
										assoc_det_details.data_txt09 = ls_status;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_ramapp);
							} else {
								// Reverse direction: the process counter is key1, the property is
								// key2, and open associations are judged against getdate().
								cursor_ramapp = new DBCursor(@"__DBVARPrefix_c6", new string[] {
									@"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess,nucAssociation    Where ramApplicationProcess.ram_process_ctr = nucAssociation.key1    and nucAssociation.key2 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_ramapp);
								ll_rtn_cde = 0;
								// Mirrors the key1 loop above.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ll_parent_ctr, ls_primary_group, ls_primary_category, ls_ram_id, ll_ram_year, ll_ram_no, ls_decision, ls_status);
									of_assoc_fetch(cursor_ramapp, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ll_parent_ctr = (PBLong)lva_row[1];
									ls_primary_group = (PBString)lva_row[2];
									ls_primary_category = (PBString)lva_row[3];
									ls_ram_id = (PBString)lva_row[4];
									ll_ram_year = (PBLong)lva_row[5];
									ll_ram_no = (PBLong)lva_row[6];
									ls_decision = (PBString)lva_row[7];
									ls_status = (PBString)lva_row[8];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_primary_group)) {
											ls_primary_group = "";
										}
										if(PBSystemFunctions.IsNull(ls_primary_category)) {
											ls_primary_category = "";
										}
										if(PBSystemFunctions.IsNull(ls_ram_id)) {
											ls_ram_id = "";
										}
										if(PBSystemFunctions.IsNull(ls_decision)) {
											ls_decision = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
										assoc_det_details.data_txt02 = PBSystemFunctions.String(ll_parent_ctr);
										assoc_det_details.data_txt03 = ls_primary_group;
										assoc_det_details.data_txt04 = ls_primary_category;
										assoc_det_details.data_txt05 = ls_ram_id;
										assoc_det_details.data_txt06 = PBSystemFunctions.String(ll_ram_year);
										assoc_det_details.data_txt07 = PBSystemFunctions.String(ll_ram_no);
										assoc_det_details.data_txt08 = ls_decision;
										assoc_det_details.data_txt09 = ls_status;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_ramapp);
							}
						}
						// Address lookup. Like the name lookup, it buffers rows first and builds
						// the display text in a second pass.
						if(PBSystemFunctions.Upper(ls_type_key) == "ADDR") {
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(1)] = "Property No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(2)] = "Address Detail";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(3)] = "Address Ctr";
							// Address counter and property number are Longs. Detail, locality and
							// postcode are strings.
							la_types = new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String };
							if (ll_type_code == 1 || ll_type_code == 2) {
								// Date filter first, so the values are bound as date, date,
								// property, type.
								cursor_add = new DBCursor(@"__DBVARPrefix_c3", new string[] {
									@"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress,nucAssociation    Where nucAddress.address_ctr = nucAssociation.key2    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
									@" or ",
									@" is null)   and nucAssociation.key1 = ",
									@"    and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ld_effect_date, ld_effect_date, ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_add);
								ll_rtn_cde = 0;
								// Fetch loop feeding the parallel arrays rather than the result.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ll_property_no, ls_address_text, ls_locality_name, ls_postcode);
									of_assoc_fetch(cursor_add, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ll_property_no = (PBLong)lva_row[1];
									ls_address_text = (PBString)lva_row[2];
									ls_locality_name = (PBString)lva_row[3];
									ls_postcode = (PBString)lva_row[4];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										// The counter and then the other four values are stored at
										// index ll_loop, keeping the five buffers aligned.
										ll_loop = ll_loop + 1;
										((PBArray)lla_ctrs)[lla_ctrs.Extend((int)ll_loop)] = ll_ctr;
										// Null strings become empty before buffering. The property
										// number is kept as fetched because the second pass tests
										// it for null.
										if(PBSystemFunctions.IsNull(ls_address_text)) {
											ls_address_text = "";
										}
										if(PBSystemFunctions.IsNull(ls_locality_name)) {
											ls_locality_name = "";
										}
										if(PBSystemFunctions.IsNull(ls_postcode)) {
											ls_postcode = "";
										}
										((PBArray)lla_property_no)[lla_property_no.Extend((int)ll_loop)] = ll_property_no;
										((PBArray)lsa_address_text)[lsa_address_text.Extend((int)ll_loop)] = ls_address_text;
										((PBArray)lsa_locality_name)[lsa_locality_name.Extend((int)ll_loop)] = ls_locality_name;
										((PBArray)lsa_postcode)[lsa_postcode.Extend((int)ll_loop)] = ls_postcode;
									}
								}
								// Closed before of_get_addr_txt is called for any row.
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_add);
							} else {
								// Reverse direction: the address counter is key1, the property is
								// key2, and getdate() decides whether an association is still
								// open.
								cursor_add = new DBCursor(@"__DBVARPrefix_c4", new string[] {
									@"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress,nucAssociation    Where nucAddress.address_ctr = nucAssociation.key1    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
									@"    and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_add);
								ll_rtn_cde = 0;
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ll_property_no, ls_address_text, ls_locality_name, ls_postcode);
									of_assoc_fetch(cursor_add, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ll_property_no = (PBLong)lva_row[1];
									ls_address_text = (PBString)lva_row[2];
									ls_locality_name = (PBString)lva_row[3];
									ls_postcode = (PBString)lva_row[4];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										// Same buffering as the key1 branch.
										ll_loop = ll_loop + 1;
										((PBArray)lla_ctrs)[lla_ctrs.Extend((int)ll_loop)] = ll_ctr;
										if(PBSystemFunctions.IsNull(ls_address_text)) {
											ls_address_text = "";
										}
										if(PBSystemFunctions.IsNull(ls_locality_name)) {
											ls_locality_name = "";
										}
										if(PBSystemFunctions.IsNull(ls_postcode)) {
											ls_postcode = "";
										}
										((PBArray)lla_property_no)[lla_property_no.Extend((int)ll_loop)] = ll_property_no;
										((PBArray)lsa_address_text)[lsa_address_text.Extend((int)ll_loop)] = ls_address_text;
										((PBArray)lsa_locality_name)[lsa_locality_name.Extend((int)ll_loop)] = ls_locality_name;
										((PBArray)lsa_postcode)[lsa_postcode.Extend((int)ll_loop)] = ls_postcode;
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_add);
							}
							// UpperBound of lla_ctrs gives the buffered row count, and ll_loop is
							// reset to walk indexes 1 to that count. With no rows nothing is
							// stored.
							ll_upperbound = PBSystemFunctions.UpperBound(lla_ctrs);
							ll_loop = 0;
							while(ll_loop < ll_upperbound) {
								ll_loop = ll_loop + 1;
								ll_property_no = (PBLong)((PBArray)lla_property_no)[ll_loop];
								assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_property_no);
								ll_ctr = (PBLong)((PBArray)lla_ctrs)[ll_loop];
								// An address with no positive property number (null, zero or
								// negative) gets its text assembled from the buffered detail,
								// locality and postcode. Otherwise of_get_addr_txt builds it from
								// the address counter.
								if(PBSystemFunctions.IsNull(ll_property_no) || ll_property_no <= 0) {
									ls_address_text = (PBString)((PBArray)lsa_address_text)[ll_loop];
									ls_locality_name = (PBString)((PBArray)lsa_locality_name)[ll_loop];
									if(PBSystemFunctions.IsNull(ls_locality_name)) {
										ls_locality_name = "";
									}
									ls_postcode = (PBString)((PBArray)lsa_postcode)[ll_loop];
									if(PBSystemFunctions.IsNull(ls_postcode)) {
										ls_postcode = "";
									}
									// Trim strips only the ends. Text "T", an empty locality and
									// postcode "P" give "T  P" with two inner spaces. Empty
									// locality and postcode give just "T".
									ls_code_desc = PBSystemFunctions.Trim(ls_address_text + new PBString(" ") + ls_locality_name + new PBString(" ") + ls_postcode);
									assoc_det_details.data_txt02 = ls_code_desc;
								} else {
									// The property number is already in data_txt01, so only the
									// text column differs between the two cases.
									ls_address_text = of_get_addr_txt(ll_ctr);
									assoc_det_details.data_txt02 = ls_address_text;
								}
								// The third column holds the address counter. Every row fills all
								// three headed fields.
								assoc_det_details.data_txt03 = PBSystemFunctions.String(ll_ctr);
								assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
							}
						}
						// Debtor lookup, compared after Upper.
						if(PBSystemFunctions.Upper(ls_type_key) == "DEBTORS") {
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(1)] = "Debtor Ctr";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(2)] = "Debtor No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(3)] = "Debtor Type";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(4)] = "Credit Status";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(5)] = "Term In Days";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(6)] = "Credit Limit";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(7)] = "Current Balance";
							// Counter and terms are Longs, number, type and credit status are
							// strings, and limit and balance are Decimals.
							la_types = new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Decimal, PBDataType.Decimal };
							if (ll_type_code == 1 || ll_type_code == 2) {
								// Values are bound as property number, effect date twice, then
								// association type.
								cursor_cdebac = new DBCursor(@"__DBVARPrefix_c7", new string[] {
									@"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount,nucAssociation    Where debAccount.debtor_ctr = nucAssociation.key2    and nucAssociation.key1 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
									@" or ",
									@" is null)   and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ls_property_no, ld_effect_date, ld_effect_date, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_cdebac);
								ll_rtn_cde = 0;
								// Same fetch loop and stop rule as the other lookups.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ls_debtor_no, ls_debtor_type, ls_status, ll_terms_in_days, lc_credit_limit, lc_current_balance);
									of_assoc_fetch(cursor_cdebac, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ls_debtor_no = (PBString)lva_row[1];
									ls_debtor_type = (PBString)lva_row[2];
									ls_status = (PBString)lva_row[3];
									ll_terms_in_days = (PBLong)lva_row[4];
									lc_credit_limit = (PBDecimal)lva_row[5];
									lc_current_balance = (PBDecimal)lva_row[6];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_debtor_no)) {
											ls_debtor_no = "";
										}
										if(PBSystemFunctions.IsNull(ls_debtor_type)) {
											ls_debtor_type = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										// Null money values are reset to zero in place with
										// AssignFrom, so the formatted columns show "$0.00" rather
										// than nothing.
										if(PBSystemFunctions.IsNull(lc_credit_limit)) {
											lc_credit_limit.AssignFrom(new PBDecimal(0));
										}
										if(PBSystemFunctions.IsNull(lc_current_balance)) {
											lc_current_balance.AssignFrom(new PBDecimal(0));
										}
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
										assoc_det_details.data_txt02 = ls_debtor_no;
										assoc_det_details.data_txt03 = ls_debtor_type;
										assoc_det_details.data_txt04 = ls_status;
										assoc_det_details.data_txt05 = PBSystemFunctions.String(ll_terms_in_days);
										// Format "$#,##0.00" adds thousands separators and two
										// decimals, so 1234.5 is shown as "$1,234.50".
										ls_code_desc = PBSystemFunctions.String(lc_credit_limit, "$#,##0.00");
										assoc_det_details.data_txt06 = ls_code_desc;
										ls_code_desc = PBSystemFunctions.String(lc_current_balance, "$#,##0.00");
										assoc_det_details.data_txt07 = ls_code_desc;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_cdebac);
							} else {
								// Reverse direction: the debtor counter is key1, the property is
								// key2, and getdate() decides openness.
								cursor_cdebac = new DBCursor(@"__DBVARPrefix_c8", new string[] {
									@"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount,nucAssociation    Where debAccount.debtor_ctr = nucAssociation.key1    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
									@"    and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_cdebac);
								ll_rtn_cde = 0;
								// Mirrors the key1 loop, including the zeroing of null amounts and
								// the currency format.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ls_debtor_no, ls_debtor_type, ls_status, ll_terms_in_days, lc_credit_limit, lc_current_balance);
									of_assoc_fetch(cursor_cdebac, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ls_debtor_no = (PBString)lva_row[1];
									ls_debtor_type = (PBString)lva_row[2];
									ls_status = (PBString)lva_row[3];
									ll_terms_in_days = (PBLong)lva_row[4];
									lc_credit_limit = (PBDecimal)lva_row[5];
									lc_current_balance = (PBDecimal)lva_row[6];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_debtor_no)) {
											ls_debtor_no = "";
										}
										if(PBSystemFunctions.IsNull(ls_debtor_type)) {
											ls_debtor_type = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										// Same in-place zeroing as the key1 branch.
										if(PBSystemFunctions.IsNull(lc_credit_limit)) {
											lc_credit_limit.AssignFrom(new PBDecimal(0));
										}
										if(PBSystemFunctions.IsNull(lc_current_balance)) {
											lc_current_balance.AssignFrom(new PBDecimal(0));
										}
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
										assoc_det_details.data_txt02 = ls_debtor_no;
										assoc_det_details.data_txt03 = ls_debtor_type;
										assoc_det_details.data_txt04 = ls_status;
										assoc_det_details.data_txt05 = PBSystemFunctions.String(ll_terms_in_days);
										ls_code_desc = PBSystemFunctions.String(lc_credit_limit, "$#,##0.00");
										assoc_det_details.data_txt06 = ls_code_desc;
										ls_code_desc = PBSystemFunctions.String(lc_current_balance, "$#,##0.00");
										assoc_det_details.data_txt07 = ls_code_desc;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_cdebac);
							}
						}
						// Property lookup, compared after Upper.
						if(PBSystemFunctions.Upper(ls_type_key) == "PR") {
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(1)] = "Property No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(2)] = "Assessment No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(3)] = "Bank Ref No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(4)] = "Charge Balance";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(5)] = "Status";
							// The select returns status before charge_balance. The types are
							// therefore Long, String, Long, String, String for number, assessment,
							// bank reference, status and balance, with the balance read as a
							// string.
							la_types = new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String };
							if (ll_type_code == 1 || ll_type_code == 2) {
								// Date filter first, so the values are bound as date, date,
								// property, type.
								cursor_prop = new DBCursor(@"__DBVARPrefix_c13", new string[] {
									@"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty,nucAssociation    Where nucProperty.property_no = nucAssociation.key2    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
									@" or ",
									@" is null)   and nucAssociation.key1 = ",
									@"    and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ld_effect_date, ld_effect_date, ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_prop);
								ll_rtn_cde = 0;
								// Same fetch loop and stop rule as the other lookups.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ls_assessment_no, ll_bank_ref_no, ls_status, ls_charge_bal);
									of_assoc_fetch(cursor_prop, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ls_assessment_no = (PBString)lva_row[1];
									ll_bank_ref_no = (PBLong)lva_row[2];
									ls_status = (PBString)lva_row[3];
									ls_charge_bal = (PBString)lva_row[4];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_assessment_no)) {
											ls_assessment_no = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										if(PBSystemFunctions.IsNull(ls_charge_bal)) {
											ls_charge_bal = "";
										}
										// Fields follow the heading order, which swaps the last
										// two select columns: charge balance goes to data_txt04
										// and status to data_txt05.
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
										assoc_det_details.data_txt02 = ls_assessment_no;
										assoc_det_details.data_txt03 = PBSystemFunctions.String(ll_bank_ref_no);
										assoc_det_details.data_txt04 = ls_charge_bal;
										assoc_det_details.data_txt05 = ls_status;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_prop);
							} else {
								// Reverse direction: the related property is key1, the address's
								// property is key2, and getdate() filters ended associations.
								cursor_prop = new DBCursor(@"__DBVARPrefix_c14", new string[] {
									@"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty,nucAssociation    Where nucProperty.property_no = nucAssociation.key1    and nucAssociation.key2 = ",
									@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_prop);
								ll_rtn_cde = 0;
								// Mirrors the key1 loop and its column swap.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ls_assessment_no, ll_bank_ref_no, ls_status, ls_charge_bal);
									of_assoc_fetch(cursor_prop, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ls_assessment_no = (PBString)lva_row[1];
									ll_bank_ref_no = (PBLong)lva_row[2];
									ls_status = (PBString)lva_row[3];
									ls_charge_bal = (PBString)lva_row[4];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_assessment_no)) {
											ls_assessment_no = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										if(PBSystemFunctions.IsNull(ls_charge_bal)) {
											ls_charge_bal = "";
										}
										// Same heading-ordered layout as the key1 branch.
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_ctr);
										assoc_det_details.data_txt02 = ls_assessment_no;
										assoc_det_details.data_txt03 = PBSystemFunctions.String(ll_bank_ref_no);
										assoc_det_details.data_txt04 = ls_charge_bal;
										assoc_det_details.data_txt05 = ls_status;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_prop);
							}
						}
						// Theme lookup, compared after Upper.
						if(PBSystemFunctions.Upper(ls_type_key) == "NUCTHEME") {
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(1)] = "Theme No";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(2)] = "Theme Type";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(3)] = "Theme Desc";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(4)] = "Status";
							assoc_det_list.tag_txt[assoc_det_list.tag_txt.Extend(5)] = "Synopsis";
							// Six columns: theme counter Long, type and description strings, theme
							// number Long, then status and synopsis strings.
							la_types = new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String };
							if (ll_type_code == 1 || ll_type_code == 2) {
								// Date filter first, so the values are bound as date, date,
								// property, type.
								cursor_nuctheme = new DBCursor(@"__DBVARPrefix_c15", new string[] {
									@"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme,nucAssociation    Where nucTheme.theme_ctr = nucAssociation.key2    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
									@" or ",
									@" is null)   and nucAssociation.key1 = ",
									@"    and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ld_effect_date, ld_effect_date, ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_nuctheme);
								ll_rtn_cde = 0;
								// Same fetch loop and stop rule as the other lookups.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ls_theme_type, ls_theme_desc, ll_theme_no, ls_status, ls_synopsis);
									of_assoc_fetch(cursor_nuctheme, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ls_theme_type = (PBString)lva_row[1];
									ls_theme_desc = (PBString)lva_row[2];
									ll_theme_no = (PBLong)lva_row[3];
									ls_status = (PBString)lva_row[4];
									ls_synopsis = (PBString)lva_row[5];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_theme_type)) {
											ls_theme_type = "";
										}
										if(PBSystemFunctions.IsNull(ls_theme_desc)) {
											ls_theme_desc = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										if(PBSystemFunctions.IsNull(ls_synopsis)) {
											ls_synopsis = "";
										}
										// The first column shows theme_no to match the "Theme No"
										// heading. The fetched counter is not placed in the row.
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_theme_no);
										assoc_det_details.data_txt02 = ls_theme_type;
										assoc_det_details.data_txt03 = ls_theme_desc;
										assoc_det_details.data_txt04 = ls_status;
										assoc_det_details.data_txt05 = ls_synopsis;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_nuctheme);
							} else {
								// Reverse direction: the theme counter is key1, the property is
								// key2, and getdate() filters ended associations.
								cursor_nuctheme = new DBCursor(@"__DBVARPrefix_c16", new string[] {
									@"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme,nucAssociation    Where nucTheme.theme_ctr = nucAssociation.key1    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
									@"    and nucAssociation.association_type = ",
									@"    " },
									of_assoc_values(ls_property_no, ls_assoc_type), proptransobj);
								PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_nuctheme);
								ll_rtn_cde = 0;
								// Mirrors the key1 loop and its column layout.
								while(ll_rtn_cde == 0) {
									lva_row = of_assoc_values(ll_ctr, ls_theme_type, ls_theme_desc, ll_theme_no, ls_status, ls_synopsis);
									of_assoc_fetch(cursor_nuctheme, lva_row, la_types);
									ll_ctr = (PBLong)lva_row[0];
									ls_theme_type = (PBString)lva_row[1];
									ls_theme_desc = (PBString)lva_row[2];
									ll_theme_no = (PBLong)lva_row[3];
									ls_status = (PBString)lva_row[4];
									ls_synopsis = (PBString)lva_row[5];
									ll_rtn_cde = proptransobj.SQLCode;
									if (ll_rtn_cde == 0) {
										if(PBSystemFunctions.IsNull(ls_theme_type)) {
											ls_theme_type = "";
										}
										if(PBSystemFunctions.IsNull(ls_theme_desc)) {
											ls_theme_desc = "";
										}
										if(PBSystemFunctions.IsNull(ls_status)) {
											ls_status = "";
										}
										if(PBSystemFunctions.IsNull(ls_synopsis)) {
											ls_synopsis = "";
										}
										// Same five fields as the key1 branch.
										assoc_det_details.data_txt01 = PBSystemFunctions.String(ll_theme_no);
										assoc_det_details.data_txt02 = ls_theme_type;
										assoc_det_details.data_txt03 = ls_theme_desc;
										assoc_det_details.data_txt04 = ls_status;
										assoc_det_details.data_txt05 = ls_synopsis;
										ll_loop = ll_loop + 1;
										assoc_det_list.assoc_det_det[assoc_det_list.assoc_det_det.Extend((int)ll_loop)] = PBSystemFunctions.PBClone(assoc_det_details);
									}
								}
								PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_nuctheme);
							}
						}
					}
				} else {
					// Connection failure: its status and message are returned and no lookup runs.
					// Control still reaches the stops below.
					assoc_det_list.ws_status = ll_db_connection_result.ws_status;
					assoc_det_list.ws_message = ll_db_connection_result.ws_message;
				}
			}
			// proptrans is stopped whenever it was started, whether the permission check passed or
			// not.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, proptrans);
			// Pos returns 0 when the lower-case word "database" does not appear in the login
			// message. Only then is sqlca stopped, so a login message containing it leaves sqlca
			// running.
			ll_position = PBSystemFunctions.Pos(ls_ws_message, "database");
			if(ll_position == 0) {
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// Returned in every case, holding whatever the path above filled in.
		return assoc_det_list;
	}

	/// <summary>
	/// Turns the arguments into an IPBValue array in the same order. Each argument must already be
	/// an IPBValue or the cast throws InvalidCastException; a null argument stays null, and no
	/// arguments give an empty array.
	/// </summary>
	private static IPBValue[] of_assoc_values(params object[] values)
	{
		IPBValue[] result = new IPBValue[values.Length];
		// A plain cast keeps each element as the object that was passed in.
		for (int i = 0; i < values.Length; i++) {
			result[i] = (IPBValue)values[i];
		}
		return result;
	}

	/// <summary>
	/// Builds one DBOutputVarInfo per output column, all with the same false flag. Callers pass the
	/// length of their output buffer as count.
	/// </summary>
	private static DBOutputVarInfo[] of_assoc_output_info(int count)
	{
		DBOutputVarInfo[] info = new DBOutputVarInfo[count];
		for (int i = 0; i < count; i++) {
			// Every slot is filled, so the array never holds nulls.
			info[i] = new DBOutputVarInfo(false);
		}
		return info;
	}

	/// <summary>
	/// Runs a single-row select. The SQL fragments and inputs form an inner statement, which is
	/// combined with output info sized to outputs. PBSQL.Select then writes the results into
	/// outputs on the given transaction, and callers read them back by position.
	/// </summary>
	private static void of_assoc_select(string[] sqlParts, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] outputTypes, PBTransaction trans)
	{
		// The output info count comes from outputs.Length, so outputs and outputTypes are expected
		// to describe the same columns.
		DBStatement statement = new DBStatement(new DBStatement(sqlParts, inputs), of_assoc_output_info(outputs.Length));
		PBSQL.Select(PBSession.CurrentSession.rtthis, statement, inputs, outputs, outputTypes, trans);
	}

	/// <summary>
	/// Fetches the next row of an already opened cursor into outputs. Nothing is returned, so
	/// callers read SQLCode on the cursor's transaction to tell a row from the end of data.
	/// </summary>
	private static void of_assoc_fetch(DBCursor cursor, IPBValue[] outputs, PBDataType[] outputTypes)
	{
		// The statement carries only output info and the Next direction. The cursor itself
		// supplies the SQL and its bound inputs.
		DBStatement statement = new DBStatement(of_assoc_output_info(outputs.Length), DBFetchDirection.Next);
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor, statement, outputTypes, outputs);
	}
}
#endregion
