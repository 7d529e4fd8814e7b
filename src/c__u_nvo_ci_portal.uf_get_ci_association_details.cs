#pragma warning disable 108, 114, 162
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_nvo_ci_portal : Sybase.PowerBuilder.PBNonVisualObject
{
	
	#region PowerScript functions
	
	#region uf_get_ci_association_details
	
	/// <summary>
	/// Publishes the method under its PowerScript name as a public function. Callers always get a
	/// newly created c__pr_assoc_details_list. Each block below tests a different type_key value,
	/// so at most one block runs, and a type_key that matches none of them returns the list with no
	/// captions and no rows. No database error is raised from here: a failed query simply ends its
	/// read loop, leaving whatever rows were already stored.
	/// </summary>
	[PBFunction("uf_get_ci_association_details", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__pr_assoc_details_list uf_get_ci_association_details(c__pr_assoc_details_input a_params)
	{
		// l_key takes a_params.addr_ctr and is read only in the name block, where it becomes the
		// association key whenever the key name is not PROPERTY_NO.
		PBLong l_key = PBLong.DefaultValue;
		// l_cnt is the 1-based row number shared by every block. It starts at 0 and is raised
		// before each stored row, so the first matched row lands in entry 1, and after a read loop
		// it equals the number of rows stored. The name and address blocks reset it to 0 for their
		// second pass.
		PBLong l_cnt = PBLong.DefaultValue;
		// l_rtncode holds transobj.SQLCode after each fetch, and every read loop runs only while
		// it is 0.
		PBLong l_rtncode = PBLong.DefaultValue;
		PBLong l_ctr = PBLong.DefaultValue;
		// Receives aniMaster.animal_ctr, the first animal column, which becomes the text in data1.
		PBLong l_animal_ctr = PBLong.DefaultValue;
		// l_ra_type holds a_params.type_code and picks the cursor direction in every block: 1 or 2
		// selects the key1-to-key2 query, and anything else, including 0 or null, selects the
		// reverse query.
		PBLong l_ra_type = PBLong.DefaultValue;
		// la_ctr collects the counter of each fetched name or address row at index l_cnt, so its
		// upper bound is the number of rows for the second pass.
		PBUnboundedLongArray la_ctr = new PBUnboundedLongArray();
		// la_property_no runs in step with la_ctr in the address block; its value per row decides
		// how the address text is built in the second pass.
		PBUnboundedLongArray la_property_no = new PBUnboundedLongArray();
		// Holds nucAddress.property_no for the current address row, both while fetching and again
		// in the second pass.
		PBLong l_address_property_no = PBLong.DefaultValue;
		// l_record_ctr receives the first SELECT column in the name, land, application, address,
		// debtor, property and theme cursors.
		PBLong l_record_ctr = PBLong.DefaultValue;
		// Set from UpperBound of la_ctr before each second pass and used as that loop's limit.
		PBLong l_upper_bound = PBLong.DefaultValue;
		PBLong l_parent_ctr = PBLong.DefaultValue;
		PBLong l_ram_year = PBLong.DefaultValue;
		PBLong l_ram_number = PBLong.DefaultValue;
		PBLong l_term_in_days = PBLong.DefaultValue;
		PBLong l_vol = PBLong.DefaultValue;
		// In the name block this is the key bound into the name cursors, taken either from the
		// entity key string or from addr_ctr.
		PBLong l_property_no = PBLong.DefaultValue;
		PBLong l_bank_reference_no = PBLong.DefaultValue;
		PBLong l_theme_no = PBLong.DefaultValue;
		PBString ls_tkno_url = PBString.DefaultValue;
		PBString ls_nuc_type = PBString.DefaultValue;
		PBString ls_property_desc = PBString.DefaultValue;
		PBString ls_value = PBString.DefaultValue;
		PBString ls_text = PBString.DefaultValue;
		PBString ls_description = PBString.DefaultValue;
		PBString ls_record_type = PBString.DefaultValue;
		PBString ls_debtor_no = PBString.DefaultValue;
		PBString ls_debtor_type = PBString.DefaultValue;
		PBString ls_assessment_no = PBString.DefaultValue;
		PBString ls_charge_balance = PBString.DefaultValue;
		PBString ls_animal_class_code = PBString.DefaultValue;
		PBString ls_animal_type = PBString.DefaultValue;
		PBString ls_breed_code = PBString.DefaultValue;
		PBString ls_colour_code = PBString.DefaultValue;
		PBString ls_animal_name = PBString.DefaultValue;
		PBString ls_gender = PBString.DefaultValue;
		PBString ls_licence_no = PBString.DefaultValue;
		PBString ls_animal_status = PBString.DefaultValue;
		// la_addr_detail, la_locality and la_post_code run in step with la_ctr in the address
		// block, one element per fetched row, and are read back in the second pass.
		PBUnboundedStringArray la_addr_detail = new PBUnboundedStringArray();
		PBUnboundedStringArray la_locality = new PBUnboundedStringArray();
		PBUnboundedStringArray la_post_code = new PBUnboundedStringArray();
		PBString ls_folio = PBString.DefaultValue;
		PBString ls_lot = PBString.DefaultValue;
		PBString ls_part_lot = PBString.DefaultValue;
		PBString ls_section_for_lot = PBString.DefaultValue;
		PBString ls_plan_no = PBString.DefaultValue;
		PBString ls_address = PBString.DefaultValue;
		PBString ls_locality = PBString.DefaultValue;
		PBString ls_post_code = PBString.DefaultValue;
		PBString ls_primary_group = PBString.DefaultValue;
		PBString ls_primary_category = PBString.DefaultValue;
		PBString ls_ram_id = PBString.DefaultValue;
		PBString ls_decision = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_name_type = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_sex = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_home_phone = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_mobile_phone = PBString.DefaultValue;
		PBString ls_fax_phone = PBString.DefaultValue;
		// These nine arrays run in step with la_ctr in the name block, so element i of each
		// belongs to the same fetched name row.
		PBUnboundedStringArray la_name_type = new PBUnboundedStringArray();
		PBUnboundedStringArray la_name = new PBUnboundedStringArray();
		PBUnboundedStringArray la_given_names = new PBUnboundedStringArray();
		PBUnboundedStringArray la_sex = new PBUnboundedStringArray();
		PBUnboundedStringArray la_title = new PBUnboundedStringArray();
		PBUnboundedStringArray la_home_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray la_work_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray la_mobile_phone = new PBUnboundedStringArray();
		PBUnboundedStringArray la_fax_phone = new PBUnboundedStringArray();
		PBString ls_theme_type = PBString.DefaultValue;
		PBString ls_theme_desc = PBString.DefaultValue;
		PBString ls_synopsis = PBString.DefaultValue;
		// ld_end_date is bound into both date placeholders of the key1-to-key2 application cursor,
		// and nothing in this method assigns it after this declaration.
		PBDate ld_end_date = PBDate.DefaultValue;
		// ld_null is made a real null date below and then bound into the date test of the
		// key1-to-key2 cursors.
		PBDate ld_null = PBDate.DefaultValue;
		// Two decimal places; receives credit_limit from the debtor cursors and is reset to 0 in
		// place when the fetched value is null, so the currency format always has a number.
		PBDecimal lc_credit_limit = new PBDecimal(0, 2);
		PBDecimal lc_current_balance = new PBDecimal(0, 2);
		// The result is created through the current session's CreateInstance and is the same
		// object returned at the end. Its field_txt captions and assoc_details rows start empty
		// and are filled by whichever block runs.
		c__pr_assoc_details_list lstr_assoc_details = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
		DBCursor c_animal_assoc = null;
		DBCursor c_animal_owner_assoc = null;
		DBCursor c_name_assoc = null;
		DBCursor c_name_owner_assoc = null;
		DBCursor c_land_assoc = null;
		DBCursor c_land_owner_assoc = null;
		DBCursor c_permit_assoc = null;
		DBCursor c_permit_owner_assoc = null;
		DBCursor c_address_assoc = null;
		DBCursor c_address_owner_assoc = null;
		DBCursor c_debtor_assoc = null;
		DBCursor c_debtor_owner_assoc = null;
		DBCursor c_property_assoc = null;
		DBCursor c_property_owner_assoc = null;
		DBCursor c_theme_assoc = null;
		DBCursor c_theme_owner_assoc = null;
		PBString ls_key_name = PBString.DefaultValue;
		// la_values is rebuilt before every fetch from the current locals, handed to
		// FetchAssociationRow to be filled, and then read back slot by slot in SELECT column
		// order.
		IPBValue[] la_values;
		// Makes ld_null a null date. The key1-to-key2 cursors bind it into 'date_ended > ? or ? is
		// null', and with a null bound the 'is null' test is true for every row, so those cursors
		// do not narrow rows by date_ended.
		ld_null.SetNull();
		
		//************************************************************************
		//** This function gets additional details for an association
		//**
		//** Parameters : a_params (incoming parameters containing association type and compare parms)
		//**
		//** Returns: array of values
		//*************************************************************************
		ls_text = a_params.type_text;
		// Copies the remaining parameter fields into locals, so later code reads only the locals.
		ls_description = a_params.type_desc;
		l_ctr = a_params.type_cnt;
		// type_key chooses the record family. The single-letter keys a, n and l are matched in
		// either case by two equality tests each, and the longer keys are compared after Upper, so
		// 'addr' and 'ADDR' both select the address block.
		ls_record_type = a_params.type_key;
		// type_code sets the direction: with 1 or 2 the entity sits in nucAssociation.key1 and the
		// linked records come from key2; any other value reverses that.
		l_ra_type = a_params.type_code;
		ls_nuc_type = a_params.form_name;
		// key_name is only a default. In the name block, a type_code of 1 or 2 replaces it with
		// identity1_keyname or identity2_keyname read from nucassociationcontrol.
		ls_property_desc = a_params.key_name;
		// property_no is the entity key bound into every cursor except the name cursors, which
		// bind l_property_no instead.
		ls_tkno_url = a_params.property_no;
		l_key = a_params.addr_ctr;
		// Reset so the first stored row is row 1.
		l_cnt = new PBLong(0);
		
		// ************** ANIMAL
		if ((bool)(ls_record_type == new PBString("a") | ls_record_type == new PBString("A")))
		{
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(1)] = new PBString("Control");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(2)] = new PBString("Animal Class");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(3)] = new PBString("Animal Type");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(4)] = new PBString("Animal Breed");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(5)] = new PBString("Animal Colour");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(6)] = new PBString("Animal Name");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(7)] = new PBString("Gender");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(8)] = new PBString("Licence No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(9)] = new PBString("Status");
			// Key1-to-key2 animal query: the entity is key1 and each animal is key2. It keeps only
			// animals whose disposal_desc is Active or Moved, and the null-bound date test lets
			// associations through whatever their date_ended.
			if ((bool)(l_ra_type == new PBLong(1) | l_ra_type == new PBLong(2)))
			{
				// ************** PERSON => ANIMAL
				// ************** COMPANY => ANIMAL
				c_animal_assoc = new DBCursor("__DBVARPrefix_c1", new string[] {
					"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,aniMaster.disposal_desc    From aniMaster (NOLOCK)   join nucAssociation (NOLOCK)on aniMaster.animal_ctr = nucAssociation.key2    Where nucAssociation.key1 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   and nucAssociation.association_type = ",
					"    and aniMaster.disposal_desc in ('Active','Moved')   " },
					new IPBValue[] { ls_tkno_url, ld_null, ld_null, ls_text }, transobj);
				// Cursors are opened through SessionHandle on transobj; each Open in this method
				// is matched by a Close after its read loop.
				PBSQL.Open(SessionHandle(), c_animal_assoc);
				// Primes the loop so at least one fetch always happens. An empty result sets a
				// nonzero SQLCode on that first fetch, and no row is stored.
				l_rtncode = new PBLong(0);
				// Any nonzero SQLCode ends the loop, whether it marks the end of rows or a
				// failure, and rows stored up to that point stay in the result.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					// The slot order here must match the type list on the next line and the nine
					// SELECT columns: one Long, then eight Strings.
					la_values = new IPBValue[] { l_animal_ctr, ls_animal_class_code, ls_animal_type, ls_breed_code, ls_colour_code, ls_animal_name, ls_gender, ls_licence_no, ls_animal_status };
					// Fills la_values with the next row converted to the listed types.
					FetchAssociationRow(c_animal_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, la_values);
					// Each local is taken back from its array slot after the fetch, so the values
					// used below are those of the row just read.
					l_animal_ctr = (PBLong)la_values[0];
					ls_animal_class_code = (PBString)la_values[1];
					ls_animal_type = (PBString)la_values[2];
					ls_breed_code = (PBString)la_values[3];
					ls_colour_code = (PBString)la_values[4];
					ls_animal_name = (PBString)la_values[5];
					ls_gender = (PBString)la_values[6];
					ls_licence_no = (PBString)la_values[7];
					ls_animal_status = (PBString)la_values[8];
					// SQLCode is read straight after the fetch; a row is stored only when it is 0.
					l_rtncode = transobj.SQLCode;
					// Only a successful fetch stores a row; on a nonzero code the values read this
					// pass are ignored and the loop ends.
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Raised before storing, so entries run 1, 2, 3 in fetch order.
						l_cnt++;
						// Each null text column becomes an empty string, so every cell holds text;
						// animal_ctr is not checked.
						if ((bool)PBSystemFunctions.IsNull(ls_animal_class_code))
						{
							ls_animal_class_code = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_animal_type))
						{
							ls_animal_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_breed_code))
						{
							ls_breed_code = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_colour_code))
						{
							ls_colour_code = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_animal_name))
						{
							ls_animal_name = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_gender))
						{
							ls_gender = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_licence_no))
						{
							ls_licence_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_animal_status))
						{
							ls_animal_status = new PBString("");
						}
						// AssociationDetail returns the entry for row l_cnt, growing assoc_details
						// as needed. data1..data9 line up with the nine captions written above,
						// and the counter is stored as text.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_animal_ctr);
						// The class code is shown as its description from the #anicls code table,
						// while the animal type is stored as fetched with no lookup.
						ls_value = this.uf_get_code_desc(new PBString("#anicls"), ls_animal_class_code);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_value;
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_animal_type;
						// Breed codes go through the #anibrd table before storage.
						ls_value = this.uf_get_code_desc(new PBString("#anibrd"), ls_breed_code);
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_value;
						// Colour codes go through the #aniclr table before storage.
						ls_value = this.uf_get_code_desc(new PBString("#aniclr"), ls_colour_code);
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_value;
						// Name, gender, licence number and status are stored as fetched, already
						// turned to empty strings when null.
						AssociationDetail(lstr_assoc_details, l_cnt).data6 = ls_animal_name;
						AssociationDetail(lstr_assoc_details, l_cnt).data7 = ls_gender;
						AssociationDetail(lstr_assoc_details, l_cnt).data8 = ls_licence_no;
						AssociationDetail(lstr_assoc_details, l_cnt).data9 = ls_animal_status;
					}
				}
				// Closes the cursor once the loop has read past the last row or stopped on a
				// nonzero code.
				PBSQL.Close(SessionHandle(), c_animal_assoc);
			}
			else
			{
				// ************** ANIMAL => PERSON
				// ************** ANIMAL => COMPANY
				c_animal_owner_assoc = new DBCursor("__DBVARPrefix_c2", new string[] {
					"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,aniMaster.disposal_desc    From aniMaster (NOLOCK)   join nucAssociation (NOLOCK)on aniMaster.animal_ctr = nucAssociation.key1    Where nucAssociation.key2 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
					"    and aniMaster.disposal_desc in ('Active','Moved')   " },
					new IPBValue[] { ls_tkno_url, ls_text }, transobj);
				// Reverse animal query: the entity is key2 and each animal is key1. Its date test
				// uses getdate(), so only associations with no end date or one later than now are
				// kept; the Active or Moved filter is the same as above.
				PBSQL.Open(SessionHandle(), c_animal_owner_assoc);
				l_rtncode = new PBLong(0);
				// Same loop shape as the forward branch: fetch, read SQLCode, store only on 0.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					la_values = new IPBValue[] { l_animal_ctr, ls_animal_class_code, ls_animal_type, ls_breed_code, ls_colour_code, ls_animal_name, ls_gender, ls_licence_no, ls_animal_status };
					// Same nine column types as the forward cursor, so the stored cells line up
					// with the same captions.
					FetchAssociationRow(c_animal_owner_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, la_values);
					l_animal_ctr = (PBLong)la_values[0];
					ls_animal_class_code = (PBString)la_values[1];
					ls_animal_type = (PBString)la_values[2];
					ls_breed_code = (PBString)la_values[3];
					ls_colour_code = (PBString)la_values[4];
					ls_animal_name = (PBString)la_values[5];
					ls_gender = (PBString)la_values[6];
					ls_licence_no = (PBString)la_values[7];
					ls_animal_status = (PBString)la_values[8];
					// SQLCode of this fetch decides both whether a row is stored and whether the
					// loop goes on.
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Continues the same row numbering from 1; only one direction runs per
						// call.
						l_cnt++;
						// The same null-to-empty rules as the forward branch apply here.
						if ((bool)PBSystemFunctions.IsNull(ls_animal_class_code))
						{
							ls_animal_class_code = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_animal_type))
						{
							ls_animal_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_breed_code))
						{
							ls_breed_code = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_colour_code))
						{
							ls_colour_code = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_animal_name))
						{
							ls_animal_name = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_gender))
						{
							ls_gender = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_licence_no))
						{
							ls_licence_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_animal_status))
						{
							ls_animal_status = new PBString("");
						}
						// Cell layout matches the forward branch, so both directions fill the same
						// nine captions.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_animal_ctr);
						// Same #anicls, #anibrd and #aniclr lookups as the forward branch.
						ls_value = this.uf_get_code_desc(new PBString("#anicls"), ls_animal_class_code);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_value;
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_animal_type;
						ls_value = this.uf_get_code_desc(new PBString("#anibrd"), ls_breed_code);
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_value;
						ls_value = this.uf_get_code_desc(new PBString("#aniclr"), ls_colour_code);
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_value;
						AssociationDetail(lstr_assoc_details, l_cnt).data6 = ls_animal_name;
						AssociationDetail(lstr_assoc_details, l_cnt).data7 = ls_gender;
						AssociationDetail(lstr_assoc_details, l_cnt).data8 = ls_licence_no;
						AssociationDetail(lstr_assoc_details, l_cnt).data9 = ls_animal_status;
					}
				}
				// Closes the reverse cursor.
				PBSQL.Close(SessionHandle(), c_animal_owner_assoc);
			}
		}
		
		// ************** NAME
		if ((bool)(ls_record_type == new PBString("n") | ls_record_type == new PBString("N")))
		{
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(1)] = new PBString("Name Ctr");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(2)] = new PBString("Name Type");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(3)] = new PBString("Name");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(4)] = new PBString("Given Names");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(5)] = new PBString("Gender");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(6)] = new PBString("Title");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(7)] = new PBString("Home Phone");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(8)] = new PBString("Work Phone");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(9)] = new PBString("Mobile Phone");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(10)] = new PBString("Fax Phone");
			
			// ************** key name of the association
			if ((bool)(l_ra_type == new PBLong(1)))
			{
				// Loads the key name for this association type into la_values. Only a type_code of
				// 1 or 2 reaches a select; other codes keep key_name from a_params.
				la_values = new IPBValue[] { ls_property_desc };
				// A singleton select: the association type text is bound into the one placeholder,
				// and the first column is written into la_values.
				PBSQL.Select(SessionHandle(),
					new DBStatement(new DBStatement(new string[] { "select identity1_keyname     from nucassociationcontrol (NOLOCK)   where association_type = ", " " }, new IPBValue[] { ls_text }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { ls_text }, la_values, new PBDataType[] { PBDataType.String }, transobj);
				// Reads the selected key name back from its slot.
				ls_property_desc = (PBString)la_values[0];
			}
			else
			{
				// A type_code of 2 reads identity2_keyname instead of identity1_keyname.
				if ((bool)(l_ra_type == new PBLong(2)))
				{
					la_values = new IPBValue[] { ls_property_desc };
					PBSQL.Select(SessionHandle(),
						new DBStatement(new DBStatement(new string[] { "select identity2_keyname     from nucassociationcontrol (NOLOCK)   where association_type = ", " " }, new IPBValue[] { ls_text }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
						new IPBValue[] { ls_text }, la_values, new PBDataType[] { PBDataType.String }, transobj);
					// Reads back the identity2 key name the same way.
					ls_property_desc = (PBString)la_values[0];
				}
			}
			// Upper makes the key-name test case-insensitive, so 'property_no' also matches.
			ls_key_name = PBSystemFunctions.Upper(ls_property_desc);
			// Chooses which value identifies the entity in the name cursors.
			if ((bool)(ls_key_name == new PBString("PROPERTY_NO")))
			{
				// With PROPERTY_NO as the key name, the entity key string is converted with Long;
				// for example '12345' gives 12345.
				l_property_no = PBSystemFunctions.Long(ls_tkno_url);
			}
			else
			{
				// ADDRESS_CTR and every other key name both end up using addr_ctr from the
				// parameters.
				if ((bool)(ls_key_name == new PBString("ADDRESS_CTR")))
				{
					l_property_no = l_key;
				}
				else
				{
					l_property_no = l_key;
				}
			}
			
			// The name cursors bind l_property_no, not ls_tkno_url, as the entity key.
			if ((bool)(l_ra_type == new PBLong(1) | l_ra_type == new PBLong(2)))
			{
				// ************** PERSON => NAME
				// ************** COMPANY => NAME
				c_name_assoc = new DBCursor("__DBVARPrefix_c11", new string[] {
					"   Select nucName.name_ctr,nucName.name_type_desc,nucName.name,nucName.given_names,nucName.gender,   nucName.title_desc,nucName.home_phone,nucName.work_phone,nucName.mobile_phone,nucName.fax_phone    From nucName (NOLOCK)   join nucAssociation (NOLOCK)on nucName.name_ctr = nucAssociation.key2    where nucAssociation.key1 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { l_property_no, ld_null, ld_null, ls_text }, transobj);
				// Opens the key1-to-key2 name cursor, whose date test is bound to ld_null like the
				// other forward cursors.
				PBSQL.Open(SessionHandle(), c_name_assoc);
				l_rtncode = new PBLong(0);
				// Fetch-until-nonzero loop; rows are only buffered here, and the result entries
				// are written in the second pass.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					// Ten slots: one Long name counter and nine Strings, in SELECT order.
					la_values = new IPBValue[] { l_record_ctr, ls_name_type, ls_name, ls_given_names, ls_sex, ls_title, ls_home_phone, ls_work_phone, ls_mobile_phone, ls_fax_phone };
					// Type list of one Long and nine Strings, matching the ten columns.
					FetchAssociationRow(c_name_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					ls_name_type = (PBString)la_values[1];
					ls_name = (PBString)la_values[2];
					ls_given_names = (PBString)la_values[3];
					ls_sex = (PBString)la_values[4];
					ls_title = (PBString)la_values[5];
					ls_home_phone = (PBString)la_values[6];
					ls_work_phone = (PBString)la_values[7];
					ls_mobile_phone = (PBString)la_values[8];
					ls_fax_phone = (PBString)la_values[9];
					// Status of this fetch; a nonzero value ends the loop.
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// The counter also indexes la_ctr and the nine parallel arrays, so element
						// i of each array belongs to the same fetched name row.
						l_cnt++;
						((PBArray)la_ctr)[la_ctr.Extend((int)l_cnt)] = l_record_ctr;
						// Nulls become empty strings before buffering, so the second pass never
						// reads a null text element.
						if ((bool)PBSystemFunctions.IsNull(ls_name_type))
						{
							ls_name_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_name))
						{
							ls_name = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_given_names))
						{
							ls_given_names = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_sex))
						{
							ls_sex = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_title))
						{
							ls_title = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_home_phone))
						{
							ls_home_phone = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_work_phone))
						{
							ls_work_phone = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_mobile_phone))
						{
							ls_mobile_phone = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_fax_phone))
						{
							ls_fax_phone = new PBString("");
						}
						((PBArray)la_name_type)[la_name_type.Extend((int)l_cnt)] = ls_name_type;
						((PBArray)la_name)[la_name.Extend((int)l_cnt)] = ls_name;
						((PBArray)la_given_names)[la_given_names.Extend((int)l_cnt)] = ls_given_names;
						((PBArray)la_sex)[la_sex.Extend((int)l_cnt)] = ls_sex;
						((PBArray)la_title)[la_title.Extend((int)l_cnt)] = ls_title;
						((PBArray)la_home_phone)[la_home_phone.Extend((int)l_cnt)] = ls_home_phone;
						((PBArray)la_work_phone)[la_work_phone.Extend((int)l_cnt)] = ls_work_phone;
						((PBArray)la_mobile_phone)[la_mobile_phone.Extend((int)l_cnt)] = ls_mobile_phone;
						((PBArray)la_fax_phone)[la_fax_phone.Extend((int)l_cnt)] = ls_fax_phone;
					}
				}
				// The cursor is closed before the second pass, which then calls uf_get_code_desc
				// for each row.
				PBSQL.Close(SessionHandle(), c_name_assoc);
			}
			else
			{
				// ************** NAME => PERSON
				// ************** NAME => COMPANY
				c_name_owner_assoc = new DBCursor("__DBVARPrefix_c12", new string[] {
					"   Select nucName.name_ctr,nucName.name_type_desc,nucName.name,nucName.given_names,nucName.gender,   nucName.title_desc,nucName.home_phone,nucName.work_phone,nucName.mobile_phone,nucName.fax_phone    From nucName (NOLOCK)   join nucAssociation (NOLOCK)on nucName.name_ctr = nucAssociation.key1    where nucAssociation.key2 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { l_property_no, ls_text }, transobj);
				// Reverse name query: the entity is key2, the names are key1, and getdate() drops
				// associations that ended before now.
				PBSQL.Open(SessionHandle(), c_name_owner_assoc);
				l_rtncode = new PBLong(0);
				// Same buffering loop as the forward branch, filling the same parallel arrays.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					la_values = new IPBValue[] { l_record_ctr, ls_name_type, ls_name, ls_given_names, ls_sex, ls_title, ls_home_phone, ls_work_phone, ls_mobile_phone, ls_fax_phone };
					// Same ten-column type list as the forward name cursor.
					FetchAssociationRow(c_name_owner_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					ls_name_type = (PBString)la_values[1];
					ls_name = (PBString)la_values[2];
					ls_given_names = (PBString)la_values[3];
					ls_sex = (PBString)la_values[4];
					ls_title = (PBString)la_values[5];
					ls_home_phone = (PBString)la_values[6];
					ls_work_phone = (PBString)la_values[7];
					ls_mobile_phone = (PBString)la_values[8];
					ls_fax_phone = (PBString)la_values[9];
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Same shared counter and indexing rule as the forward branch.
						l_cnt++;
						((PBArray)la_ctr)[la_ctr.Extend((int)l_cnt)] = l_record_ctr;
						// Same null-to-empty rules as the forward branch.
						if ((bool)PBSystemFunctions.IsNull(ls_name_type))
						{
							ls_name_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_name))
						{
							ls_name = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_given_names))
						{
							ls_given_names = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_sex))
						{
							ls_sex = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_title))
						{
							ls_title = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_home_phone))
						{
							ls_home_phone = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_work_phone))
						{
							ls_work_phone = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_mobile_phone))
						{
							ls_mobile_phone = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_fax_phone))
						{
							ls_fax_phone = new PBString("");
						}
						((PBArray)la_name_type)[la_name_type.Extend((int)l_cnt)] = ls_name_type;
						((PBArray)la_name)[la_name.Extend((int)l_cnt)] = ls_name;
						((PBArray)la_given_names)[la_given_names.Extend((int)l_cnt)] = ls_given_names;
						((PBArray)la_sex)[la_sex.Extend((int)l_cnt)] = ls_sex;
						((PBArray)la_title)[la_title.Extend((int)l_cnt)] = ls_title;
						((PBArray)la_home_phone)[la_home_phone.Extend((int)l_cnt)] = ls_home_phone;
						((PBArray)la_work_phone)[la_work_phone.Extend((int)l_cnt)] = ls_work_phone;
						((PBArray)la_mobile_phone)[la_mobile_phone.Extend((int)l_cnt)] = ls_mobile_phone;
						((PBArray)la_fax_phone)[la_fax_phone.Extend((int)l_cnt)] = ls_fax_phone;
					}
				}
				// Closes the reverse name cursor before the second pass.
				PBSQL.Close(SessionHandle(), c_name_owner_assoc);
			}
			// UpperBound of la_ctr equals the number of name rows buffered, because each stored
			// row extended it to l_cnt. With no rows it is 0 and the loop below does not run.
			l_upper_bound = PBSystemFunctions.UpperBound(la_ctr);
			// Restarts numbering so result rows line up with the buffered array indexes, from 1.
			l_cnt = new PBLong(0);
			while ((bool)(l_cnt < l_upper_bound))
			{
				// Raised first, so the loop covers indexes 1 to l_upper_bound inclusive.
				l_cnt++;
				// Reads the buffered name counter for this row, which becomes data1.
				l_record_ctr = (PBLong)((PBArray)la_ctr)[l_cnt];
				AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
				ls_name_type = (PBString)((PBArray)la_name_type)[l_cnt];
				// Only the name type is translated, through the #pe code table; the other cells
				// are copied as buffered.
				ls_name_type = this.uf_get_code_desc(new PBString("#pe"), ls_name_type);
				AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_name_type;
				ls_name = (PBString)((PBArray)la_name)[l_cnt];
				// Surname, given names, gender and title follow in data3..data6, matching the
				// captions.
				AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_name;
				ls_given_names = (PBString)((PBArray)la_given_names)[l_cnt];
				AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_given_names;
				ls_sex = (PBString)((PBArray)la_sex)[l_cnt];
				AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_sex;
				ls_title = (PBString)((PBArray)la_title)[l_cnt];
				AssociationDetail(lstr_assoc_details, l_cnt).data6 = ls_title;
				ls_home_phone = (PBString)((PBArray)la_home_phone)[l_cnt];
				// The four phone numbers fill data7..data10 in home, work, mobile, fax order.
				AssociationDetail(lstr_assoc_details, l_cnt).data7 = ls_home_phone;
				ls_work_phone = (PBString)((PBArray)la_work_phone)[l_cnt];
				AssociationDetail(lstr_assoc_details, l_cnt).data8 = ls_work_phone;
				ls_mobile_phone = (PBString)((PBArray)la_mobile_phone)[l_cnt];
				AssociationDetail(lstr_assoc_details, l_cnt).data9 = ls_mobile_phone;
				ls_fax_phone = (PBString)((PBArray)la_fax_phone)[l_cnt];
				// data10 is the tenth caption, Fax Phone; the name block is the only one with ten
				// columns.
				AssociationDetail(lstr_assoc_details, l_cnt).data10 = ls_fax_phone;
			}
		}
		
		// ************** LAND
		if ((bool)(ls_record_type == new PBString("l") | ls_record_type == new PBString("L")))
		{
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(1)] = new PBString("Land No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(2)] = new PBString("Vol");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(3)] = new PBString("Folio");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(4)] = new PBString("Lot");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(5)] = new PBString("Part Lot");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(6)] = new PBString("Section For Lot");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(7)] = new PBString("Plan No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(8)] = new PBString("Status");
			// Key1-to-key2 land query bound with the entity key string and ld_null, so ended
			// associations are not filtered out.
			if ((bool)(l_ra_type == new PBLong(1) | l_ra_type == new PBLong(2)))
			{
				// ************** PERSON => LAND
				// ************** COMPANY => LAND
				c_land_assoc = new DBCursor("__DBVARPrefix_c9", new string[] {
					"   Select nucLand.land_no,nucLand.vol,nucLand.folio,nucLand.lot,nucLand.part_lot,nucLand.section_for_lot,nucLand.plan_no,nucLand.status    From nucLand (NOLOCK)   join nucAssociation (NOLOCK)on nucLand.land_no = nucAssociation.key2    where nucAssociation.key1 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ls_tkno_url, ld_null, ld_null, ls_text }, transobj);
				// Opens the forward land cursor.
				PBSQL.Open(SessionHandle(), c_land_assoc);
				l_rtncode = new PBLong(0);
				// Standard fetch loop; each successful fetch becomes one result row directly, with
				// no buffering.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					// Eight slots: land_no and vol as Longs, then six Strings.
					la_values = new IPBValue[] { l_record_ctr, l_vol, ls_folio, ls_lot, ls_part_lot, ls_section_for_lot, ls_plan_no, ls_status };
					// Two Longs come first because land_no and vol are numeric in the SELECT.
					FetchAssociationRow(c_land_assoc, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					l_vol = (PBLong)la_values[1];
					ls_folio = (PBString)la_values[2];
					ls_lot = (PBString)la_values[3];
					ls_part_lot = (PBString)la_values[4];
					ls_section_for_lot = (PBString)la_values[5];
					ls_plan_no = (PBString)la_values[6];
					ls_status = (PBString)la_values[7];
					// Nonzero SQLCode ends the land loop.
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Next 1-based row.
						l_cnt++;
						// Only the text columns are checked for null; vol is a Long and goes
						// straight to String.
						if ((bool)PBSystemFunctions.IsNull(ls_folio))
						{
							ls_folio = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_lot))
						{
							ls_lot = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_part_lot))
						{
							ls_part_lot = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_section_for_lot))
						{
							ls_section_for_lot = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_plan_no))
						{
							ls_plan_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						// Land number and volume are stored as text through String.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = PBSystemFunctions.String(l_vol);
						// Folio, lot, part lot, section, plan number and status fill data3..data8,
						// matching the eight captions.
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_folio;
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_lot;
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_part_lot;
						AssociationDetail(lstr_assoc_details, l_cnt).data6 = ls_section_for_lot;
						AssociationDetail(lstr_assoc_details, l_cnt).data7 = ls_plan_no;
						AssociationDetail(lstr_assoc_details, l_cnt).data8 = ls_status;
					}
				}
				// Closes the forward land cursor.
				PBSQL.Close(SessionHandle(), c_land_assoc);
			}
			else
			{
				// ************** LAND => PERSON
				// ************** LAND => COMPANY
				c_land_owner_assoc = new DBCursor("__DBVARPrefix_c10", new string[] {
					"   Select nucLand.land_no,nucLand.vol,nucLand.folio,nucLand.lot,nucLand.part_lot,nucLand.section_for_lot,nucLand.plan_no,nucLand.status    From nucLand (NOLOCK)   join nucAssociation (NOLOCK)on nucLand.land_no = nucAssociation.key1    where nucAssociation.key2 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ls_tkno_url, ls_text }, transobj);
				// Reverse land query: the entity is key2, each land record is key1, and getdate()
				// keeps only associations still open now.
				PBSQL.Open(SessionHandle(), c_land_owner_assoc);
				l_rtncode = new PBLong(0);
				// Same fetch loop as the forward land branch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					la_values = new IPBValue[] { l_record_ctr, l_vol, ls_folio, ls_lot, ls_part_lot, ls_section_for_lot, ls_plan_no, ls_status };
					// Same type list as the forward land cursor.
					FetchAssociationRow(c_land_owner_assoc, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					l_vol = (PBLong)la_values[1];
					ls_folio = (PBString)la_values[2];
					ls_lot = (PBString)la_values[3];
					ls_part_lot = (PBString)la_values[4];
					ls_section_for_lot = (PBString)la_values[5];
					ls_plan_no = (PBString)la_values[6];
					ls_status = (PBString)la_values[7];
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Shared row numbering.
						l_cnt++;
						// Same null-to-empty rules for the six text columns.
						if ((bool)PBSystemFunctions.IsNull(ls_folio))
						{
							ls_folio = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_lot))
						{
							ls_lot = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_part_lot))
						{
							ls_part_lot = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_section_for_lot))
						{
							ls_section_for_lot = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_plan_no))
						{
							ls_plan_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						// Same eight-cell layout as the forward land branch.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = PBSystemFunctions.String(l_vol);
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_folio;
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_lot;
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_part_lot;
						AssociationDetail(lstr_assoc_details, l_cnt).data6 = ls_section_for_lot;
						AssociationDetail(lstr_assoc_details, l_cnt).data7 = ls_plan_no;
						AssociationDetail(lstr_assoc_details, l_cnt).data8 = ls_status;
					}
				}
				// Closes the reverse land cursor.
				PBSQL.Close(SessionHandle(), c_land_owner_assoc);
			}
		}
		
		// ************** APPLICATIONS
		if ((bool)(PBSystemFunctions.Upper(ls_record_type) == new PBString("RAMAP")))
		{
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(1)] = new PBString("Process Ctr");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(2)] = new PBString("Parent Ctr");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(3)] = new PBString("Primary Group");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(4)] = new PBString("Primary Category");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(5)] = new PBString("Ram Id");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(6)] = new PBString("Year");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(7)] = new PBString("Ram No.");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(8)] = new PBString("Decision");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(9)] = new PBString("Status");
			// Key1-to-key2 application query. Its two date placeholders come before key1 in the
			// SQL text, so the bound list has ld_end_date twice first, then the entity key, then
			// the association type.
			if ((bool)(l_ra_type == new PBLong(1) | l_ra_type == new PBLong(2)))
			{
				// ************** PERSON => APPLICATION
				// ************** COMPANY => APPLICATION
				c_permit_assoc = new DBCursor("__DBVARPrefix_c5", new string[] {
					"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess (NOLOCK)   join nucAssociation (NOLOCK)on ramApplicationProcess.ram_process_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   and nucAssociation.key1 = ",
					"    and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ld_end_date, ld_end_date, ls_tkno_url, ls_text }, transobj);
				// Opens the forward application cursor.
				PBSQL.Open(SessionHandle(), c_permit_assoc);
				l_rtncode = new PBLong(0);
				// Standard fetch loop writing one result row per fetch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					// Nine slots: process counter, parent counter, three Strings, year and number
					// as Longs, then two Strings.
					la_values = new IPBValue[] { l_record_ctr, l_parent_ctr, ls_primary_group, ls_primary_category, ls_ram_id, l_ram_year, l_ram_number, ls_decision, ls_status };
					// The type list mirrors the mixed Long and String order of the SELECT; a
					// mismatch would shift values into the wrong locals.
					FetchAssociationRow(c_permit_assoc, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					l_parent_ctr = (PBLong)la_values[1];
					ls_primary_group = (PBString)la_values[2];
					ls_primary_category = (PBString)la_values[3];
					ls_ram_id = (PBString)la_values[4];
					l_ram_year = (PBLong)la_values[5];
					l_ram_number = (PBLong)la_values[6];
					ls_decision = (PBString)la_values[7];
					ls_status = (PBString)la_values[8];
					// Nonzero SQLCode ends the application loop.
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Next 1-based row.
						l_cnt++;
						// Only the five text columns are turned from null to empty; the four Long
						// columns go to String unchecked.
						if ((bool)PBSystemFunctions.IsNull(ls_primary_group))
						{
							ls_primary_group = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_primary_category))
						{
							ls_primary_category = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_ram_id))
						{
							ls_ram_id = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_decision))
						{
							ls_decision = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						// Process and parent counters become text in data1 and data2.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = PBSystemFunctions.String(l_parent_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_primary_group;
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_primary_category;
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_ram_id;
						// Year and number are converted with String, so 2023 becomes the text
						// '2023'.
						AssociationDetail(lstr_assoc_details, l_cnt).data6 = PBSystemFunctions.String(l_ram_year);
						AssociationDetail(lstr_assoc_details, l_cnt).data7 = PBSystemFunctions.String(l_ram_number);
						// Decision and status fill the last two captions.
						AssociationDetail(lstr_assoc_details, l_cnt).data8 = ls_decision;
						AssociationDetail(lstr_assoc_details, l_cnt).data9 = ls_status;
					}
				}
				// Closes the forward application cursor.
				PBSQL.Close(SessionHandle(), c_permit_assoc);
			}
			else
			{
				// ************** APPLICATION => PERSON
				// ************** APPLICATION => COMPANY
				c_permit_owner_assoc = new DBCursor("__DBVARPrefix_c6", new string[] {
					"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess (NOLOCK)   join nucAssociation (NOLOCK)on ramApplicationProcess.ram_process_ctr = nucAssociation.key1    where nucAssociation.key2 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ls_tkno_url, ls_text }, transobj);
				// Reverse application query: the entity is key2, the application is key1, and
				// getdate() keeps only associations still open now.
				PBSQL.Open(SessionHandle(), c_permit_owner_assoc);
				l_rtncode = new PBLong(0);
				// Same fetch loop as the forward application branch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					la_values = new IPBValue[] { l_record_ctr, l_parent_ctr, ls_primary_group, ls_primary_category, ls_ram_id, l_ram_year, l_ram_number, ls_decision, ls_status };
					// Same type list as the forward application cursor.
					FetchAssociationRow(c_permit_owner_assoc, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					l_parent_ctr = (PBLong)la_values[1];
					ls_primary_group = (PBString)la_values[2];
					ls_primary_category = (PBString)la_values[3];
					ls_ram_id = (PBString)la_values[4];
					l_ram_year = (PBLong)la_values[5];
					l_ram_number = (PBLong)la_values[6];
					ls_decision = (PBString)la_values[7];
					ls_status = (PBString)la_values[8];
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Shared row numbering.
						l_cnt++;
						// Same null-to-empty rules as the forward branch.
						if ((bool)PBSystemFunctions.IsNull(ls_primary_group))
						{
							ls_primary_group = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_primary_category))
						{
							ls_primary_category = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_ram_id))
						{
							ls_ram_id = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_decision))
						{
							ls_decision = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						// Same nine-cell layout as the forward branch.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = PBSystemFunctions.String(l_parent_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_primary_group;
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_primary_category;
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_ram_id;
						AssociationDetail(lstr_assoc_details, l_cnt).data6 = PBSystemFunctions.String(l_ram_year);
						AssociationDetail(lstr_assoc_details, l_cnt).data7 = PBSystemFunctions.String(l_ram_number);
						AssociationDetail(lstr_assoc_details, l_cnt).data8 = ls_decision;
						AssociationDetail(lstr_assoc_details, l_cnt).data9 = ls_status;
					}
				}
				// Closes the reverse application cursor.
				PBSQL.Close(SessionHandle(), c_permit_owner_assoc);
			}
		}
		
		// ************** ADDRESSES
		if ((bool)(PBSystemFunctions.Upper(ls_record_type) == new PBString("ADDR")))
		{
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(1)] = new PBString("Property No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(2)] = new PBString("Address Detail");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(3)] = new PBString("Address Ctr");
			// Key1-to-key2 address query. The two ld_null date placeholders come first in its SQL
			// text, so they lead the bound list.
			if ((bool)(l_ra_type == new PBLong(1) | l_ra_type == new PBLong(2)))
			{
				// ************** PERSON => ADDRESS
				// ************** COMPANY => ADDRESS
				c_address_assoc = new DBCursor("__DBVARPrefix_c3", new string[] {
					"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress (NOLOCK)   join nucAssociation (NOLOCK)on nucAddress.address_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   and nucAssociation.key1 = ",
					"    and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ld_null, ld_null, ls_tkno_url, ls_text }, transobj);
				// Opens the forward address cursor.
				PBSQL.Open(SessionHandle(), c_address_assoc);
				l_rtncode = new PBLong(0);
				// Rows are buffered here and turned into result entries after the cursor closes.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					// Five slots: address counter, property number, then detail, locality and
					// postcode.
					la_values = new IPBValue[] { l_record_ctr, l_address_property_no, ls_address, ls_locality, ls_post_code };
					// Two Longs then three Strings, matching the SELECT.
					FetchAssociationRow(c_address_assoc, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					l_address_property_no = (PBLong)la_values[1];
					ls_address = (PBString)la_values[2];
					ls_locality = (PBString)la_values[3];
					ls_post_code = (PBString)la_values[4];
					// Nonzero SQLCode ends the address loop.
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// The counter indexes la_ctr and the four address arrays, so element i of
						// each describes the same address row.
						l_cnt++;
						((PBArray)la_ctr)[la_ctr.Extend((int)l_cnt)] = l_record_ctr;
						// Detail, locality and postcode are made non-null before buffering; the
						// property number is buffered as fetched and tested in the second pass.
						if ((bool)PBSystemFunctions.IsNull(ls_address))
						{
							ls_address = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_locality))
						{
							ls_locality = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_post_code))
						{
							ls_post_code = new PBString("");
						}
						((PBArray)la_property_no)[la_property_no.Extend((int)l_cnt)] = l_address_property_no;
						((PBArray)la_addr_detail)[la_addr_detail.Extend((int)l_cnt)] = ls_address;
						((PBArray)la_locality)[la_locality.Extend((int)l_cnt)] = ls_locality;
						((PBArray)la_post_code)[la_post_code.Extend((int)l_cnt)] = ls_post_code;
					}
				}
				// Closes the cursor before the second pass, which may call uf_get_addr_txt per
				// row.
				PBSQL.Close(SessionHandle(), c_address_assoc);
			}
			else
			{
				// ************** ADDRESS => PERSON
				// ************** ADDRESS => COMPANY
				c_address_owner_assoc = new DBCursor("__DBVARPrefix_c4", new string[] {
					"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress (NOLOCK)   join nucAssociation (NOLOCK)on nucAddress.address_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
					"    and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ls_tkno_url, ls_text }, transobj);
				// Reverse address query: the entity is key2, the address is key1, and getdate()
				// drops associations that ended before now.
				PBSQL.Open(SessionHandle(), c_address_owner_assoc);
				l_rtncode = new PBLong(0);
				// Same buffering loop as the forward address branch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					la_values = new IPBValue[] { l_record_ctr, l_address_property_no, ls_address, ls_locality, ls_post_code };
					// Same five-column type list as the forward address cursor.
					FetchAssociationRow(c_address_owner_assoc, new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					l_address_property_no = (PBLong)la_values[1];
					ls_address = (PBString)la_values[2];
					ls_locality = (PBString)la_values[3];
					ls_post_code = (PBString)la_values[4];
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Same shared counter and indexing rule as the forward branch.
						l_cnt++;
						((PBArray)la_ctr)[la_ctr.Extend((int)l_cnt)] = l_record_ctr;
						// Same null-to-empty rules as the forward branch.
						if ((bool)PBSystemFunctions.IsNull(ls_address))
						{
							ls_address = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_locality))
						{
							ls_locality = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_post_code))
						{
							ls_post_code = new PBString("");
						}
						((PBArray)la_property_no)[la_property_no.Extend((int)l_cnt)] = l_address_property_no;
						((PBArray)la_addr_detail)[la_addr_detail.Extend((int)l_cnt)] = ls_address;
						((PBArray)la_locality)[la_locality.Extend((int)l_cnt)] = ls_locality;
						((PBArray)la_post_code)[la_post_code.Extend((int)l_cnt)] = ls_post_code;
					}
				}
				// Closes the reverse address cursor.
				PBSQL.Close(SessionHandle(), c_address_owner_assoc);
			}
			// Row count of the buffered addresses; with no rows it is 0 and nothing is written.
			l_upper_bound = PBSystemFunctions.UpperBound(la_ctr);
			// Restarts numbering so result rows match the buffered indexes.
			l_cnt = new PBLong(0);
			while ((bool)(l_cnt < l_upper_bound))
			{
				l_cnt++;
				// data1 shows the property number as text, as the first caption says.
				l_address_property_no = (PBLong)((PBArray)la_property_no)[l_cnt];
				AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_address_property_no);
				l_record_ctr = (PBLong)((PBArray)la_ctr)[l_cnt];
				// A null or non-positive property number means the text is assembled from the
				// buffered fields; any positive number sends the row to uf_get_addr_txt instead.
				if ((bool)(PBSystemFunctions.IsNull(l_address_property_no) | l_address_property_no <= new PBLong(0)))
				{
					ls_address = (PBString)((PBArray)la_addr_detail)[l_cnt];
					ls_locality = (PBString)((PBArray)la_locality)[l_cnt];
					// The locality and postcode null checks repeat here on the buffered values
					// before they are joined.
					if ((bool)PBSystemFunctions.IsNull(ls_locality))
					{
						ls_locality = new PBString("");
					}
					ls_post_code = (PBString)((PBArray)la_post_code)[l_cnt];
					if ((bool)PBSystemFunctions.IsNull(ls_post_code))
					{
						ls_post_code = new PBString("");
					}
					// Trim removes only the outer spaces. For example '12 Main St', '' and '3000'
					// give '12 Main St  3000' with a double space inside, and three empty parts
					// give ''.
					ls_value = PBSystemFunctions.Trim(ls_address + new PBString(" ") + ls_locality + new PBString(" ") + ls_post_code);
					AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_value;
				}
				else
				{
					// uf_get_addr_txt gets the address counter, not the property number.
					ls_address = this.uf_get_addr_txt(l_record_ctr);
					AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_address;
				}
				// data3 holds the address counter, completing the three captions: property,
				// detail, counter.
				AssociationDetail(lstr_assoc_details, l_cnt).data3 = PBSystemFunctions.String(l_record_ctr);
			}
		}
		
		// ************** DEBTORS
		if ((bool)(PBSystemFunctions.Upper(ls_record_type) == new PBString("DEBTORS")))
		{
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(1)] = new PBString("Debtor Ctr");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(2)] = new PBString("Debtor No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(3)] = new PBString("Debtor Type");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(4)] = new PBString("Credit Status");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(5)] = new PBString("Term In Days");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(6)] = new PBString("Credit Limit");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(7)] = new PBString("Current Balance");
			// Key1-to-key2 debtor query bound with the entity key string and ld_null.
			if ((bool)(l_ra_type == new PBLong(1) | l_ra_type == new PBLong(2)))
			{
				// ************** PERSON => DEBTOR
				// ************** COMPANY => DEBTOR
				c_debtor_assoc = new DBCursor("__DBVARPrefix_c7", new string[] {
					"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount (NOLOCK)   join nucAssociation (NOLOCK)on debAccount.debtor_ctr = nucAssociation.key2    where nucAssociation.key1 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ls_tkno_url, ld_null, ld_null, ls_text }, transobj);
				// Opens the forward debtor cursor.
				PBSQL.Open(SessionHandle(), c_debtor_assoc);
				l_rtncode = new PBLong(0);
				// Standard fetch loop writing one result row per fetch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					// Seven slots: counter, three Strings, terms in days as a Long, then two
					// Decimals.
					la_values = new IPBValue[] { l_record_ctr, ls_debtor_no, ls_debtor_type, ls_status, l_term_in_days, lc_credit_limit, lc_current_balance };
					// The two Decimal entries receive credit_limit and current_balance.
					FetchAssociationRow(c_debtor_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Decimal, PBDataType.Decimal }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					ls_debtor_no = (PBString)la_values[1];
					ls_debtor_type = (PBString)la_values[2];
					ls_status = (PBString)la_values[3];
					l_term_in_days = (PBLong)la_values[4];
					lc_credit_limit = (PBDecimal)la_values[5];
					lc_current_balance = (PBDecimal)la_values[6];
					// Nonzero SQLCode ends the debtor loop.
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Next 1-based row.
						l_cnt++;
						if ((bool)PBSystemFunctions.IsNull(ls_debtor_no))
						{
							ls_debtor_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_debtor_type))
						{
							ls_debtor_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						// A null amount is set to 0 in place with AssignFrom, so the format below
						// yields '$0.00' instead of a null cell.
						if ((bool)PBSystemFunctions.IsNull(lc_credit_limit))
						{
							lc_credit_limit.AssignFrom(new PBDecimal(0));
						}
						if ((bool)PBSystemFunctions.IsNull(lc_current_balance))
						{
							lc_current_balance.AssignFrom(new PBDecimal(0));
						}
						// Counter, debtor number, type and credit status fill data1..data4.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_debtor_no;
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_debtor_type;
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_status;
						// Terms in days are stored as plain text.
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = PBSystemFunctions.String(l_term_in_days);
						// Amounts are formatted with the '$#,##0.00' mask; for example 1234.5
						// becomes '$1,234.50'.
						ls_value = PBSystemFunctions.String(lc_credit_limit, new PBString("$#,##0.00"));
						AssociationDetail(lstr_assoc_details, l_cnt).data6 = ls_value;
						// The current balance uses the same currency mask.
						ls_value = PBSystemFunctions.String(lc_current_balance, new PBString("$#,##0.00"));
						AssociationDetail(lstr_assoc_details, l_cnt).data7 = ls_value;
					}
				}
				// Closes the forward debtor cursor.
				PBSQL.Close(SessionHandle(), c_debtor_assoc);
			}
			else
			{
				// ************** DEBTOR => PERSON
				// ************** DEBTOR => COMPANY
				c_debtor_owner_assoc = new DBCursor("__DBVARPrefix_c8", new string[] {
					"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount (NOLOCK)   join nucAssociation (NOLOCK)on debAccount.debtor_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
					"    and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ls_tkno_url, ls_text }, transobj);
				// Reverse debtor query: the entity is key2, the debtor is key1, and getdate()
				// keeps only associations still open now.
				PBSQL.Open(SessionHandle(), c_debtor_owner_assoc);
				l_rtncode = new PBLong(0);
				// Same fetch loop as the forward debtor branch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					la_values = new IPBValue[] { l_record_ctr, ls_debtor_no, ls_debtor_type, ls_status, l_term_in_days, lc_credit_limit, lc_current_balance };
					// Same type list as the forward debtor cursor.
					FetchAssociationRow(c_debtor_owner_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Decimal, PBDataType.Decimal }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					ls_debtor_no = (PBString)la_values[1];
					ls_debtor_type = (PBString)la_values[2];
					ls_status = (PBString)la_values[3];
					l_term_in_days = (PBLong)la_values[4];
					lc_credit_limit = (PBDecimal)la_values[5];
					lc_current_balance = (PBDecimal)la_values[6];
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Shared row numbering.
						l_cnt++;
						// Same null handling as the forward branch, including the in-place reset
						// of null amounts to 0.
						if ((bool)PBSystemFunctions.IsNull(ls_debtor_no))
						{
							ls_debtor_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_debtor_type))
						{
							ls_debtor_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(lc_credit_limit))
						{
							lc_credit_limit.AssignFrom(new PBDecimal(0));
						}
						if ((bool)PBSystemFunctions.IsNull(lc_current_balance))
						{
							lc_current_balance.AssignFrom(new PBDecimal(0));
						}
						// Same seven-cell layout and currency mask as the forward branch.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_debtor_no;
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_debtor_type;
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_status;
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = PBSystemFunctions.String(l_term_in_days);
						ls_value = PBSystemFunctions.String(lc_credit_limit, new PBString("$#,##0.00"));
						AssociationDetail(lstr_assoc_details, l_cnt).data6 = ls_value;
						ls_value = PBSystemFunctions.String(lc_current_balance, new PBString("$#,##0.00"));
						AssociationDetail(lstr_assoc_details, l_cnt).data7 = ls_value;
					}
				}
				// Closes the reverse debtor cursor.
				PBSQL.Close(SessionHandle(), c_debtor_owner_assoc);
			}
		}
		
		// ************** PROPERTIES
		if ((bool)(PBSystemFunctions.Upper(ls_record_type) == new PBString("PR")))
		{
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(1)] = new PBString("Property No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(2)] = new PBString("Assessment No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(3)] = new PBString("Bank Ref No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(4)] = new PBString("Charge Balance");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(5)] = new PBString("Status");
			// Key1-to-key2 property query, with its ld_null date placeholders first in the bound
			// list.
			if ((bool)(l_ra_type == new PBLong(1) | l_ra_type == new PBLong(2)))
			{
				// ************** PERSON => PROPERTY
				// ************** COMPANY => PROPERTY
				c_property_assoc = new DBCursor("__DBVARPrefix_c13", new string[] {
					"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   and nucAssociation.key1 = ",
					"    and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ld_null, ld_null, ls_tkno_url, ls_text }, transobj);
				// Opens the forward property cursor.
				PBSQL.Open(SessionHandle(), c_property_assoc);
				l_rtncode = new PBLong(0);
				// Standard fetch loop writing one result row per fetch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					// Five slots in SELECT order: property_no, assessment_no, bank_reference_no,
					// status, charge_balance.
					la_values = new IPBValue[] { l_record_ctr, ls_assessment_no, l_bank_reference_no, ls_status, ls_charge_balance };
					// The bank reference is fetched as a Long and the charge balance as a String.
					FetchAssociationRow(c_property_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					ls_assessment_no = (PBString)la_values[1];
					l_bank_reference_no = (PBLong)la_values[2];
					ls_status = (PBString)la_values[3];
					ls_charge_balance = (PBString)la_values[4];
					// Nonzero SQLCode ends the property loop.
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Next 1-based row.
						l_cnt++;
						// Only the three text columns are made non-null.
						if ((bool)PBSystemFunctions.IsNull(ls_assessment_no))
						{
							ls_assessment_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_charge_balance))
						{
							ls_charge_balance = new PBString("");
						}
						// Property number and bank reference are stored as text through String.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_assessment_no;
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = PBSystemFunctions.String(l_bank_reference_no);
						// The charge balance is stored as the fetched text, with no currency mask,
						// unlike the debtor amounts.
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_charge_balance;
						// Status goes into the fifth cell, although it is the fourth SELECT
						// column, to match the caption order.
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_status;
					}
				}
				// Closes the forward property cursor.
				PBSQL.Close(SessionHandle(), c_property_assoc);
			}
			else
			{
				// ************** PROPERTY => PERSON
				// ************** PROPERTY => COMPANY
				c_property_owner_assoc = new DBCursor("__DBVARPrefix_c14", new string[] {
					"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key1    where nucAssociation.key2 = ",
					"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ls_tkno_url, ls_text }, transobj);
				// Reverse property query: the entity is key2, the property is key1, and getdate()
				// keeps only associations still open now.
				PBSQL.Open(SessionHandle(), c_property_owner_assoc);
				l_rtncode = new PBLong(0);
				// Same fetch loop as the forward property branch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					la_values = new IPBValue[] { l_record_ctr, ls_assessment_no, l_bank_reference_no, ls_status, ls_charge_balance };
					// Same type list as the forward property cursor.
					FetchAssociationRow(c_property_owner_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					ls_assessment_no = (PBString)la_values[1];
					l_bank_reference_no = (PBLong)la_values[2];
					ls_status = (PBString)la_values[3];
					ls_charge_balance = (PBString)la_values[4];
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Shared row numbering.
						l_cnt++;
						// Same null-to-empty rules as the forward branch.
						if ((bool)PBSystemFunctions.IsNull(ls_assessment_no))
						{
							ls_assessment_no = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_charge_balance))
						{
							ls_charge_balance = new PBString("");
						}
						// Same five-cell layout, with status placed after the charge balance.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_record_ctr);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_assessment_no;
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = PBSystemFunctions.String(l_bank_reference_no);
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_charge_balance;
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_status;
					}
				}
				// Closes the reverse property cursor.
				PBSQL.Close(SessionHandle(), c_property_owner_assoc);
			}
		}
		
		// ************** THEME
		if ((bool)(PBSystemFunctions.Upper(ls_record_type) == new PBString("NUCTHEME")))
		{
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(1)] = new PBString("Theme No");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(2)] = new PBString("Theme Type");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(3)] = new PBString("Theme Desc");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(4)] = new PBString("Status");
			((PBArray)lstr_assoc_details.field_txt)[lstr_assoc_details.field_txt.Extend(5)] = new PBString("Synopsis");
			// Key1-to-key2 theme query, matching nucTheme.theme_ctr against key2 and binding
			// ld_null into the date test.
			if ((bool)(l_ra_type == new PBLong(1) | l_ra_type == new PBLong(2)))
			{
				// ************** PERSON => THEME
				// ************** COMPANY => THEME
				c_theme_assoc = new DBCursor("__DBVARPrefix_c15", new string[] {
					"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme (NOLOCK)   join nucAssociation (NOLOCK)on nucTheme.theme_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   and nucAssociation.key1 = ",
					"    and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ld_null, ld_null, ls_tkno_url, ls_text }, transobj);
				// Opens the forward theme cursor.
				PBSQL.Open(SessionHandle(), c_theme_assoc);
				l_rtncode = new PBLong(0);
				// Standard fetch loop writing one result row per fetch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					// Six slots in SELECT order: theme_ctr, theme_type, theme_desc, theme_no,
					// status, synopsis.
					la_values = new IPBValue[] { l_record_ctr, ls_theme_type, ls_theme_desc, l_theme_no, ls_status, ls_synopsis };
					// theme_no is the fourth column, the second Long in the list.
					FetchAssociationRow(c_theme_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					ls_theme_type = (PBString)la_values[1];
					ls_theme_desc = (PBString)la_values[2];
					l_theme_no = (PBLong)la_values[3];
					ls_status = (PBString)la_values[4];
					ls_synopsis = (PBString)la_values[5];
					// Nonzero SQLCode ends the theme loop.
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Next 1-based row.
						l_cnt++;
						// Only the four text columns are made non-null.
						if ((bool)PBSystemFunctions.IsNull(ls_theme_type))
						{
							ls_theme_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_theme_desc))
						{
							ls_theme_desc = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_synopsis))
						{
							ls_synopsis = new PBString("");
						}
						// data1 shows theme_no, the fourth SELECT column, as the first caption
						// says.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_theme_no);
						// Type, description, status and synopsis fill data2..data5 in caption
						// order.
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_theme_type;
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_theme_desc;
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_status;
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_synopsis;
					}
				}
				// Closes the forward theme cursor.
				PBSQL.Close(SessionHandle(), c_theme_assoc);
			}
			else
			{
				// ************** THEME => PERSON
				// ************** THEME => COMPANY
				c_theme_owner_assoc = new DBCursor("__DBVARPrefix_c16", new string[] {
					"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme (NOLOCK)   join nucAssociation (NOLOCK)on nucTheme.theme_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ",
					"    and nucAssociation.association_type = ",
					"    " },
					new IPBValue[] { ls_tkno_url, ls_text }, transobj);
				// Reverse theme query: the entity is key2, the theme is key1, and getdate() keeps
				// only associations still open now.
				PBSQL.Open(SessionHandle(), c_theme_owner_assoc);
				l_rtncode = new PBLong(0);
				// Same fetch loop as the forward theme branch.
				while ((bool)(l_rtncode == new PBLong(0)))
				{
					la_values = new IPBValue[] { l_record_ctr, ls_theme_type, ls_theme_desc, l_theme_no, ls_status, ls_synopsis };
					// Same type list as the forward theme cursor.
					FetchAssociationRow(c_theme_owner_assoc, new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, la_values);
					l_record_ctr = (PBLong)la_values[0];
					ls_theme_type = (PBString)la_values[1];
					ls_theme_desc = (PBString)la_values[2];
					l_theme_no = (PBLong)la_values[3];
					ls_status = (PBString)la_values[4];
					ls_synopsis = (PBString)la_values[5];
					l_rtncode = transobj.SQLCode;
					if ((bool)(l_rtncode == new PBLong(0)))
					{
						// Shared row numbering.
						l_cnt++;
						// Same null-to-empty rules as the forward branch.
						if ((bool)PBSystemFunctions.IsNull(ls_theme_type))
						{
							ls_theme_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_theme_desc))
						{
							ls_theme_desc = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_status))
						{
							ls_status = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(ls_synopsis))
						{
							ls_synopsis = new PBString("");
						}
						// Same five-cell layout, with theme_no in data1.
						AssociationDetail(lstr_assoc_details, l_cnt).data1 = PBSystemFunctions.String(l_theme_no);
						AssociationDetail(lstr_assoc_details, l_cnt).data2 = ls_theme_type;
						AssociationDetail(lstr_assoc_details, l_cnt).data3 = ls_theme_desc;
						AssociationDetail(lstr_assoc_details, l_cnt).data4 = ls_status;
						AssociationDetail(lstr_assoc_details, l_cnt).data5 = ls_synopsis;
					}
				}
				// Closes the reverse theme cursor.
				PBSQL.Close(SessionHandle(), c_theme_owner_assoc);
			}
		}
		// Returns the list with the captions of the block that ran and one entry per stored row,
		// numbered from 1.
		return lstr_assoc_details;
	}
	
	#endregion
	
	#endregion
	
	/// <summary>
	/// Returns the runtime handle of the current web session, which every PBSQL call here takes as
	/// its first argument; it is read fresh on each call and not cached.
	/// </summary>
	private IntPtr SessionHandle()
	{
		return (Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis;
	}
	
	/// <summary>
	/// Fetches the next row of an opened cursor into a_values, converting each column by the
	/// matching entry of a_types. Both arrays must have the cursor's SELECT length and order, and
	/// callers read transobj.SQLCode afterwards to learn whether a row arrived.
	/// </summary>
	private void FetchAssociationRow(DBCursor a_cursor, PBDataType[] a_types, IPBValue[] a_values)
	{
		// One output descriptor per value, so the column count comes from a_values.
		DBOutputVarInfo[] la_output = new DBOutputVarInfo[a_values.Length];
		for (int li_idx = 0; li_idx < la_output.Length; li_idx++)
		{
			// Every descriptor is built with the same false argument.
			la_output[li_idx] = new DBOutputVarInfo(false);
		}
		// DBFetchDirection.Next moves one row forward per call.
		PBSQL.Fetch(SessionHandle(), a_cursor, new DBStatement(la_output, DBFetchDirection.Next), a_types, a_values);
	}
	
	/// <summary>
	/// Returns the assoc_details entry for a 1-based row number after passing that number to
	/// Extend, the same pattern the captions use. The blocks call it once per cell with the same
	/// l_cnt, so all cells of one row reach the same entry.
	/// </summary>
	private c__pr_assoc_details AssociationDetail(c__pr_assoc_details_list astr_list, PBLong al_row)
	{
		// The PBLong row number is narrowed to int for Extend.
		return (c__pr_assoc_details)((PBArray)astr_list.assoc_details)[astr_list.assoc_details.Extend((int)al_row)];
	}
}
