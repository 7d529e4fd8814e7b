/*
 * Links a customer name and an address to an existing service request for a web service call,
 * first checking the caller's login and stopping with the login status and message if it fails.
 * Name and address types that are blank fall back to defaults from sr_parameters, and text
 * descriptions are swapped for codes where a lookup finds one. A name or address id of zero means
 * "find or create": an existing record is looked up first and a new one is stored only when none
 * matches. Every insert and update runs on the shared application transaction with autocommit off
 * and is committed on its own, so an early failure can leave earlier steps saved. The result
 * carries status 0 and a success message, or -1 and an error text.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

	[PBGroupAttribute("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
	public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
	{

		[PBFunctionAttribute("ws_add_request_customer_address", PBModifier.None, PBFunctionType.GlobalFunction)]
		public virtual c__ws_result ws_add_request_customer_address(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBLong request_id, c__name_details name_dets, c__address_details address_dets)
		{

			#region locals

			Sybase.PowerBuilder.PBLong ll_sts = PBLong.DefaultValue;

			// new name 
			Sybase.PowerBuilder.PBLong ll_name_id = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_address_id = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_street_id = PBLong.DefaultValue;

			// ids currently held on the request 
			Sybase.PowerBuilder.PBLong ll_req_address_id = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_req_name_id = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_req_location_id = PBLong.DefaultValue;

			Sybase.PowerBuilder.PBLong ll_pos = PBLong.DefaultValue;
			Sybase.PowerBuilder.PBString ls_err = PBString.DefaultValue;

			Sybase.PowerBuilder.PBString ls_surname = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_given_names = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_initials = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_pref_title = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_telephone = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_work_phone = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_mobile_no = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_fax_no = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_email_address = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_company_name = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_name_type = PBString.DefaultValue;

			Sybase.PowerBuilder.PBString ls_house_number = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_house_suffix = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_street_name = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_street_type = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_locality = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_postcode = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_property_no = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_gis_x_coord = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_gis_y_coord = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_addr_type_code = PBString.DefaultValue;

			// default types from the parameters table 
			Sybase.PowerBuilder.PBString ls_def_name_type = PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_def_addr_type = PBString.DefaultValue;

			//   common codes 
			Sybase.PowerBuilder.PBString ll_status = PBString.DefaultValue;
			
			Sybase.PowerBuilder.PBString ls_addr_desc = PBString.DefaultValue;
			
			Sybase.PowerBuilder.PBLong li_count = PBLong.DefaultValue;
			
			Sybase.PowerBuilder.PBBoolean lb_valid = PBBoolean.DefaultValue;
			Sybase.PowerBuilder.PBBoolean lb_retval = PBBoolean.DefaultValue;

			Sybase.PowerBuilder.IPBValue[] lv_values;

			#endregion
			#region actions

			c__ws_result ws_result;
			// The result object is created up front so that every early return, from the login
			// failure to the database errors, fills and hands back the same instance.
			ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

			c__login_result login;
			// The login result is cloned, so reading its fields below does not depend on the
			// object that f_check_login returned.
			login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

			lb_valid = login.validated;
			ll_sts = login.ws_status;
			ls_err = login.ws_message;

			// On a failed login the status and message come from the login check unchanged, and no
			// database work is done.
			if ((bool)(lb_valid == new PBBoolean(false)))
			{
				ws_result.ws_status = ll_sts;
				ws_result.ws_message = ls_err;
				return ws_result;

			}
			else
			{

				lv_values = new IPBValue[2] { ls_def_name_type, ls_def_addr_type };
				// The select has no where clause, so it reads whatever row sr_parameters returns;
				// its two columns become the default name type and default address type used when
				// the caller leaves those blank.
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[1] { "select wb_ntype,wb_atype     from sr_parameters " }, null), new DBOutputVarInfo[2] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), null, lv_values, new PBDataType[2] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_def_name_type = (PBString)lv_values[0];
				ls_def_addr_type = (PBString)lv_values[1];

				// A name_id of zero asks the method to find or create the name; any other value is
				// linked as given.
				ll_name_id = name_dets.name_id;

				ls_surname = name_dets.surname;
				ls_given_names = name_dets.given_names;
				ls_initials = name_dets.initials;
				ls_pref_title = name_dets.pref_title;
				ls_telephone = name_dets.telephone;
				ls_work_phone = name_dets.work_phone;
				ls_mobile_no = name_dets.mobile_no;
				ls_fax_no = name_dets.fax_no;
				ls_email_address = name_dets.email_address;
				ls_company_name = name_dets.company_name;
				ls_name_type = name_dets.name_type;

				#region   addresses 

				ll_address_id = address_dets.address_id;
				ll_street_id = address_dets.street_id;

				ls_house_number = address_dets.house_number;
				ls_house_suffix = address_dets.house_suffix;
				ls_street_name = address_dets.street_name;
				ls_street_type = address_dets.street_type;
				ls_locality = address_dets.locality;
				ls_postcode = address_dets.postcode;
				ls_property_no = address_dets.property_no;
				ls_gis_x_coord = address_dets.gis_x_coord;
				ls_gis_y_coord = address_dets.gis_y_coord;
				ls_addr_type_code = address_dets.address_type_code;
				ls_addr_desc = address_dets.address_desc;

				#endregion

				// check for nulls 
				if ((bool)(PBSystemFunctions.IsNull(ls_name_type) | ls_name_type == new PBString("")))
				{
					// A null or empty name type is replaced by the default read from sr_parameters
					// above.
					ls_name_type = ls_def_name_type;
				}
				else
				{
					// tests to see if the value in ls_name_type is a valid name_type in the table of name types
					lv_values = new IPBValue[1] { ll_status };
					// The supplied name type is first tried as a name_type key; a non-empty
					// type_desc back means it is already a valid code and is kept.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select type_desc     from sr_name_type    where name_type = ", " " }, new IPBValue[1] { ls_name_type }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { ls_name_type }, lv_values, new PBDataType[1] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ll_status = (PBString)lv_values[0];

					// nothing returned - check to see if ls_name_type was the type_desc
					if ((bool)(PBSystemFunctions.IsNull(ll_status) | ll_status == new PBString("")))
					{
						lv_values = new IPBValue[1] { ll_status };
						// When the value is not a key, it is tried as a description, matched
						// without regard to case; a hit replaces it with the matching name_type
						// code, and a miss leaves the caller's text in place, for example "owner"
						// stays "owner" if no description matches.
						PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select name_type     from sr_name_type    where upper (type_desc)= upper (", ")" }, new IPBValue[1] { ls_name_type }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { ls_name_type }, lv_values, new PBDataType[1] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
						ll_status = (PBString)lv_values[0];

						if (!(bool)(PBSystemFunctions.IsNull(ll_status) | ll_status == new PBString("")))
						{
							ls_name_type = ll_status;
						}
						// otherwise the type is used as supplied
					}
				}

				if ((bool)(PBSystemFunctions.IsNull(ls_addr_type_code) | ls_addr_type_code == new PBString("")))
				{
					// A blank address type falls back to the default address type from
					// sr_parameters.
					ls_addr_type_code = ls_def_addr_type;
				}
				else
				{

					// ll_status is cleared because it is also the input slot for the next select,
					// so a name-type value left from above is not read back as an address code if
					// that select returns nothing.
					ll_status = new PBString("");

					lv_values = new IPBValue[1] { ll_status };
					// Address types are looked up by description among common codes of type '36',
					// again ignoring case; a match swaps the text for its code_code.
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select code_code     from sr_common_codes    where upper (code_desc)= upper (", ")   and code_type = '36' " }, new IPBValue[1] { ls_addr_type_code }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[1] { ls_addr_type_code }, lv_values, new PBDataType[1] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ll_status = (PBString)lv_values[0];

					if (!(bool)(PBSystemFunctions.IsNull(ll_status) | ll_status == new PBString("")))
					{

						ls_addr_type_code = ll_status;      // use the numeric code 

					}
					// otherwise use the supplied text 
				}

				#region name 
				// storing the name 
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

				// Autocommit is off, so each insert below is committed or rolled back explicitly
				// by this method.
				if ((bool)(ll_name_id == new PBLong(0)))
				{
					// The name is searched for or created when at least one of surname, given
					// names or company name is non-empty; with all three empty, ll_name_id stays 0
					// and no name is linked.
					if ((bool)(ls_surname != new PBString("") | ls_given_names != new PBString("") | ls_company_name != new PBString("")))
					{


						// f_rs_chk_name_all returns an existing name id for these details, and 0
						// when none is found.
						ll_name_id = c__f_rs_chk_name_all.f_rs_chk_name_all(ls_surname, ls_given_names, ls_initials, ls_pref_title, ls_telephone, ls_work_phone, ls_mobile_no, ls_fax_no, ls_email_address, ls_company_name);
						if ((bool)(ll_name_id == new PBLong(0)))
						{
							// name not found so store it 
							ll_name_id = c__f_rs_set_name_no.f_rs_set_name_no();

							// A fresh id from f_rs_set_name_no is inserted into sr_new_name with
							// all eleven name fields.
							PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[12] { "insert into sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,   fax_no,email_address,company_name)   Values (", ",", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ")" }, new IPBValue[11] { ll_name_id, ls_surname, ls_given_names, ls_initials, ls_pref_title, ls_telephone, ls_work_phone, ls_mobile_no, ls_fax_no, ls_email_address, ls_company_name }), new IPBValue[11] { ll_name_id, ls_surname, ls_given_names, ls_initials, ls_pref_title, ls_telephone, ls_work_phone, ls_mobile_no, ls_fax_no, ls_email_address, ls_company_name }, c__traveller.GetCurrentApplication().sqlca);



							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
							{

								// The new name is committed here, before the request link, so it
								// stays stored even if a later step fails.
								PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

							}
							else
							{


								ws_result.ws_status = new PBLong(-1);
								// This return happens before any rollback is issued.
								ws_result.ws_message = new PBString("Error - inserting new name") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
								return ws_result;

							}


						}


					}

				}


				// name is done 
				if ((bool)(ll_name_id > new PBLong(0)))
				{


					// link the name to the request 
					PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[4] { "insert into sr_req_names (request_id,name_id,name_type)   values (", ",", ",", ")" }, new IPBValue[3] { request_id, ll_name_id, ls_name_type }), new IPBValue[3] { request_id, ll_name_id, ls_name_type }, c__traveller.GetCurrentApplication().sqlca);


					// The request link for the name is committed on success, while on failure it
					// is rolled back and the error names the request id.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
					{
						PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						ws_result.ws_status = new PBLong(-1);
						ws_result.ws_message = new PBString("Error - linking name to request ") + PBSystemFunctions.String(request_id) + new PBString(" ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						return ws_result;

					}


				}


				#endregion
				#region address 
				// process address 
				// create or link an address - supply the details 
				if ((bool)(ll_address_id == new PBLong(0)))
				{
					// Unlike the name check, all three of street name, street type and locality
					// must be non-empty before an address is searched for or created; for example,
					// an empty locality leaves ll_address_id at 0.
					if ((bool)(ls_street_name != new PBString("") & ls_street_type != new PBString("") & ls_locality != new PBString("")))
					{
						// looking for an existing address before accepting a new one 


						ll_address_id = c__f_rs_chk_addr_all.f_rs_chk_addr_all(ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality);

						// f_rs_chk_addr_all matches on house number, suffix, street name, street
						// type and locality only; 0 means no match.
						if ((bool)(ll_address_id == new PBLong(0)))
						{
							// address not found so store it 
							ws_result = PBSystemFunctions.PBClone(c__f_create_new_address.f_create_new_address(ll_street_id, ls_house_number, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_postcode, ls_property_no, new PBString(""), ls_gis_x_coord, ls_gis_y_coord));

							ll_address_id = ws_result.ws_status;

							// A negative id means creation failed; its message is kept and the
							// status is forced to -1.
							if ((bool)(ll_address_id < new PBLong(0)))
							{
								ls_err = ws_result.ws_message;
								ws_result.ws_status = new PBLong(-1);
								ws_result.ws_message = ls_err;
								return ws_result;
							}
						}
					}
				}

				if ((bool)(ll_address_id > new PBLong(0)))
				{
					// The address is linked to the request with the resolved address type code and
					// the caller's address description.
					PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[5] { "insert into sr_req_addrs (request_id,address_id,address_type,addr_description)   values (", ",", ",", ",", ")" }, new IPBValue[4] { request_id, ll_address_id, ls_addr_type_code, ls_addr_desc }), new IPBValue[4] { request_id, ll_address_id, ls_addr_type_code, ls_addr_desc }, c__traveller.GetCurrentApplication().sqlca);


					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
					{
						PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
					else
					{
						ws_result.ws_status = new PBLong(-1);
						ws_result.ws_message = new PBString("Error - linking address to request ") + PBSystemFunctions.String(request_id) + new PBString(" ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						return ws_result;

					}
				}


				// The name-to-address link and the request header update happen only when both a
				// name and an address were resolved above.
				if ((bool)(ll_address_id > new PBLong(0) & ll_name_id > new PBLong(0)))
				{
					// determine if the name id and the address id are linked
					lv_values = new IPBValue[1] { li_count };
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[3] { "select count (address_id)    from sr_name_addrs    where address_id = ", "    and name_id = ", " " }, new IPBValue[2] { ll_address_id, ll_name_id }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) }), new IPBValue[2] { ll_address_id, ll_name_id }, lv_values, new PBDataType[1] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
					// A count of zero means the name is not yet tied to this address in
					// sr_name_addrs, which stops the same pair being inserted twice.
					li_count = (PBLong)lv_values[0];


					// link not found then link 
					if ((bool)(li_count == new PBLong(0)))
					{
						// This insert and its error return do not issue a rollback.
						PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[3] { "insert sr_name_addrs (address_id,name_id)   values (", ",", ")" }, new IPBValue[2] { ll_address_id, ll_name_id }), new IPBValue[2] { ll_address_id, ll_name_id }, c__traveller.GetCurrentApplication().sqlca);


						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
						{
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							ws_result.ws_status = new PBLong(-1);
							ws_result.ws_message = new PBString("Error - linking name and address") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
							return ws_result;

						}


					}


					// The request's current name, address and location ids are read so that only
					// empty ones are filled.
					lv_values = new IPBValue[3] { ll_req_name_id, ll_req_address_id, ll_req_location_id };
					PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2] { "select name_id,address_id,location_id     from sr_requests    where request_id = ", " " }, new IPBValue[1] { request_id }), new DBOutputVarInfo[3] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[1] { request_id }, lv_values, new PBDataType[3] { PBDataType.Long, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
					ll_req_name_id = (PBLong)lv_values[0];
					ll_req_address_id = (PBLong)lv_values[1];
					ll_req_location_id = (PBLong)lv_values[2];

					// Null columns are turned into 0 so the zero tests below also cover a request
					// whose ids were never set.
					if ((bool)PBSystemFunctions.IsNull(ll_req_name_id))
					{
						ll_req_name_id = new PBLong(0);
					}
					if ((bool)PBSystemFunctions.IsNull(ll_req_address_id))
					{
						ll_req_address_id = new PBLong(0);
					}
					if ((bool)PBSystemFunctions.IsNull(ll_req_location_id))
					{
						ll_req_location_id = new PBLong(0);
					}

					lb_retval = new PBBoolean(false);

					// If either the name or the address on the request is 0, both are replaced
					// together; for example, a request holding name 12 and address 0 ends with
					// this call's name id and address id, so 12 is overwritten.
					if ((bool)(ll_req_name_id == new PBLong(0) | ll_req_address_id == new PBLong(0)))
					{
						ll_req_name_id = ll_name_id;
						ll_req_address_id = ll_address_id;
						lb_retval = new PBBoolean(true);

					}

					// An empty location takes the address id, so a request without a location
					// points at the address just linked.
					if ((bool)(ll_req_location_id == new PBLong(0)))
					{
						ll_req_location_id = ll_address_id;
						lb_retval = new PBBoolean(true);

					}

					// resolve any dangling ids 
					if ((bool)(lb_retval == new PBBoolean(true)))
					{
						// lb_retval records whether any id changed, so the update runs only when
						// it is needed.
						PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[5] { "update sr_requests    set name_id = ", ",   address_id = ", ",   location_id = ", "    where request_id = ", " " }, new IPBValue[4] { ll_req_name_id, ll_req_address_id, ll_req_location_id, request_id }), new IPBValue[4] { ll_req_name_id, ll_req_address_id, ll_req_location_id, request_id }, c__traveller.GetCurrentApplication().sqlca);


						// The update is committed or rolled back here, and the method carries on
						// to the success result either way.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
						{
							PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}
						else
						{
							PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						}

					}
				}
				#endregion


				// ls_err holds the message from the login check at this point, since the only
				// later assignment to it is followed by a return; when that message contains
				// "database", Stop is called on the shared transaction.
				ll_pos = PBSystemFunctions.Pos(ls_err, new PBString("database"));
				if ((bool)(ll_pos != new PBLong(0)))
				{
					PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}


			}
			// This success status is also returned when nothing was linked, for example with a
			// zero name id, blank name fields and an incomplete street address.
			ws_result.ws_status = new PBLong(0);
			ws_result.ws_message = new PBString("Success - name and address linked to request ") + PBSystemFunctions.String(request_id);
			return ws_result;

			#endregion

		}

	}

