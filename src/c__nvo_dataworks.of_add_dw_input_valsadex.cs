public partial class c__nvo_dataworks : Sybase.PowerBuilder.PBNonVisualObject
{
	#region UserFunctions

	#region of_add_dw_input_valsadex
	/// <summary>
	/// Builds one request record from a scanned document and returns it, and also writes it to
	/// sr_web_input. The address comes from sr_new_address by property number, and the customer
	/// comes from sr_new_name or NUCNAME by name_ctr. Missing address and name entries are created
	/// through of_new_address and of_new_name. The row is inserted under a manual transaction. On
	/// commit, the record is copied into the returned list and of_update_dw_docs is called. On
	/// rollback, the returned list has no details.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("of_add_dw_input_valsadex", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__web_input_list of_add_dw_input_valsadex(Sybase.PowerBuilder.PBLong doc_id, Sybase.PowerBuilder.PBString doc_title, Sybase.PowerBuilder.PBDateTime doc_datetime, Sybase.PowerBuilder.PBLong property_no, Sybase.PowerBuilder.PBLong customer_no, Sybase.PowerBuilder.PBString asset_id, Sybase.PowerBuilder.PBString user_id)
	{
		#region Local Variables
		// Working copy of property_no. Only a value above zero triggers the address lookup.
		Sybase.PowerBuilder.PBLong l_property = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Holds the last sqlca.SQLCode seen. Each fetch loop and the final insert test it against
		// 0.
		Sybase.PowerBuilder.PBLong SQLCODE = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_cust = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Set only when the sr_new_name fetch returns a row. If it is still 0 after that lookup,
		// of_new_name is called to create the name.
		Sybase.PowerBuilder.PBLong l_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_num = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Receives address_id from the sr_new_address fetch or from the ist_rs_assno_addr
		// fallback. A value of 0 together with a non-empty address triggers of_new_address.
		Sybase.PowerBuilder.PBLong l_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_add_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Starts at 0 and becomes 1 only after a committed insert. It later decides whether
		// of_update_dw_docs runs.
		Sybase.PowerBuilder.PBLong l_row = Sybase.PowerBuilder.PBLong.DefaultValue;
		// The s_house_no..s_locality block is the customer-side address, written to the
		// house_no..locality_name columns. The s_loc_ block is the property address, written to
		// house_no1..loc_suburb.
		Sybase.PowerBuilder.PBString s_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_street = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_locality = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_loc_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_loc_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_loc_street = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_loc_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_loc_locality = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_data_source = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_house_full = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_asset_id = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_ref = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_location_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_given = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_cust_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_tel = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_mobile = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_fax = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_work = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_email = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_title_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_company = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_inits = Sybase.PowerBuilder.PBString.DefaultValue;
		// Query text read from the ini file at the start. It is used only as the third argument to
		// of_update_dw_docs.
		Sybase.PowerBuilder.PBString s_sql = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_add_ctr = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_prop_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBDateTime dt_date_rec = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime dt_today = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime dt_sy_date_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDate sy_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		Sybase.PowerBuilder.PBTime sy_time = Sybase.PowerBuilder.PBTime.DefaultValue;
		Sybase.PowerBuilder.PBBoolean ib_name = new Sybase.PowerBuilder.PBBoolean(false);
		Sybase.PowerBuilder.PBBoolean ib_address = new Sybase.PowerBuilder.PBBoolean(false);
		#region Local Object Instantiation
		// Structure filled with the customer details and handed to of_new_name when no sr_new_name
		// row is found.
		c__st_rs_chk_name ist_rs_chk_name = (c__st_rs_chk_name)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_chk_name));
		// Its fields are copied into the s_loc_ variables when no sr_new_address row matches the
		// property.
		c__st_rs_assno_addr ist_rs_assno_addr = (c__st_rs_assno_addr)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_assno_addr));
		// The object returned to the caller. Its web_input_det array gets an element only when the
		// insert commits.
		c__web_input_list iw_stor = (c__web_input_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_list));
		// Cursor handles, each created, opened and closed only inside its own lookup block. They
		// stay null when the matching number is not above zero.
		Sybase.PowerBuilder.DB.DBCursor pbdwnoprop = null;
		Sybase.PowerBuilder.DB.DBCursor pbdwnocust = null;
		#endregion
		#endregion

		#region Function Body
		// The document id as text. It is stored in ref_no, set on the returned detail, and passed
		// to of_update_dw_docs.
		s_ref = Sybase.PowerBuilder.PBSystemFunctions.String(doc_id);
		s_title = doc_title;
		dt_date_rec = doc_datetime;
		l_property = property_no;
		l_cust = customer_no;
		s_asset_id = asset_id;

		// The received timestamp is split into a date and a time. dt_today is rebuilt from the
		// date alone, so its time is midnight; it goes to inp_date in the table. dt_sy_date_time
		// rejoins date and time; it goes to inp_time and to the returned detail's inp_date.
		sy_date = Sybase.PowerBuilder.PBSystemFunctions.Date(dt_date_rec);
		dt_today = Sybase.PowerBuilder.PBSystemFunctions.DateTime(sy_date);
		sy_time = Sybase.PowerBuilder.PBSystemFunctions.Time(dt_date_rec);
		dt_sy_date_time = Sybase.PowerBuilder.PBSystemFunctions.DateTime(sy_date,sy_time);

		// Text form of the property number, as of_new_address expects it.
		s_prop_no = Sybase.PowerBuilder.PBSystemFunctions.String(l_property);
		// Read before any database work, so the value is ready for the of_update_dw_docs call at
		// the end.
		s_sql = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString("DocMgmt"), new Sybase.PowerBuilder.PBString("DataworksAllocateQuery"), new Sybase.PowerBuilder.PBString("Talvovex"));

		// These customer address parts are set empty here and are not filled again in this method.
		// They reach the insert as empty strings after trimming. s_postcode can still be
		// overwritten by the property fetch below.
		s_house_no = new Sybase.PowerBuilder.PBString("");
		s_suffix = new Sybase.PowerBuilder.PBString("");
		s_street = new Sybase.PowerBuilder.PBString("");
		s_type = new Sybase.PowerBuilder.PBString("");
		s_locality = new Sybase.PowerBuilder.PBString("");
		s_postcode = new Sybase.PowerBuilder.PBString("");

		//Match property
		if (l_property > new Sybase.PowerBuilder.PBInt(0))
		{
			// Cursor over sr_new_address restricted to the given property. l_property is bound
			// into the gap between the two SQL fragments.
			pbdwnoprop = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c10", new string[]{"   select address_id,house_number,house_no_suffix,street_name,type_name,locality_name,postcode,address_ctr    from sr_new_address    where property_no = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_property}, c__traveller.GetCurrentApplication().sqlca);
			// A second attempt to construct the same cursor if the first produced no object.
			if (pbdwnoprop == null)
			{
				pbdwnoprop = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c10", new string[]{"   select address_id,house_number,house_no_suffix,street_name,type_name,locality_name,postcode,address_ctr    from sr_new_address    where property_no = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_property}, c__traveller.GetCurrentApplication().sqlca);
			}
			// The cursor must be open before Fetch. It is closed again after the loop whether or
			// not a row was found.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbdwnoprop);
			// Reset before the loop so that only a fetched row can mark the address as found.
			ib_address = new Sybase.PowerBuilder.PBBoolean(false);
			// Seeding SQLCODE with 0 lets the loop body run at least once. The loop continues only
			// while SQLCODE is 0.
			SQLCODE = new Sybase.PowerBuilder.PBInt(0);
			while (!(SQLCODE != new Sybase.PowerBuilder.PBInt(0)))
			{
				// The current variable values go into an array. Fetch writes the eight selected
				// columns back into it, in the order of the select list.
				Sybase.PowerBuilder.IPBValue[] prop_values = new Sybase.PowerBuilder.IPBValue[]{l_id, s_loc_house_no, s_loc_suffix, s_loc_street, s_loc_type, s_loc_locality, s_postcode, s_add_ctr};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbdwnoprop, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, prop_values);
				// The fetched values are copied out of the array. The locals are not updated by
				// Fetch directly, so without these copies the row would be lost.
				l_id = (Sybase.PowerBuilder.PBLong)prop_values[0];
				s_loc_house_no = (Sybase.PowerBuilder.PBString)prop_values[1];
				s_loc_suffix = (Sybase.PowerBuilder.PBString)prop_values[2];
				s_loc_street = (Sybase.PowerBuilder.PBString)prop_values[3];
				s_loc_type = (Sybase.PowerBuilder.PBString)prop_values[4];
				s_loc_locality = (Sybase.PowerBuilder.PBString)prop_values[5];
				s_postcode = (Sybase.PowerBuilder.PBString)prop_values[6];
				s_add_ctr = (Sybase.PowerBuilder.PBString)prop_values[7];
				// Under PowerBuilder's convention, 0 means a row was returned, 100 means no more
				// rows, and a negative code means an error. Any non-zero value ends the loop with
				// ib_address still false.
				SQLCODE = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Only the first returned row is used: the block marks the address found and
				// breaks out.
				if (SQLCODE == new Sybase.PowerBuilder.PBInt(0))
				{
					ib_address = new Sybase.PowerBuilder.PBBoolean(true);
					// Nulls in suffix, street, type and locality become empty strings. This lets
					// the all-empty test below and the later Trim calls work on real text. House
					// number, postcode and address counter are not normalised.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_loc_suffix))
					{
						s_loc_suffix = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_loc_street))
					{
						s_loc_street = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_loc_type))
					{
						s_loc_type = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_loc_locality))
					{
						s_loc_locality = new Sybase.PowerBuilder.PBString("");
					}
					break;
				}
			}
			// Closed on every path out of the loop: a matched row, no rows, or an error.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbdwnoprop);

			// Fallback when the property has no sr_new_address row. The address comes from
			// ist_rs_assno_addr.
			if (ib_address == new Sybase.PowerBuilder.PBBoolean(false))
			{
				l_id = ist_rs_assno_addr.s_address_id;
				s_loc_house_no = ist_rs_assno_addr.s_house_no;
				// The structure's s_house_full field fills the suffix slot here, not a separate
				// suffix field.
				s_loc_suffix = ist_rs_assno_addr.s_house_full;
				// Street name, type and locality are first passed through the f_rs_get_str_
				// helpers, whose results replace the raw structure values.
				s_loc_street = c__f_rs_get_str_name.f_rs_get_str_name(ist_rs_assno_addr.s_street);
				s_loc_type = c__f_rs_get_str_type.f_rs_get_str_type(ist_rs_assno_addr.s_type);
				s_loc_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(ist_rs_assno_addr.s_locality);
			}
		}

		// Creates an address only when at least one of the five property address parts is
		// non-empty and no address id is known yet. For example, house number "12" with everything
		// else empty and l_id 0 calls of_new_address. If all five parts are empty, the call is
		// skipped whatever l_id is.
		if (!(s_loc_house_no == new Sybase.PowerBuilder.PBString("") & s_loc_suffix == new Sybase.PowerBuilder.PBString("") & s_loc_street == new Sybase.PowerBuilder.PBString("") & s_loc_type == new Sybase.PowerBuilder.PBString("") & s_loc_locality == new Sybase.PowerBuilder.PBString("")) & l_id == new Sybase.PowerBuilder.PBInt(0))
		{
			// The address counter was fetched as text and is converted to a number for
			// of_new_address.
			l_add_ctr = Sybase.PowerBuilder.PBSystemFunctions.Long(s_add_ctr);
			// Arguments are house number, the local s_house_full, street, type, locality, property
			// number text, counter and user. The returned id replaces l_id.
			l_id = this.of_new_address(s_loc_house_no, s_house_full, s_loc_street, s_loc_type, s_loc_locality, s_prop_no, l_add_ctr, user_id);
		}

		// Customer fields are cleared so that when customer_no is not above zero, the insert
		// writes empty strings. s_cust_title and s_inits are not reset here and keep their initial
		// values.
		s_surname = new Sybase.PowerBuilder.PBString("");
		s_given = new Sybase.PowerBuilder.PBString("");
		s_tel = new Sybase.PowerBuilder.PBString("");
		s_work = new Sybase.PowerBuilder.PBString("");
		s_mobile = new Sybase.PowerBuilder.PBString("");
		s_company = new Sybase.PowerBuilder.PBString("");
		s_fax = new Sybase.PowerBuilder.PBString("");
		s_email = new Sybase.PowerBuilder.PBString("");
		s_title_desc = new Sybase.PowerBuilder.PBString("");

		//Match codes
		if (l_cust > new Sybase.PowerBuilder.PBInt(0))
		{
			// Cursor over sr_new_name keyed by name_ctr, with the customer number bound in.
			pbdwnocust = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c11", new string[]{"   select name_id,surname,given_names,pref_title,initials,telephone,mobile_no,fax_no,work_phone,email_address,company_name    from sr_new_name    where name_ctr = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_cust}, c__traveller.GetCurrentApplication().sqlca);
			if (pbdwnocust == null)
			{
				pbdwnocust = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c11", new string[]{"   select name_id,surname,given_names,pref_title,initials,telephone,mobile_no,fax_no,work_phone,email_address,company_name    from sr_new_name    where name_ctr = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_cust}, c__traveller.GetCurrentApplication().sqlca);
			}
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbdwnocust);
			ib_name = new Sybase.PowerBuilder.PBBoolean(false);
			// Same run-until-first-row pattern as the address loop: seed with 0, fetch, and break
			// on the first row.
			SQLCODE = new Sybase.PowerBuilder.PBInt(0);
			while (!(SQLCODE != new Sybase.PowerBuilder.PBInt(0)))
			{
				// Fetch fills these eleven slots in select-list order. The values are copied back
				// to the locals immediately afterwards.
				Sybase.PowerBuilder.IPBValue[] cust_values = new Sybase.PowerBuilder.IPBValue[]{l_name_id, s_surname, s_given, s_cust_title, s_inits, s_tel, s_mobile, s_fax, s_work, s_email, s_company};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbdwnocust, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, cust_values);
				l_name_id = (Sybase.PowerBuilder.PBLong)cust_values[0];
				s_surname = (Sybase.PowerBuilder.PBString)cust_values[1];
				s_given = (Sybase.PowerBuilder.PBString)cust_values[2];
				s_cust_title = (Sybase.PowerBuilder.PBString)cust_values[3];
				s_inits = (Sybase.PowerBuilder.PBString)cust_values[4];
				s_tel = (Sybase.PowerBuilder.PBString)cust_values[5];
				s_mobile = (Sybase.PowerBuilder.PBString)cust_values[6];
				s_fax = (Sybase.PowerBuilder.PBString)cust_values[7];
				s_work = (Sybase.PowerBuilder.PBString)cust_values[8];
				s_email = (Sybase.PowerBuilder.PBString)cust_values[9];
				s_company = (Sybase.PowerBuilder.PBString)cust_values[10];
				// A non-zero code here, whether no row or an error, leaves ib_name false. That
				// sends control to the NUCNAME lookup below.
				SQLCODE = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (SQLCODE == new Sybase.PowerBuilder.PBInt(0))
				{
					ib_name = new Sybase.PowerBuilder.PBBoolean(true);
					// Only given names, surname, title and telephone are turned from null into
					// empty. The other contact fields pass through as fetched.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_given))
					{
						s_given = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_surname))
					{
						s_surname = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_cust_title))
					{
						s_cust_title = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_tel))
					{
						s_tel = new Sybase.PowerBuilder.PBString("");
					}
					break;
				}
			}
			// Closed before the fallback select so the cursor never stays open.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, pbdwnocust);
			// Fallback when sr_new_name has no row for this customer. A single-row select from
			// NUCNAME runs on proptransobj, not on sqlca.
			if (ib_name == new Sybase.PowerBuilder.PBBoolean(false))
			{
				// Output slots in select order. NAME fills the surname and NAME_TYPE_DESC fills
				// the company slot.
				Sybase.PowerBuilder.IPBValue[] nuc_values = new Sybase.PowerBuilder.IPBValue[]{s_surname, s_given, s_title_desc, s_tel, s_work, s_mobile, s_fax, s_company, s_email};
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select NAME,GIVEN_NAMES,TITLE_DESC,HOME_PHONE,WORK_PHONE,MOBILE_PHONE,FAX_PHONE,NAME_TYPE_DESC,EMAIL_ADDRESS     from NUCNAME    WHERE name_ctr = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_cust}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{l_cust}, nuc_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, proptransobj);
				s_surname = (Sybase.PowerBuilder.PBString)nuc_values[0];
				s_given = (Sybase.PowerBuilder.PBString)nuc_values[1];
				s_title_desc = (Sybase.PowerBuilder.PBString)nuc_values[2];
				// The NUCNAME title becomes the title written to pref_title in the insert.
				s_cust_title = s_title_desc;
				s_tel = (Sybase.PowerBuilder.PBString)nuc_values[3];
				s_work = (Sybase.PowerBuilder.PBString)nuc_values[4];
				s_mobile = (Sybase.PowerBuilder.PBString)nuc_values[5];
				s_fax = (Sybase.PowerBuilder.PBString)nuc_values[6];
				s_company = (Sybase.PowerBuilder.PBString)nuc_values[7];
				s_email = (Sybase.PowerBuilder.PBString)nuc_values[8];
				// The company rule applies only when the NUCNAME select actually returned a row.
				if (proptransobj.SQLCode == new Sybase.PowerBuilder.PBInt(0))
				{
					//if name is a company set as company name instead of customer name
					if (Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Upper(s_company)) == new Sybase.PowerBuilder.PBString("BUS") | Sybase.PowerBuilder.PBSystemFunctions.Trim(Sybase.PowerBuilder.PBSystemFunctions.Upper(s_company)) == new Sybase.PowerBuilder.PBString("CMP"))
					{
						// For a business-type name, the NAME value moves into company and surname
						// is cleared. For example, a type of "bus " becomes "BUS" after Upper and
						// Trim and matches. After the move, company holds the name and surname is
						// empty.
						s_company = s_surname;
						s_surname = new Sybase.PowerBuilder.PBString("");
					}
				}
			}
			// The structure is filled whichever source supplied the details. Its title is
			// s_title_desc, which stays empty when the name came from sr_new_name.
			ist_rs_chk_name.s_name_ctr = l_cust;
			ist_rs_chk_name.s_surname = s_surname;
			ist_rs_chk_name.s_given = s_given;
			ist_rs_chk_name.s_inits = s_inits;
			ist_rs_chk_name.s_title = s_title_desc;
			ist_rs_chk_name.s_phone = s_tel;
			ist_rs_chk_name.s_work = s_work;
			ist_rs_chk_name.s_mobile = s_mobile;
			ist_rs_chk_name.s_fax = s_fax;
			ist_rs_chk_name.s_email = s_email;
			ist_rs_chk_name.s_company = s_company;

			// l_name_id is non-zero only after a successful sr_new_name fetch. Otherwise a new
			// name is created from the structure under the given user.
			if (l_name_id == new Sybase.PowerBuilder.PBInt(0))
			{
				l_name_id = this.of_new_name(ist_rs_chk_name, user_id);
			}
		}

		//Get a new request ref no
		l_num = c__f_rs_set_next_no.f_rs_set_next_no();
		// Constant written to the data_source column of every row this method inserts.
		s_data_source = new Sybase.PowerBuilder.PBString("E");
		// All address parts are trimmed just before the insert so that stored values carry no
		// surrounding spaces.
		s_house_no = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_house_no);
		s_suffix = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_suffix);
		s_street = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_street);
		s_type = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_type);
		s_locality = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_locality);
		s_loc_house_no = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_loc_house_no);
		s_loc_suffix = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_loc_suffix);
		s_loc_street = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_loc_street);
		s_loc_type = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_loc_type);
		s_loc_locality = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_loc_locality);

		// Auto-commit is turned off so the insert can be committed or rolled back explicitly
		// below. It is turned back on after either outcome.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
		// There are 28 bound values between 29 fragments. The last column, received_code, takes
		// the literal 'DOCMGMT' and has no bound value.
		string[] insert_sql = new string[]{"insert INTO sr_web_input    (request_id,   inp_date,   inp_time,   given_names,   surname,   pref_title,   telephone,   work_phone,   mobile_no,   e_mail,   house_no,   house_no_suffix,   street_name,   type_name,   locality_name,   postcode,   location_ind,   house_no1,   house_no_suffix1,   loc_name,   loc_type,   loc_suburb,   loc_no_desc,   ref_no,   desc_issue,   data_source,   initals,   company,   received_code)   VALUES (",
			",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
			",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
			",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ",
			",   'DOCMGMT')"};
		// The order must match the column list one to one. For example, s_asset_id lands in
		// loc_no_desc, s_ref in ref_no, s_title in desc_issue, and s_inits in initals.
		Sybase.PowerBuilder.IPBValue[] insert_values = new Sybase.PowerBuilder.IPBValue[]{l_num, dt_today, dt_sy_date_time, s_given, s_surname, s_cust_title, s_tel, s_work, s_mobile, s_email, s_house_no, s_suffix, s_street, s_type, s_locality, s_postcode, s_location_ind, s_loc_house_no, s_loc_suffix, s_loc_street, s_loc_type, s_loc_locality, s_asset_id, s_ref, s_title, s_data_source, s_inits, s_company};
		Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(insert_sql, insert_values), insert_values, c__traveller.GetCurrentApplication().sqlca);
		// Read immediately after the insert. Only 0 leads to commit; any other value rolls back.
		SQLCODE = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if (SQLCODE == new Sybase.PowerBuilder.PBInt(0))
		{
			Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// l_row becomes 1, so the following assignments all address element 1 of
			// web_input_det. They copy the inserted values into it, with how_received set to the
			// same marker as received_code.
			l_row++;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).request_id = l_num;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).inp_date = dt_sy_date_time;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).given_names = s_given;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).surname = s_surname;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).given_names = s_given;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).pref_title = s_cust_title;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).company = s_company;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).telephone = s_tel;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).work_phone = s_work;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).mobile_no = s_mobile;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).email_address = s_email;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).cust_house = s_house_no;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).cust_suffix = s_suffix;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).street_name = s_street;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).type_name = s_type;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).locality_name = s_locality;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).postcode = s_postcode;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).loc_house_no = s_loc_house_no;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).loc_suffix = s_loc_suffix;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).loc_street = s_loc_street;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).loc_str_type = s_loc_type;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).loc_locality = s_loc_locality;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).ref_no = s_ref;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).desc_issue = s_title;
			((c__web_input_details)((Sybase.PowerBuilder.PBArray)iw_stor.web_input_det)[iw_stor.web_input_det.Extend((int)l_row)]).how_received = new Sybase.PowerBuilder.PBString("DOCMGMT");
		}
		else
		{
			// On failure nothing is added to iw_stor and l_row stays 0. The caller then receives
			// an object with no detail, and of_update_dw_docs is skipped.
			Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}

		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(true);
		// Runs only after a committed insert. It passes the new request number, the document
		// reference and the query read from the ini file.
		if (l_row > new Sybase.PowerBuilder.PBInt(0))
		{
			this.of_update_dw_docs(l_num, s_ref, s_sql);
		}
		// Returned on both outcomes. Callers can tell success from failure only by whether
		// web_input_det holds an element.
		return iw_stor;
		#endregion
	}
	#endregion

	#endregion
}
