/*
 * Records an incoming document as one web-input request linked to a property address and a
 * customer. The document id, title and time become the request's reference, description and dates.
 * The address comes from sr_new_address and the customer from sr_new_name, falling back to NUCNAME
 * through proptransobj, and a new address or name record is created when no id was found. One
 * sr_web_input row is then inserted with AutoCommit off. Only a committed insert adds an entry to
 * the returned list and calls of_update_dw_docs; a failed insert is rolled back and no entry is
 * added.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_ecm : PBNonVisualObject
{
	/// <summary>
	/// Builds and inserts one web-input request for a document. property_no and customer_no drive
	/// the address and name lookups only when they are greater than zero. user_id is passed on to
	/// the record-creating helpers. Returns the list that gains the new request's details when the
	/// insert commits.
	/// </summary>
	[PBFunction("of_add_dw_input_valsadex", PBModifier.None, PBFunctionType.Function)]
	public virtual c__web_input_list of_add_dw_input_valsadex(PBLong doc_id, PBString doc_title, PBDateTime doc_datetime, PBLong property_no, PBLong customer_no, PBString asset_id, PBString user_id)
	{
		PBLong prop_no = PBLong.DefaultValue;
		PBLong sql_code = PBLong.DefaultValue;
		PBLong cust_no = PBLong.DefaultValue;
		PBLong name_id = PBLong.DefaultValue;
		PBLong request_id = PBLong.DefaultValue;
		PBLong address_id = PBLong.DefaultValue;
		PBLong address_ctr = PBLong.DefaultValue;
		PBLong row_ctr = PBLong.DefaultValue;
		PBString cust_house = PBString.DefaultValue;
		PBString cust_suffix = PBString.DefaultValue;
		PBString street_name = PBString.DefaultValue;
		PBString type_name = PBString.DefaultValue;
		PBString locality = PBString.DefaultValue;
		PBString postcode = PBString.DefaultValue;
		PBString loc_house_no = PBString.DefaultValue;
		PBString loc_suffix = PBString.DefaultValue;
		PBString loc_street = PBString.DefaultValue;
		PBString loc_str_type = PBString.DefaultValue;
		PBString loc_locality = PBString.DefaultValue;
		PBString data_source = PBString.DefaultValue;
		PBString addr_part = PBString.DefaultValue;
		PBString asset_no = PBString.DefaultValue;
		PBString ref_no = PBString.DefaultValue;
		PBString desc_issue = PBString.DefaultValue;
		PBString location_ind = PBString.DefaultValue;
		PBString surname = PBString.DefaultValue;
		PBString given_names = PBString.DefaultValue;
		PBString pref_title = PBString.DefaultValue;
		PBString telephone = PBString.DefaultValue;
		PBString mobile_no = PBString.DefaultValue;
		PBString fax_no = PBString.DefaultValue;
		PBString work_phone = PBString.DefaultValue;
		PBString email_address = PBString.DefaultValue;
		PBString nuc_given = PBString.DefaultValue;
		PBString title_desc = PBString.DefaultValue;
		PBString company = PBString.DefaultValue;
		PBString inits = PBString.DefaultValue;
		PBString allocate_query = PBString.DefaultValue;
		PBString adr_ctr = PBString.DefaultValue;
		PBString str_property = PBString.DefaultValue;
		PBDateTime created_date = PBDateTime.DefaultValue;
		PBDateTime inp_time = PBDateTime.DefaultValue;
		PBDateTime dt_created = PBDateTime.DefaultValue;
		PBDate plain_date = PBDate.DefaultValue;
		PBTime plain_time = PBTime.DefaultValue;
		PBBoolean addr_found = PBBoolean.DefaultValue;
		PBBoolean name_found = PBBoolean.DefaultValue;
		// Filled from the name lookup just before the insert and handed to of_new_name when no
		// name_id was found.
		c__st_rs_chk_name st_cust = (c__st_rs_chk_name)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_chk_name));
		// Read only as the address source when the sr_new_address cursor returns no row.
		c__st_rs_assno_addr st_assetno = (c__st_rs_assno_addr)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));
		// The method's result; it gains an entry only after a committed insert.
		c__web_input_list dw_receipt_list = (c__web_input_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_list));
		DBCursor db_cs_address = null;
		DBCursor db_cs_name = null;
		IPBValue[] address_values;
		IPBValue[] name_values;
		IPBValue[] nuc_values;

		// Description	: Creates a Web_Input record for a document, linked
		//				  to the property address and the customer name.
		// Returns		: The list holding the new Web_Input record

		ref_no = PBSystemFunctions.String(doc_id);
		// ref_no, the text form of doc_id, and desc_issue are written both to the inserted row and
		// to the returned entry.
		desc_issue = doc_title;
		dt_created = doc_datetime;
		prop_no = property_no;
		cust_no = customer_no;
		asset_no = asset_id;

		// The insert's inp_date gets the date only, at midnight, while inp_time keeps the clock
		// time. For example, a document stamped 14:30 on some day gives created_date at 00:00 of
		// that day and inp_time at 14:30 of that day.
		plain_date = PBSystemFunctions.Date(dt_created);
		created_date = PBSystemFunctions.DateTime(plain_date);
		plain_time = PBSystemFunctions.Time(dt_created);
		inp_time = PBSystemFunctions.DateTime(plain_date, plain_time);

		// Text form of the property number, which of_new_address expects.
		str_property = PBSystemFunctions.String(prop_no);

		// The allocation query is read from the DocMgmt section of the settings, with "Talvovex"
		// as the default, and is passed on to of_update_dw_docs after a successful insert.
		allocate_query = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksAllocateQuery"), new PBString("Talvovex"));

		// These customer address fields are not assigned again in this method before they are
		// trimmed and inserted, so they go in as empty strings.
		cust_house = new PBString("");
		cust_suffix = new PBString("");
		street_name = new PBString("");
		type_name = new PBString("");
		locality = new PBString("");
		postcode = new PBString("");

		// Retrieve Address details

		if ((bool)(prop_no > 0))
		{
			// The cursor binds prop_no into the WHERE clause and uses the application's sqlca
			// transaction.
			db_cs_address = new DBCursor("__DBVARPrefix_c10", new string[] { "   select address_id,house_number,house_no_suffix,street_name,type_name,locality_name,postcode,address_ctr    from sr_new_address    where property_no = ", " " }, new IPBValue[] { prop_no }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, db_cs_address);
			addr_found = new PBBoolean(false);

			// Seeding sql_code with 0 makes the loop fetch at least once.
			sql_code = 0;
			while ((bool)(sql_code == 0))
			{
				// The array is rebuilt on each pass because Fetch writes into it and the results
				// are copied back into the locals below. Its order must match the column order of
				// the select.
				address_values = new IPBValue[] { address_id, loc_house_no, loc_suffix, loc_street, loc_str_type, loc_locality, postcode, adr_ctr };
				// adr_ctr is fetched as a string and converted to a number only when a new address
				// is created.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, db_cs_address, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, address_values);
				address_id = (PBLong)address_values[0];
				loc_house_no = (PBString)address_values[1];
				loc_suffix = (PBString)address_values[2];
				loc_street = (PBString)address_values[3];
				loc_str_type = (PBString)address_values[4];
				loc_locality = (PBString)address_values[5];
				postcode = (PBString)address_values[6];
				adr_ctr = (PBString)address_values[7];

				// Remove NULL values
				sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

				// Any non-zero SQLCode ends the loop with addr_found still false. This covers 100,
				// meaning no row, and error codes alike.
				if ((bool)(sql_code == 0))
				{
					addr_found = new PBBoolean(true);

					if ((bool)PBSystemFunctions.IsNull(loc_suffix))
					{
						loc_suffix = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(loc_street))
					{
						loc_street = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(loc_str_type))
					{
						loc_str_type = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(loc_locality))
					{
						loc_locality = new PBString("");
					}
					// Only the first fetched row is used, even when several rows share the
					// property number.
					break;
				}
			}

			// The cursor is closed on every path out of the loop, including the break.
			PBSQL.Close(PBSession.CurrentSession.rtthis, db_cs_address);
			// With no address row, the house number and suffix come straight from st_assetno.
			// Street, type and locality are passed through their lookup functions first.
			if ((bool)(addr_found == new PBBoolean(false)))
			{
				address_id = st_assetno.s_address_id;
				loc_house_no = st_assetno.s_house_no;
				loc_suffix = st_assetno.s_house_full;
				loc_street = c__f_rs_get_str_name.f_rs_get_str_name(st_assetno.s_street);
				loc_str_type = c__f_rs_get_str_type.f_rs_get_str_type(st_assetno.s_type);
				loc_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(st_assetno.s_locality);
			}
		}

		// A new address is created only when at least one location part is non-empty and
		// address_id is still 0. For example, house "12" with every other part empty and
		// address_id 0 creates an address. If all five parts are empty, nothing is created.
		if ((bool)(!(loc_house_no == new PBString("") & loc_suffix == new PBString("") & loc_street == new PBString("") & loc_str_type == new PBString("") & loc_locality == new PBString("")) & address_id == 0))
		{
			// This uses the counter text from the last fetch, or its default value when no row was
			// fetched.
			address_ctr = PBSystemFunctions.Long(adr_ctr);
			// The id that of_new_address returns replaces the zero in address_id.
			address_id = of_new_address(loc_house_no, addr_part, loc_street, loc_str_type, loc_locality, str_property, address_ctr, user_id);
		}

		// Retrieve Name details

		surname = new PBString("");
		// The name fields start empty so that the insert and the returned entry hold strings even
		// when customer_no is not positive.
		given_names = new PBString("");
		telephone = new PBString("");
		work_phone = new PBString("");
		mobile_no = new PBString("");
		company = new PBString("");
		fax_no = new PBString("");
		email_address = new PBString("");
		title_desc = new PBString("");

		if ((bool)(cust_no > 0))
		{
			// This mirrors the address cursor, keyed on name_ctr = cust_no in sr_new_name.
			db_cs_name = new DBCursor("__DBVARPrefix_c11", new string[] { "   select name_id,surname,given_names,pref_title,initials,telephone,mobile_no,fax_no,work_phone,email_address,company_name    from sr_new_name    where name_ctr = ", " " }, new IPBValue[] { cust_no }, c__traveller.GetCurrentApplication().sqlca);
			PBSQL.Open(PBSession.CurrentSession.rtthis, db_cs_name);
			name_found = new PBBoolean(false);

			sql_code = 0;
			// As with the address loop, only the first successful fetch is kept. No row, or an
			// error, leaves name_found false.
			while ((bool)(sql_code == 0))
			{
				name_values = new IPBValue[] { name_id, surname, given_names, pref_title, inits, telephone, mobile_no, fax_no, work_phone, email_address, company };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, db_cs_name, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, name_values);
				name_id = (PBLong)name_values[0];
				surname = (PBString)name_values[1];
				given_names = (PBString)name_values[2];
				pref_title = (PBString)name_values[3];
				inits = (PBString)name_values[4];
				telephone = (PBString)name_values[5];
				mobile_no = (PBString)name_values[6];
				fax_no = (PBString)name_values[7];
				work_phone = (PBString)name_values[8];
				email_address = (PBString)name_values[9];
				company = (PBString)name_values[10];

				// Remove NULL values
				sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

				// Only the title, given names, surname and telephone are replaced with empty
				// strings when null. The other fetched columns keep whatever the fetch returned.
				if ((bool)(sql_code == 0))
				{
					name_found = new PBBoolean(true);
					if ((bool)PBSystemFunctions.IsNull(pref_title))
					{
						pref_title = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(given_names))
					{
						given_names = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(surname))
					{
						surname = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(telephone))
					{
						telephone = new PBString("");
					}
					break;
				}
			}

			PBSQL.Close(PBSession.CurrentSession.rtthis, db_cs_name);
			// The fallback runs only when sr_new_name had no row for this customer.
			if ((bool)(name_found == new PBBoolean(false)))
			{
				// NUCNAME is read through proptransobj, not sqlca. NAME_TYPE_DESC lands in company
				// for now and is only used for the business test below.
				nuc_values = new IPBValue[] { surname, nuc_given, title_desc, telephone, work_phone, mobile_no, fax_no, company, email_address };
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select NAME,GIVEN_NAMES,TITLE_DESC,HOME_PHONE,WORK_PHONE,MOBILE_PHONE,FAX_PHONE,NAME_TYPE_DESC,EMAIL_ADDRESS     from NUCNAME    WHERE name_ctr = ", " " }, new IPBValue[] { cust_no }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { cust_no }, nuc_values, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, proptransobj);
				surname = (PBString)nuc_values[0];
				nuc_given = (PBString)nuc_values[1];
				given_names = nuc_given;
				title_desc = (PBString)nuc_values[2];
				telephone = (PBString)nuc_values[3];
				work_phone = (PBString)nuc_values[4];
				mobile_no = (PBString)nuc_values[5];
				fax_no = (PBString)nuc_values[6];
				company = (PBString)nuc_values[7];
				email_address = (PBString)nuc_values[8];
				// Only a successful NUCNAME select applies the business rule. Otherwise the
				// fetched values stand as they are.
				if ((bool)(proptransobj.SQLCode == 0))
				{
					// For example, NAME "Acme" with type " bus " trims and upper-cases to "BUS".
					// Company then becomes "Acme" and surname becomes empty.
					if ((bool)(PBSystemFunctions.Trim(PBSystemFunctions.Upper(company)) == new PBString("BUS") | PBSystemFunctions.Trim(PBSystemFunctions.Upper(company)) == new PBString("CMP")))
					{
						company = surname;
						surname = new PBString("");
					}
				}
			}
			// st_cust collects the final name values, whichever table they came from.
			st_cust.s_name_ctr = cust_no;
			st_cust.s_surname = surname;
			st_cust.s_given = given_names;
			st_cust.s_inits = inits;
			// The title comes from title_desc, which only the NUCNAME path fills. After an
			// sr_new_name hit it is still the empty string set earlier.
			st_cust.s_title = title_desc;
			st_cust.s_phone = telephone;
			st_cust.s_work = work_phone;
			st_cust.s_mobile = mobile_no;
			st_cust.s_fax = fax_no;
			st_cust.s_email = email_address;
			st_cust.s_company = company;

			// A zero name_id means neither a found sr_new_name row nor an earlier step supplied an
			// id, so of_new_name creates one.
			if ((bool)(name_id == 0))
			{
				name_id = of_new_name(st_cust, user_id);
			}
		}

		// Each call gets a fresh request number, which becomes the key of the inserted row and is
		// later passed to of_update_dw_docs.
		request_id = c__f_rs_set_next_no.f_rs_set_next_no();
		// Marks the row's data source with "E".
		data_source = new PBString("E");
		// Trimming runs after every lookup branch, so both the insert and the returned entry get
		// trimmed address text.
		cust_house = PBSystemFunctions.Trim(cust_house);
		cust_suffix = PBSystemFunctions.Trim(cust_suffix);
		street_name = PBSystemFunctions.Trim(street_name);
		type_name = PBSystemFunctions.Trim(type_name);
		locality = PBSystemFunctions.Trim(locality);
		loc_house_no = PBSystemFunctions.Trim(loc_house_no);
		loc_suffix = PBSystemFunctions.Trim(loc_suffix);
		loc_street = PBSystemFunctions.Trim(loc_street);
		loc_str_type = PBSystemFunctions.Trim(loc_str_type);
		loc_locality = PBSystemFunctions.Trim(loc_locality);

		// With AutoCommit off, the insert can be committed or rolled back explicitly, depending on
		// SQLCode.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
		// The 28 bound values map, in order, to the first 28 listed columns. received_code is
		// fixed as 'DOCMGMT' in the statement text. asset_no goes into loc_no_desc and ref_no into
		// ref_no.
		PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert INTO sr_web_input    (request_id,   inp_date,   inp_time,   given_names,   surname,   pref_title,   telephone,   work_phone,   mobile_no,   e_mail,   house_no,   house_no_suffix,   street_name,   type_name,   locality_name,   postcode,   location_ind,   house_no1,   house_no_suffix1,   loc_name,   loc_type,   loc_suburb,   loc_no_desc,   ref_no,   desc_issue,   data_source,   initals,   company,   received_code)   VALUES (",
				",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
				",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
				",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
				",   'DOCMGMT')" },
			new IPBValue[] { request_id, created_date, inp_time, given_names, surname, pref_title, telephone, work_phone, mobile_no, email_address, cust_house, cust_suffix, street_name, type_name, locality, postcode, location_ind, loc_house_no, loc_suffix, loc_street, loc_str_type, loc_locality, asset_no, ref_no, desc_issue, data_source, inits, company }),
			new IPBValue[] { request_id, created_date, inp_time, given_names, surname, pref_title, telephone, work_phone, mobile_no, email_address, cust_house, cust_suffix, street_name, type_name, locality, postcode, location_ind, loc_house_no, loc_suffix, loc_street, loc_str_type, loc_locality, asset_no, ref_no, desc_issue, data_source, inits, company },
			c__traveller.GetCurrentApplication().sqlca);
		// The result of the insert alone decides between commit and rollback.
		sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		if ((bool)(sql_code == 0))
		{
			PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

			// row_ctr goes from 0 to 1, so the details below fill the first entry of
			// web_input_det. Here inp_date receives inp_time, the full date and time, while the
			// table row got the date-only value.
			row_ctr++;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).request_id = request_id;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).inp_date = inp_time;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).given_names = given_names;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).surname = surname;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).given_names = given_names;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).pref_title = pref_title;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).company = company;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).telephone = telephone;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).work_phone = work_phone;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).mobile_no = mobile_no;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).email_address = email_address;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).cust_house = cust_house;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).cust_suffix = cust_suffix;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).street_name = street_name;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).type_name = type_name;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).locality_name = locality;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).postcode = postcode;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).loc_house_no = loc_house_no;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).loc_suffix = loc_suffix;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).loc_street = loc_street;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).loc_str_type = loc_str_type;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).loc_locality = loc_locality;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).ref_no = ref_no;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).desc_issue = desc_issue;
			((c__web_input_details)((PBArray)dw_receipt_list.web_input_det)[dw_receipt_list.web_input_det.Extend((int)row_ctr)]).how_received = new PBString("DOCMGMT");
		}
		else
		{
			// After a rollback, row_ctr stays 0. No entry is added and of_update_dw_docs is
			// skipped.
			PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		// AutoCommit is switched back on after both commit and rollback.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		// row_ctr is positive only after a committed insert. Only then does of_update_dw_docs
		// receive the new request number, the reference and the configured allocation query.
		if ((bool)(row_ctr > 0))
		{
			of_update_dw_docs(request_id, ref_no, allocate_query);
		}
		// Callers can tell success by whether the list gained an entry.
		return dw_receipt_list;
	}
}
