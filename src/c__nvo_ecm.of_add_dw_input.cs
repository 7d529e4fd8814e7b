/*
 * Builds one document-management request from a document's identifiers, writes it as a row of
 * sr_web_input, and returns a list holding that request when the insert commits. The single method
 * first resolves a location address for the property. It then resolves the customer's name,
 * contact numbers and mailing address, and finally a facility indicator for the asset. Each lookup
 * tries a local sr_new_* table first, and some fall back to or add the lpa* and cna* tables
 * reached through proptransobj. Along the way it may call of_new_address and of_new_name to record
 * what it found. All sections share the method's local strings, so their order decides which
 * values reach the insert, and a committed insert is followed by a call to of_update_dw_docs with
 * the new request id.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


	public partial class c__nvo_ecm : PBNonVisualObject
	{

		/// <summary>
		/// Takes the document id, title and timestamp, the property number, customer number, asset
		/// id and user id. A property or customer number of zero or less skips that section, and an
		/// empty asset id skips the facility lookup. Returns a c__web_input_list whose
		/// web_input_det gets one entry after a committed insert and is left as created when the
		/// insert fails.
		/// </summary>
		[PBFunction("of_add_dw_input", PBModifier.Public, PBFunctionType.Function)]
		public virtual c__web_input_list of_add_dw_input(PBLong doc_id, PBString doc_title, PBDateTime doc_datetime, PBLong property_no, PBLong customer_no, PBString asset_id, PBString user_id)
		{
			// Every lookup writes into these locals, and later sections reuse several of them
			// (ls_post, ls_source, ll_addr_ctr, ll_ret, ll_address). A value set in one section
			// can therefore be overwritten by the next before the insert reads it.
			PBLong ll_prop = PBLong.DefaultValue;
			PBLong ll_house_no = PBLong.DefaultValue;
			PBLong ll_unit = PBLong.DefaultValue;
			PBLong ll_ret = PBLong.DefaultValue;
			PBLong ll_ctr = PBLong.DefaultValue;
			PBLong ll_loc = PBLong.DefaultValue;
			PBLong ll_name_id = PBLong.DefaultValue;
			PBLong ll_request_id = PBLong.DefaultValue;
			PBLong ll_address = PBLong.DefaultValue;
			PBLong ll_addr_ctr = PBLong.DefaultValue;
			PBLong ll_rowcount = PBLong.DefaultValue;
			PBLong ll_count = PBLong.DefaultValue;
			PBString ls_house = PBString.DefaultValue;
			PBString ls_suffix = PBString.DefaultValue;
			PBString ls_street = PBString.DefaultValue;
			PBString ls_str_type = PBString.DefaultValue;
			PBString ls_locality = PBString.DefaultValue;
			PBString ls_post = PBString.DefaultValue;
			PBString ls_loc_house = PBString.DefaultValue;
			PBString ls_loc_suffix = PBString.DefaultValue;
			PBString ls_loc_street = PBString.DefaultValue;
			PBString ls_loc_str_type = PBString.DefaultValue;
			PBString ls_loc_suburb = PBString.DefaultValue;
			PBString ls_source = PBString.DefaultValue;
			PBString ls_house_sfx = PBString.DefaultValue;
			PBString ls_loc_no = PBString.DefaultValue;
			PBString ls_about = PBString.DefaultValue;
			PBString ls_doc_id = PBString.DefaultValue;
			PBString ls_ref_no = PBString.DefaultValue;
			PBString ls_location_ind = PBString.DefaultValue;
			PBString ls_surname = PBString.DefaultValue;
			PBString ls_given = PBString.DefaultValue;
			PBString ls_title = PBString.DefaultValue;
			PBString ls_phone = PBString.DefaultValue;
			PBString ls_mob = PBString.DefaultValue;
			PBString ls_fax = PBString.DefaultValue;
			PBString ls_work = PBString.DefaultValue;
			PBString ls_email = PBString.DefaultValue;
			PBString ls_givenname = PBString.DefaultValue;
			PBString ls_pers_title = PBString.DefaultValue;
			PBString ls_qualifier = PBString.DefaultValue;
			PBString ls_com_value = PBString.DefaultValue;
			PBString ls_company = PBString.DefaultValue;
			PBString ls_inits = PBString.DefaultValue;
			PBString ls_addr_ctr = PBString.DefaultValue;
			PBString ls_prop_no = PBString.DefaultValue;
			PBString ls_provider = PBString.DefaultValue;
			PBString ls_unit_no = PBString.DefaultValue;
			PBString ls_ch_street = PBString.DefaultValue;
			PBString ls_ch_str_type = PBString.DefaultValue;
			PBString ls_ch_suburb = PBString.DefaultValue;
			PBString ls_ch_postcode = PBString.DefaultValue;
			PBString ls_com_descr = PBString.DefaultValue;
			PBDateTime ldttm_now = PBDateTime.DefaultValue;
			PBDateTime ldttm_time = PBDateTime.DefaultValue;
			PBDateTime ldttm_doc = PBDateTime.DefaultValue;
			PBDate ldt_date = PBDate.DefaultValue;
			PBTime ltm_time = PBTime.DefaultValue;
			PBBoolean lb_prop = PBBoolean.DefaultValue;
			PBBoolean lb_name = PBBoolean.DefaultValue;
			PBBoolean lb_comm = PBBoolean.DefaultValue;
			// Name structure filled and passed to of_new_name only when ll_name_id is still 0
			// after the name lookups.
			c__st_rs_chk_name lst_names = (c__st_rs_chk_name)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_chk_name)));
			// Result object; it gets an entry only if the insert below commits.
			c__web_input_list l_web_input_list = (c__web_input_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_list)));
			DBCursor dbc_prop = null;
			DBCursor dbc_name = null;
			DBCursor dbc_comp = null;
			DBCursor dbc_comp2 = null;
			IPBValue[] lv_values;
			IPBValue[] lv_params;
			// The numeric document id is sent as text, both to sr_web_input as ref_no and to
			// of_update_dw_docs; the title is sent as req_instr.
			ls_doc_id = PBSystemFunctions.String((PBAny)(doc_id));
			ls_ref_no = doc_title;
			ldttm_doc = doc_datetime;
			ll_prop = property_no;
			ll_ctr = customer_no;
			ls_about = asset_id;
			// The document timestamp is split into a date-only value and a date-plus-time value.
			// For a document stamped mid-afternoon, ldttm_now holds that day at midnight and
			// ldttm_time holds that day at the afternoon time; these become inp_date and inp_time.
			ldt_date = PBSystemFunctions.Date((PBAny)(ldttm_doc));
			ldttm_now = PBSystemFunctions.DateTime((PBAny)(ldt_date));
			ltm_time = PBSystemFunctions.Time((PBAny)(ldttm_doc));
			ldttm_time = PBSystemFunctions.DateTime(ldt_date, ltm_time);
			ls_prop_no = PBSystemFunctions.String((PBAny)(ll_prop));
			// Reads a DocMgmt setting that is used only as the last argument to of_update_dw_docs
			// at the end of the method.
			ls_com_descr = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString(@"DocMgmt"), new PBString(@"DataworksAllocateQuery"), new PBString(@"Talvovex"));
			// Get Location details
			ls_house = new PBString(@"");
			ls_suffix = new PBString(@"");
			ls_street = new PBString(@"");
			ls_str_type = new PBString(@"");
			ls_locality = new PBString(@"");
			ls_post = new PBString(@"");
			// The location lookup runs only for a positive property number; otherwise the ls_loc_*
			// values keep their initial values, and the all-empty check below decides whether
			// anything is recorded.
			if ((bool)(ll_prop > (PBLong)new PBInt(0)))
			{
				// Cursor over sr_new_address on the default transaction, with the property number
				// bound between the two SQL fragments.
				dbc_prop = new DBCursor(@"__DBVARPrefix_c10", new string[]{@"   select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,address_ctr    from sr_new_address    where property_no = ", @" "}, new IPBValue[]{ll_prop}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_prop);
				lb_prop = new PBBoolean(false);
				ll_ret = (PBLong)new PBInt(0);
				// Reads at most one row. The loop continues only while SQLCode is 0, and the first
				// successful fetch breaks out. A fetch that finds no row or fails sets a nonzero
				// SQLCode, which ends the loop with lb_prop still false.
				while ((bool)(ll_ret == (PBLong)new PBInt(0)))
				{
					// PBSQL.Fetch writes the columns into this array in the listed order, so each
					// value has to be copied back into its local after the call.
					lv_values = new IPBValue[]{ls_loc_house, ls_loc_suffix, ls_loc_street, ls_loc_str_type, ls_loc_suburb, ls_post, ls_addr_ctr};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_prop, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_values);
					ls_loc_house = (PBString)lv_values[0];
					ls_loc_suffix = (PBString)lv_values[1];
					ls_loc_street = (PBString)lv_values[2];
					ls_loc_str_type = (PBString)lv_values[3];
					ls_loc_suburb = (PBString)lv_values[4];
					ls_post = (PBString)lv_values[5];
					ls_addr_ctr = (PBString)lv_values[6];
					ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if ((bool)(ll_ret == (PBLong)new PBInt(0)))
					{
						lb_prop = new PBBoolean(true);
						// Null text columns become empty strings so that the all-empty test before
						// of_new_address compares real strings; the house number, postcode and
						// address counter are kept as fetched.
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_suffix))
						{
							ls_loc_suffix = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_street))
						{
							ls_loc_street = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_str_type))
						{
							ls_loc_str_type = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_suburb))
						{
							ls_loc_suburb = new PBString("");
						}
						break ;
					}
				}
				PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_prop);
				// When sr_new_address had no row for the property, the address is looked up in the
				// lpa* tables through proptransobj, limited to properties with status C or P.
				if ((bool)(lb_prop == new PBBoolean(false)))
				{
					lv_values = new IPBValue[]{ll_house_no, ls_house_sfx, ll_unit, ls_loc_street, ls_loc_suburb, ls_post, ll_addr_ctr};
					// Singleton select whose house number, unit and address key come back as
					// numbers and are turned into text below; the street type is not part of this
					// query.
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select a.strhousnum,a.strhoussfx,a.strunitnum,s.streetname,l.suburbname,pc.descr,a.TPKLPAADDR     from lpaaddr a    inner join lpastrt s on s.TPKLPASTRT = a.TFKLPASTRT    inner join lpasubr l on l.TPKLPASUBR = a.TFKLPASUBR    inner join lpaadpr pa on pa.TFKLPAADDR = a.TPKLPAADDR    LEFT OUTER JOIN lpasbpc sbp ON l.tpklpasubr = sbp.tfklpasubr    LEFT OUTER JOIN CNACOMP PC ON SBP.TFKCNACOMP = PC.TPKCNACOMP    inner join lpaprop p on p.TPKLPAPROP = pa.TFKLPAPROP and p.STATUS in ('C','P')   WHERE p.TPKLPAPROP = ", @" "}, new IPBValue[]{ll_prop}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_prop}, lv_values, new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, proptransobj);
					ll_house_no = (PBLong)lv_values[0];
					ls_house_sfx = (PBString)lv_values[1];
					ll_unit = (PBLong)lv_values[2];
					ls_loc_street = (PBString)lv_values[3];
					ls_loc_suburb = (PBString)lv_values[4];
					ls_post = (PBString)lv_values[5];
					ll_addr_ctr = (PBLong)lv_values[6];
					// Only a successful select rebuilds the location fields; on failure the
					// ls_loc_* values stay as they were before this branch.
					if ((bool)(proptransobj.SQLCode == (PBLong)new PBInt(0)))
					{
						ls_addr_ctr = PBSystemFunctions.String((PBAny)(ll_addr_ctr));
						ls_source = ls_loc_street;
						ls_loc_street = PBSystemFunctions.WordCap(ls_source);
						// The street type comes from the instance field istr_part2 rather than
						// from the query. It is normalised by f_rs_get_str_type on its upper-cased
						// form and then word-capitalised.
						ls_loc_str_type = istr_part2;
						ls_loc_str_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_loc_str_type));
						ls_loc_str_type = PBSystemFunctions.WordCap(ls_loc_str_type);
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_house_sfx))
						{
							ls_house_sfx = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ll_unit))
						{
							ll_unit = (PBLong)new PBInt(0);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_loc_suburb))
						{
							ls_loc_suburb = new PBString("");
						}
						else
						{
							ls_loc_suburb = PBSystemFunctions.Trim(ls_loc_suburb);
						}
						ls_loc_suburb = PBSystemFunctions.WordCap(ls_loc_suburb);
						// ls_loc_house keeps the bare house number, while ls_loc_suffix gets the
						// full display number. House 12 with suffix A and unit 3 gives ls_loc_no
						// 12A and ls_loc_suffix 3/12A. With unit 0 or a null unit it is just 12A,
						// and with no suffix just 12.
						ls_loc_house = PBSystemFunctions.String((PBAny)(ll_house_no));
						if ((bool)(ls_house_sfx != new PBString("")))
						{
							ls_loc_no = ls_loc_house + ls_house_sfx;
						}
						else
						{
							ls_loc_no = ls_loc_house;
						}
						if ((bool)(ll_unit > (PBLong)new PBInt(0)))
						{
							ls_loc_suffix = PBSystemFunctions.String((PBAny)(ll_unit)) + new PBString("/") + ls_loc_no;
						}
						else
						{
							ls_loc_suffix = ls_loc_no;
						}
					}
				}
			}
			// of_new_address is called unless all five location strings equal the empty string,
			// whichever of the two lookups supplied them.
			if ((bool)!(ls_loc_house == new PBString("") & ls_loc_suffix == new PBString("") & ls_loc_street == new PBString("") & ls_loc_str_type == new PBString("") & ls_loc_suburb == new PBString("")))
			{
				// ls_addr_ctr holds the counter as text from either source: the sr_new_address
				// column or the converted TPKLPAADDR key. It is turned back into a number for
				// of_new_address.
				ll_addr_ctr = PBSystemFunctions.Long((PBAny)(ls_addr_ctr));
				ll_address = of_new_address(ls_loc_house, ls_house_sfx, ls_loc_street, ls_loc_str_type, ls_loc_suburb, ls_prop_no, ll_addr_ctr, user_id);
			}
			// Get Name details
			ls_surname = new PBString("");
			// Contact fields start empty, so a customer with no rows in any source still sends
			// empty strings rather than leftovers into the insert.
			ls_given = new PBString("");
			ls_phone = new PBString("");
			ls_work = new PBString("");
			ls_mob = new PBString("");
			ls_company = new PBString("");
			ls_fax = new PBString("");
			ls_email = new PBString("");
			ls_pers_title = new PBString("");
			// The name lookup runs only for a positive customer number; ls_provider, sent as
			// provider_no, is also set only inside this branch.
			if ((bool)(ll_ctr > (PBLong)new PBInt(0)))
			{
				// Cursor over sr_new_name by name_ctr on the default transaction, read with the
				// same one-row loop as the property cursor.
				dbc_name = new DBCursor(@"__DBVARPrefix_c11", new string[]{@"   select name_id,surname,given_names,pref_title,initials,telephone,mobile_no,fax_no,work_phone,email_address,company_name    from sr_new_name    where name_ctr = ", @" "}, new IPBValue[]{ll_ctr}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_name);
				lb_name = new PBBoolean(false);
				ls_provider = PBSystemFunctions.String((PBAny)(ll_ctr));
				ll_ret = (PBLong)new PBInt(0);
				while ((bool)(ll_ret == (PBLong)new PBInt(0)))
				{
					lv_values = new IPBValue[]{ll_name_id, ls_surname, ls_given, ls_title, ls_inits, ls_phone, ls_mob, ls_fax, ls_work, ls_email, ls_company};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_name, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_values);
					ll_name_id = (PBLong)lv_values[0];
					ls_surname = (PBString)lv_values[1];
					ls_given = (PBString)lv_values[2];
					ls_title = (PBString)lv_values[3];
					ls_inits = (PBString)lv_values[4];
					ls_phone = (PBString)lv_values[5];
					ls_mob = (PBString)lv_values[6];
					ls_fax = (PBString)lv_values[7];
					ls_work = (PBString)lv_values[8];
					ls_email = (PBString)lv_values[9];
					ls_company = (PBString)lv_values[10];
					ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					if ((bool)(ll_ret == (PBLong)new PBInt(0)))
					{
						lb_name = new PBBoolean(true);
						// Only title, given names, surname and phone are made non-null here; the
						// other fetched contact values pass on as fetched.
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_title))
						{
							ls_title = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given))
						{
							ls_given = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
						{
							ls_surname = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_phone))
						{
							ls_phone = new PBString("");
						}
						break ;
					}
				}
				PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_name);
				// With no sr_new_name row, person and communication details are gathered from the
				// cna* tables through proptransobj, using the customer number as the identity key.
				if ((bool)(lb_name == new PBBoolean(false)))
				{
					// Get Communication details
					dbc_comp = new DBCursor(@"__DBVARPrefix_c12", new string[]{@"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", @"    order by p.surname asc,p.givenname asc,Q.TPKCNAIDTY asc,B.TPKCNAPCOM desc    "}, new IPBValue[]{ll_ctr}, proptransobj);
					// Unlike the name cursor, this loop has no break. It reads every row until
					// SQLCode turns nonzero, so surname, given name, title, company and initials
					// end up holding the last row's values.
					PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_comp);
					ll_ret = (PBLong)new PBInt(0);
					lb_comm = new PBBoolean(false);
					while ((bool)(ll_ret == (PBLong)new PBInt(0)))
					{
						lv_values = new IPBValue[]{ls_surname, ls_givenname, ls_pers_title, ls_qualifier, ls_com_value, ls_company, ls_inits};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_comp, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_values);
						ls_surname = (PBString)lv_values[0];
						ls_givenname = (PBString)lv_values[1];
						ls_pers_title = (PBString)lv_values[2];
						ls_qualifier = (PBString)lv_values[3];
						ls_com_value = (PBString)lv_values[4];
						ls_company = (PBString)lv_values[5];
						ls_inits = (PBString)lv_values[6];
						// This cursor runs on proptransobj, so its status is read from that
						// transaction rather than from sqlca.
						ll_ret = proptransobj.SQLCode;
						if ((bool)(ll_ret == (PBLong)new PBInt(0)))
						{
							lb_comm = new PBBoolean(true);
							// Rows with a null or empty CommType carry no number. The others are
							// sorted by substring: a type containing Home goes to ls_phone;
							// otherwise Business goes to ls_work; then Fax, Mobile and E-mail go
							// to their fields, checked in that order. A type matching none is
							// ignored, and a later row of the same type overwrites an earlier one.
							if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_qualifier) | ls_qualifier == new PBString("")))
							{
								if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("Home")) != (PBLong)new PBInt(0)))
								{
									ls_phone = ls_com_value;
								}
								else
								{
									if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("Business")) != (PBLong)new PBInt(0)))
									{
										ls_work = ls_com_value;
									}
									else
									{
										if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("Fax")) != (PBLong)new PBInt(0)))
										{
											ls_fax = ls_com_value;
										}
										else
										{
											if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("Mobile")) != (PBLong)new PBInt(0)))
											{
												ls_mob = ls_com_value;
											}
											else
											{
												if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("E-mail")) != (PBLong)new PBInt(0)))
												{
													ls_email = ls_com_value;
												}
											}
										}
									}
								}
							}
						}
					}
					PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_comp);
					// The second pass runs only when the first cursor returned at least one row
					// and the company value left by the last row is not empty.
					if ((bool)(lb_comm == new PBBoolean(true)))
					{
						if ((bool)(ls_company != new PBString("")))
						{
							// Same query shape as the first pass but joined to cnaccom instead of
							// cnapcom, so any type it returns overwrites the value from the first
							// pass.
							dbc_comp2 = new DBCursor(@"__DBVARPrefix_c13", new string[]{@"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", @"    order by p.surname asc,p.givenname asc,Q.TPKCNAIDTY asc,B.TPKCNACCOM desc    "}, new IPBValue[]{ll_ctr}, proptransobj);
							PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_comp2);
							ll_ret = (PBLong)new PBInt(0);
							// lb_comm is reset here, but the tidy-up block below was already
							// selected by the earlier test and runs whatever this second pass
							// finds.
							lb_comm = new PBBoolean(false);
							while ((bool)(ll_ret == (PBLong)new PBInt(0)))
							{
								lv_values = new IPBValue[]{ls_surname, ls_givenname, ls_pers_title, ls_qualifier, ls_com_value, ls_company, ls_inits};
								PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_comp2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_values);
								ls_surname = (PBString)lv_values[0];
								ls_givenname = (PBString)lv_values[1];
								ls_pers_title = (PBString)lv_values[2];
								ls_qualifier = (PBString)lv_values[3];
								ls_com_value = (PBString)lv_values[4];
								ls_company = (PBString)lv_values[5];
								ls_inits = (PBString)lv_values[6];
								ll_ret = proptransobj.SQLCode;
								if ((bool)(ll_ret == (PBLong)new PBInt(0)))
								{
									lb_comm = new PBBoolean(true);
									if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_qualifier) | ls_qualifier == new PBString("")))
									{
										if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("Home")) != (PBLong)new PBInt(0)))
										{
											ls_phone = ls_com_value;
										}
										else
										{
											if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("Business")) != (PBLong)new PBInt(0)))
											{
												ls_work = ls_com_value;
											}
											else
											{
												if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("Fax")) != (PBLong)new PBInt(0)))
												{
													ls_fax = ls_com_value;
												}
												else
												{
													if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("Mobile")) != (PBLong)new PBInt(0)))
													{
														ls_mob = ls_com_value;
													}
													else
													{
														if ((bool)(PBSystemFunctions.Pos(ls_qualifier, new PBString("E-mail")) != (PBLong)new PBInt(0)))
														{
															ls_email = ls_com_value;
														}
													}
												}
											}
										}
									}
								}
							}
							PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_comp2);
						}
						// Trim all
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
						{
							// Each gathered field is set to empty when null and trimmed otherwise.
							// The trimmed given name is stored in ls_given, which is the variable
							// that of_new_name and the insert read.
							ls_surname = new PBString("");
						}
						else
						{
							ls_surname = PBSystemFunctions.Trim(ls_surname);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_givenname))
						{
							ls_givenname = new PBString("");
						}
						else
						{
							ls_given = PBSystemFunctions.Trim(ls_givenname);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_inits))
						{
							ls_inits = new PBString("");
						}
						else
						{
							ls_inits = PBSystemFunctions.Trim(ls_inits);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_phone))
						{
							ls_phone = new PBString("");
						}
						else
						{
							ls_phone = PBSystemFunctions.Trim(ls_phone);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_work))
						{
							ls_work = new PBString("");
						}
						else
						{
							ls_work = PBSystemFunctions.Trim(ls_work);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_mob))
						{
							ls_mob = new PBString("");
						}
						else
						{
							ls_mob = PBSystemFunctions.Trim(ls_mob);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_company))
						{
							ls_company = new PBString("");
						}
						else
						{
							ls_company = PBSystemFunctions.Trim(ls_company);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_fax))
						{
							ls_fax = new PBString("");
						}
						else
						{
							ls_fax = PBSystemFunctions.Trim(ls_fax);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_email))
						{
							ls_email = new PBString("");
						}
						else
						{
							ls_email = PBSystemFunctions.Trim(ls_email);
						}
						if ((bool)PBSystemFunctions.IsNull((PBAny)ls_pers_title))
						{
							ls_pers_title = new PBString("");
						}
						else
						{
							ls_pers_title = PBSystemFunctions.Trim(ls_pers_title);
						}
					}
				}
				// The mailing address is queried for every positive customer number, whichever
				// name source was used, through proptransobj for identities with a role of status
				// C.
				lv_values = new IPBValue[]{ls_unit_no, ls_ch_street, ls_ch_str_type, ls_ch_suburb, ls_ch_postcode};
				// Singleton select with DISTINCT; street, qualifier and suburb come back through
				// INITCAP, and component5 is taken as the postcode.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select DISTINCT ad.houseid,INITCAP (AD.COMPONENT1),INITCAP (AQ.DESCR),INITCAP (ad.component2),ad.component5     from CNAROLE X    INNER JOIN CNAIDTY N ON N.TPKCNAIDTY = X.TFKCNAIDTY    INNER JOIN cnaidta xa ON n.tpkcnaidty = xa.tfkcnaidty    LEFT OUTER JOIN cnapers p ON p.tfkcnaidty = n.tpkcnaidty AND IsPrivate <> 'T'    LEFT OUTER JOIN cnatitl t ON t.tpkcnatitl = p.tfkcnatitl    INNER JOIN cnaaddr ad ON xa.tfkcnaaddr = ad.tpkcnaaddr    INNER JOIN cnaadrl al ON ad.tpkcnaaddr = al.tfkcnaaddr    LEFT OUTER JOIN cnacomp ac ON al.tfkcnacomp = ac.tpkcnacomp AND ac.tfkcnacmpt = 7    INNER JOIN CNAQUAL AQ ON AC.TFKCNAQUAL = AQ.TPKCNAQUAL    WHERE N.TPKCNAIDTY = ", @"    AND X.STATUS = 'C' "}, new IPBValue[]{ll_ctr}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_ctr}, lv_values, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
				ls_unit_no = (PBString)lv_values[0];
				ls_ch_street = (PBString)lv_values[1];
				ls_ch_str_type = (PBString)lv_values[2];
				ls_ch_suburb = (PBString)lv_values[3];
				ls_ch_postcode = (PBString)lv_values[4];
				// ll_rowcount holds the SQLCode of that select, so 0 means the select returned its
				// row.
				ll_rowcount = proptransobj.SQLCode;
				if ((bool)(ll_rowcount == (PBLong)new PBInt(0)))
				{
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_unit_no))
					{
						ls_unit_no = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_ch_street))
					{
						ls_ch_street = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_ch_str_type))
					{
						ls_ch_str_type = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_ch_suburb))
					{
						ls_ch_suburb = new PBString("");
					}
					if ((bool)PBSystemFunctions.IsNull((PBAny)ls_ch_postcode))
					{
						ls_ch_postcode = new PBString("");
					}
					// Replaces the mailing fields. ls_post may already hold the location postcode
					// and is overwritten below, so the postcode column gets the mailing postcode
					// whenever this select succeeds.
					ls_street = PBSystemFunctions.Trim(ls_ch_street);
					ls_str_type = PBSystemFunctions.Trim(ls_ch_str_type);
					ls_locality = PBSystemFunctions.Trim(ls_ch_suburb);
					ls_street = PBSystemFunctions.WordCap(ls_street);
					// The street-type description gets the same normalisation as the location
					// street type: upper-cased, passed through f_rs_get_str_type, then
					// word-capitalised.
					ls_str_type = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_str_type));
					ls_str_type = PBSystemFunctions.WordCap(ls_str_type);
					ls_locality = PBSystemFunctions.WordCap(ls_locality);
					ls_post = ls_ch_postcode;
					// The houseid column fills the suffix field, while ls_house stays empty.
					ls_suffix = ls_unit_no;
					// A zero address counter and an empty property number are passed for the
					// mailing address, unlike the location call above; ll_address is overwritten
					// by this second call.
					ll_addr_ctr = (PBLong)new PBInt(0);
					ls_prop_no = new PBString("");
					ll_address = of_new_address(ls_house, ls_suffix, ls_street, ls_str_type, ls_locality, ls_prop_no, ll_addr_ctr, user_id);
				}
				// of_new_name runs only when ll_name_id equals 0 at this point; a row from
				// sr_new_name with a non-zero name_id skips it.
				if ((bool)(ll_name_id == (PBLong)new PBInt(0)))
				{
					lst_names.s_name_ctr = ll_ctr;
					lst_names.s_surname = ls_surname;
					lst_names.s_given = ls_given;
					lst_names.s_inits = ls_inits;
					// The structure takes ls_pers_title from the cna* lookup, whereas the insert
					// below sends ls_title from sr_new_name as pref_title.
					lst_names.s_title = ls_pers_title;
					lst_names.s_phone = ls_phone;
					lst_names.s_work = ls_work;
					lst_names.s_mobile = ls_mob;
					lst_names.s_fax = ls_fax;
					lst_names.s_email = ls_email;
					lst_names.s_company = ls_company;
					ll_name_id = of_new_name(lst_names, user_id);
				}
			}
			// Get Facility Address
			if ((bool)(ls_about != new PBString("")))
			{
				// Facility lookup: the asset id is matched against facility_no in sr_new_facility
				// on the default transaction to get an address_id.
				lv_values = new IPBValue[]{ll_loc};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select address_id     from sr_new_facility    where facility_no = ", @" "}, new IPBValue[]{ls_about}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_about}, lv_values, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ll_loc = (PBLong)lv_values[0];
				// Continues only when that select succeeded and returned a positive address id.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0) & ll_loc > (PBLong)new PBInt(0)))
				{
					lv_values = new IPBValue[]{ls_source};
					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select locality_name     from sr_new_address    where address_id = ", @" "}, new IPBValue[]{ll_loc}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ll_loc}, lv_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					ls_source = (PBString)lv_values[0];
					// A successful locality lookup for that address sets location_ind to F;
					// otherwise location_ind keeps its initial value.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
					{
						ls_location_ind = new PBString("F");
					}
				}
			}
			// Insert Doc Mgmt info as requests
			ll_request_id = c__f_rs_set_next_no.f_rs_set_next_no();
			// E is the data_source value sent in the insert; this replaces whatever the facility
			// lookup left in ls_source.
			ls_source = new PBString("E");
			// All address strings are trimmed just before the insert, including location fields
			// that were already trimmed or capitalised above.
			ls_house = PBSystemFunctions.Trim(ls_house);
			ls_suffix = PBSystemFunctions.Trim(ls_suffix);
			ls_street = PBSystemFunctions.Trim(ls_street);
			ls_str_type = PBSystemFunctions.Trim(ls_str_type);
			ls_locality = PBSystemFunctions.Trim(ls_locality);
			ls_loc_house = PBSystemFunctions.Trim(ls_loc_house);
			ls_loc_suffix = PBSystemFunctions.Trim(ls_loc_suffix);
			ls_loc_street = PBSystemFunctions.Trim(ls_loc_street);
			ls_loc_str_type = PBSystemFunctions.Trim(ls_loc_str_type);
			ls_loc_suburb = PBSystemFunctions.Trim(ls_loc_suburb);
			// AutoCommit is switched off so the insert can be committed or rolled back explicitly,
			// and it is switched back on after either outcome.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			// Parameters are bound in the order of the column list below. ls_about goes to
			// loc_no_desc, the document id text to ref_no, the document title to req_instr and the
			// customer number text to provider_no. received_code is the literal DOCMGMT and is not
			// a parameter.
			lv_params = new IPBValue[]{ll_request_id, ldttm_now, ldttm_time, ls_given, ls_surname, ls_title, ls_phone, ls_work, ls_mob, ls_email, ls_house, ls_suffix, ls_street, ls_str_type, ls_locality, ls_post, ls_location_ind, ls_loc_house, ls_loc_suffix, ls_loc_street, ls_loc_str_type, ls_loc_suburb, ls_about, ls_doc_id, ls_ref_no, ls_source, ls_inits, ls_company, ls_provider};
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{@"insert INTO sr_web_input    (request_id,   inp_date,   inp_time,   given_names,   surname,   pref_title,   telephone,   work_phone,   mobile_no,   e_mail,   house_no,   house_no_suffix,   street_name,   type_name,   locality_name,   postcode,   location_ind,   house_no1,   house_no_suffix1,   loc_name,   loc_type,   loc_suburb,   loc_no_desc,   ref_no,   req_instr,   data_source,   initals,   company,   provider_no,   received_code)   VALUES (", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   ", @",   'DOCMGMT')"}, lv_params), lv_params, c__traveller.GetCurrentApplication().sqlca);
			ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// On SQLCode 0 the insert is committed and the request is added to the result; any
			// nonzero SQLCode rolls the transaction back and leaves the result list without
			// entries.
			if ((bool)(ll_ret == (PBLong)new PBInt(0)))
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				// ll_count goes from 0 to 1, and every assignment below reaches the single entry
				// through web_input_det.Extend with that value.
				ll_count++;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].request_id = ll_request_id;
				// inp_date in the list gets the full document date and time, whereas the database
				// row stores the date and the time in separate columns.
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].inp_date = ldttm_time;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].given_names = ls_given;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].surname = ls_surname;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].given_names = ls_given;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].pref_title = ls_title;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].company = ls_company;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].telephone = ls_phone;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].work_phone = ls_work;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].mobile_no = ls_mob;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].email_address = ls_email;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].cust_house = ls_house;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].cust_suffix = ls_suffix;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].street_name = ls_street;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].type_name = ls_str_type;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].locality_name = ls_locality;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].postcode = ls_post;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].loc_house_no = ls_loc_house;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].loc_suffix = ls_loc_suffix;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].loc_street = ls_loc_street;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].loc_str_type = ls_loc_str_type;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].loc_locality = ls_loc_suburb;
				// The list's ref_no carries the document id and desc_issue the document title,
				// matching the ref_no and req_instr columns written above.
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].ref_no = ls_doc_id;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].desc_issue = ls_ref_no;
				l_web_input_list.web_input_det[l_web_input_list.web_input_det.Extend((int)ll_count)].how_received = new PBString(@"DOCMGMT");
			}
			else
			{
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			// ll_count is positive only after a committed insert, so of_update_dw_docs runs only
			// for a request row that was committed.
			if ((bool)(ll_count > (PBLong)new PBInt(0)))
			{
				of_update_dw_docs(ll_request_id, ls_doc_id, ls_com_descr);
			}
			// Returned whether or not the insert succeeded; a list with no web_input_det entries
			// means nothing was committed.
			return l_web_input_list;
		}
	}
