// Imports
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;

// ObjectType:Web service
[PBGroup("ws_portal",PBGroupType.UserObject,@"c:\devt\merit\belnenor\traveller.pbl",null)]
public partial class c__ws_portal : PBNonVisualObject
{
	[PBFunction("ws_merit_login_v5",PBModifier.Local,PBFunctionType.Other)]
	public virtual c__merit_login ws_merit_login_v5(PBString user_id, PBString password, PBString server, PBString database, PBString db_user, PBString db_pwd, PBString ojsyntax, PBString prop_server, PBString prop_database, PBString prop_db_user, PBString prop_db_pwd)
	{
		c__merit_login l_status = (c__merit_login)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__merit_login));

		return l_status;
	}

	/// <summary>
	/// Authenticates a portal user through f_portal_login, then, only when validation succeeded,
	/// adds name details read from the database. Officers are looked up in sr_responsible by
	/// user_id. Everyone else is looked up by fetching a name_id from sr_portal_user and then the
	/// name row in sr_new_name. The result always carries status, message, user type, user_id and
	/// the ini-derived values, even when validation fails.
	/// </summary>
	[PBFunction("of_start_portal",PBModifier.Local,PBFunctionType.Other)]
	public virtual c__login_result of_start_portal(PBString user_id, PBString password)
	{
		PBLong l_sqlcode = PBLong.DefaultValue;
		PBLong l_ret = PBLong.DefaultValue;
		PBLong l_name_id = PBLong.DefaultValue;
		PBString ls_portal_id = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_user_name = PBString.DefaultValue;
		PBString ls_password = PBString.DefaultValue;
		PBString ls_status_message = PBString.DefaultValue;
		PBString ls_user_type = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_name = PBString.DefaultValue;
		PBString ls_search_id = PBString.DefaultValue;
		PBString ls_merit_url = PBString.DefaultValue;
		PBString ls_site_name = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;
		// The result object is created up front so that a populated c__login_result is returned on
		// both the validated and the failed path.
		c__login_result lst_return = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		c__portal_login l_portal = (c__portal_login)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__portal_login));

		// l_portal is replaced by the value PBClone returns for f_portal_login's result, so the
		// instance created on the line above is not the one read below.
		l_portal = (c__portal_login)(object)PBSystemFunctions.PBClone((PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));
		lb_validated = l_portal.s_validated;
		// The login's ws_status and ws_message are passed through to the result unchanged, whether
		// or not validation succeeded.
		l_ret = l_portal.ws_status;
		ls_status_message = l_portal.ws_message;
		ls_user_type = l_portal.s_user_type;
		// Without validation no database lookup runs, and the name, contact and security fields of
		// the result stay at their defaults. portal_id, password and name_id also stay at their
		// defaults.
		if (lb_validated == true)
		{
			if (ls_user_type == "OFFICER")
			{
				// Output slots are listed in select-column order. PBSQL.Select writes the fetched
				// values into this array, and they are read back by index afterwards, so the order
				// here, the column list and the PBDataType list must match.
				IPBValue[] l_officer_values = new IPBValue[]
				{
	               ls_surname,
	               ls_given_name,
	               ls_responsible_code,
	               ls_security_group
				};
				// user_id is bound as the parameter between the two SQL text fragments, so it
				// fills the where clause.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
                    "select surname,given_names,responsible_code,security_group     from sr_responsible    where user_id = ",
                    " "
                }, new IPBValue[]
				{
	               user_id
				}), new DBOutputVarInfo[]
				{
	               new DBOutputVarInfo(false),
	               new DBOutputVarInfo(false),
	               new DBOutputVarInfo(false),
	               new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
	              user_id
				}, l_officer_values, new PBDataType[]
				{
	              PBDataType.String,
	              PBDataType.String,
	              PBDataType.String,
	              PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString)l_officer_values[0];
				ls_given_name = (PBString)l_officer_values[1];
				ls_responsible_code = (PBString)l_officer_values[2];
				ls_security_group = (PBString)l_officer_values[3];
				l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// Only officers get responsible_code and security_group on the result.
				lst_return.responsible_code = ls_responsible_code;
				lst_return.security_group = ls_security_group;
			}
			else
			{
				// Portal id and password come from the login result only in this non-officer
				// branch. For officers they stay at their defaults when copied to the result
				// below.
				ls_portal_id = l_portal.s_portal_id;
				ls_password = l_portal.s_password;
				IPBValue[] l_name_values = new IPBValue[]
				{
	               l_name_id
				};
				// sr_portal_user.email_address is matched against user_id, so for non-officers the
				// login id is used as an email address.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
                    "select name_id     from sr_portal_user    where email_address = ",
                    " "
                }, new IPBValue[]
				{
                    user_id
				}), new DBOutputVarInfo[]
				{
	               new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
                    user_id
				}, l_name_values, new PBDataType[]
				{
	              PBDataType.Long
				}, c__traveller.GetCurrentApplication().sqlca);
				l_name_id = (PBLong)l_name_values[0];
				l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				// The name_id just fetched is the key for this second select. company_name is read
				// into ls_search_id.
				IPBValue[] l_person_values = new IPBValue[]
				{
	               ls_surname,
	               ls_given_name,
	               ls_search_id
				};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
				{
                    "select surname,given_names,company_name     from sr_new_name    where name_id = ",
                    " "
                }, new IPBValue[]
				{
	               l_name_id
				}), new DBOutputVarInfo[]
				{
	               new DBOutputVarInfo(false),
	               new DBOutputVarInfo(false),
	               new DBOutputVarInfo(false)
				}), new IPBValue[]
				{
	              l_name_id
				}, l_person_values, new PBDataType[]
				{
	              PBDataType.String,
	              PBDataType.String,
	              PBDataType.String
				}, c__traveller.GetCurrentApplication().sqlca);
				ls_surname = (PBString)l_person_values[0];
				ls_given_name = (PBString)l_person_values[1];
				ls_search_id = (PBString)l_person_values[2];
				l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			}
			// For business users the company name from sr_new_name becomes the result's surname
			// and given_name is set empty. All other user types get the person's surname and given
			// names.
			if (ls_user_type == "BUSINESS")
			{
				lst_return.surname = ls_search_id;
				lst_return.given_name = new PBString("");
			}
			else
			{
				lst_return.surname = ls_surname;
				lst_return.given_name = ls_given_name;
			}
			lst_return.mobile_no = l_portal.s_mobile;
			lst_return.telephone = l_portal.s_telephone;
			lst_return.pref_title = l_portal.s_title;
			lst_return.customer_address = l_portal.s_customer_address;
			lst_return.security_question = l_portal.s_security_question;
			lst_return.sec_quest_answer = l_portal.s_sec_quest_answer;
		}

		lst_return.user_type = ls_user_type;
		// user_name is built from the local name fields, not from the result's surname. For
		// business users it therefore holds the person's name from sr_new_name while surname holds
		// the company name. Trim drops the joining space when one part is empty, e.g. given "" and
		// surname "Lee" gives "Lee".
		ls_user_name = PBSystemFunctions.Trim(ls_given_name + new PBString(" ") + ls_surname);
		lst_return.user_name = ls_user_name;
		lst_return.portal_id = ls_portal_id;
		// Both values are read from the APPLICATION section through f_rs_get_ini_value, under the
		// keys TRAVELLERURL and customer.
		ls_merit_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("TRAVELLERURL"), new PBString(""));
		ls_site_name = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("customer"), new PBString("Example Software Company"));
		lst_return.url_247 = ls_merit_url;
		lst_return.url_pozi = new PBString("http://shire-maps.example/?z=16");
		// hash_password and password both receive the same value taken from the login result.
		lst_return.hash_password = ls_password;
		lst_return.password = ls_password;
		lst_return.ws_message = ls_status_message;
		lst_return.ws_status = l_ret;
		lst_return.user_id = user_id;
		lst_return.name_id = l_name_id;
		lst_return.site_name = ls_site_name;
		return lst_return;
	}


	/// <summary>
	/// Builds a one-line address text for an address_id from sr_new_address. It joins house label,
	/// street name, street type, locality and postcode, and adds the map page and reference in
	/// parentheses when either is present.
	/// </summary>
	[PBFunction("of_get_address_txt",PBModifier.Local,PBFunctionType.Other)]
	public virtual PBString of_get_address_txt(PBLong a_addr_id)
	{
		PBLong l_status = PBLong.DefaultValue;
		PBLong ll_street_id = PBLong.DefaultValue;
		PBString ls_ret = PBString.DefaultValue;
		PBString ls_house_number = PBString.DefaultValue;
		PBString ls_house_no_suffix = PBString.DefaultValue;
		PBString ls_melway_map = PBString.DefaultValue;
		PBString ls_melway_ref = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_type_name = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString ls_melway_maplb = PBString.DefaultValue;
		PBString ls_melway_maprb = PBString.DefaultValue;

		ls_ret = new PBString("");
		ls_house_number = new PBString("");
		ls_house_no_suffix = new PBString("");
		ls_melway_map = new PBString("");
		ls_melway_ref = new PBString("");
		ls_street_name = new PBString("");
		ls_type_name = new PBString("");
		ls_locality_name = new PBString("");
		ls_postcode = new PBString("");
		// street_id is the only Long slot and does not appear in the text built below.
		IPBValue[] l_address_values = new IPBValue[]
		{
               ls_house_number,
               ls_house_no_suffix,
               ll_street_id,
               ls_street_name,
               ls_type_name,
               ls_locality_name,
               ls_postcode,
               ls_melway_map,
               ls_melway_ref
		};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
                "select house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,melway_map,melway_ref     from sr_new_address    where address_id = ",
                " "
		}, new IPBValue[]
		{
             a_addr_id
		}), new DBOutputVarInfo[]
		{
               new DBOutputVarInfo(false),
               new DBOutputVarInfo(false),
               new DBOutputVarInfo(false),
               new DBOutputVarInfo(false),
               new DBOutputVarInfo(false),
               new DBOutputVarInfo(false),
               new DBOutputVarInfo(false),
               new DBOutputVarInfo(false),
               new DBOutputVarInfo(false)
		}), new IPBValue[]
		{
              a_addr_id
		}, l_address_values, new PBDataType[]
		{
              PBDataType.String,
              PBDataType.String,
              PBDataType.Long,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String,
              PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		ls_house_number = (PBString)l_address_values[0];
		ls_house_no_suffix = (PBString)l_address_values[1];
		ll_street_id = (PBLong)l_address_values[2];
		ls_street_name = (PBString)l_address_values[3];
		ls_type_name = (PBString)l_address_values[4];
		ls_locality_name = (PBString)l_address_values[5];
		ls_postcode = (PBString)l_address_values[6];
		ls_melway_map = (PBString)l_address_values[7];
		ls_melway_ref = (PBString)l_address_values[8];
		l_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// Each null column becomes an empty string before concatenation, because in PowerBuilder
		// concatenating a null string makes the whole result null.
		if (PBSystemFunctions.IsNull((PBAny)ls_house_number) == true)
		{
			ls_house_number = new PBString("");
		}
		if (PBSystemFunctions.IsNull((PBAny)ls_house_no_suffix) == true)
		{
			ls_house_no_suffix = new PBString("");
		}
		if (PBSystemFunctions.IsNull((PBAny)ls_melway_map) == true)
		{
			ls_melway_map = new PBString("");
		}
		if (PBSystemFunctions.IsNull((PBAny)ls_melway_ref) == true)
		{
			ls_melway_ref = new PBString("");
		}
		if (PBSystemFunctions.IsNull((PBAny)ls_street_name) == true)
		{
			ls_street_name = new PBString("");
		}
		if (PBSystemFunctions.IsNull((PBAny)ls_type_name) == true)
		{
			ls_type_name = new PBString("");
		}
		if (PBSystemFunctions.IsNull((PBAny)ls_locality_name) == true)
		{
			ls_locality_name = new PBString("");
		}
		if (PBSystemFunctions.IsNull((PBAny)ls_postcode) == true)
		{
			ls_postcode = new PBString("");
		}
		// With no suffix the house number is printed in its place. When a suffix exists, only the
		// suffix is printed, not the house number, e.g. number "12" with suffix "" gives "12".
		if (ls_house_no_suffix == new PBString(""))
		{
			ls_house_no_suffix = ls_house_number;
		}
		// Parentheses are added only when map or reference is non-empty. With both empty the text
		// ends in the single space that sits between them.
		if (ls_melway_map == new PBString("") & ls_melway_ref == new PBString(""))
		{
			ls_melway_maplb = new PBString("");
			ls_melway_maprb = new PBString("");
		}
		else
		{
			ls_melway_maplb = new PBString(" (");
			ls_melway_maprb = new PBString(")");
		}
		// Each part is trimmed and joined by one space. Example: suffix "12", street "High", type
		// "St", locality "Town", postcode "3000", map "45", ref "B2" gives "12 High St Town 3000
		// (45 B2)". An empty middle part leaves two adjacent spaces.
		ls_ret = PBSystemFunctions.Trim(ls_house_no_suffix) + new PBString(" ") + PBSystemFunctions.Trim(ls_street_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_type_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_locality_name) + new PBString(" ") + PBSystemFunctions.Trim(ls_postcode) + ls_melway_maplb + PBSystemFunctions.Trim(ls_melway_map) + new PBString(" ") + PBSystemFunctions.Trim(ls_melway_ref) + ls_melway_maprb;
		return ls_ret;
	}

	/// <summary>
	/// Concatenates every part_text row of sr_req_det_texts for the request id, in part_no order
	/// and with no separator, into one string. With no rows it returns "".
	/// </summary>
	[PBFunction("of_get_request_desc",PBModifier.Local,PBFunctionType.Other)]
	public virtual PBString of_get_request_desc(PBLong a_req_id)
	{
		PBString ls_part = PBString.DefaultValue;
		PBString ls_ret = PBString.DefaultValue;
		PBLong l_sqlcode = PBLong.DefaultValue;
		DBCursor l_desc_det = null;

		ls_ret = new PBString("");
		l_desc_det = new DBCursor("__DBVARPrefix_c9",new string[]
		{
            "   select part_text    from sr_req_det_texts    where request_id = ",
            "    order by request_id,part_no asc "
		}, new IPBValue[]
		{
            a_req_id
		}, c__traveller.GetCurrentApplication().sqlca);
		// The cursor is constructed a second time only if the first construction left it null.
		if (l_desc_det == null)
		{
			l_desc_det = new DBCursor("__DBVARPrefix_c9",new string[]
			{
                "   select part_text    from sr_req_det_texts    where request_id = ",
                "    order by request_id,part_no asc "
			}, new IPBValue[]
			{
                a_req_id
			}, c__traveller.GetCurrentApplication().sqlca);
		}
		PBSQL.Open(PBSession.CurrentSession.rtthis, l_desc_det);
		// l_sqlcode starts at the long default 0, so the loop is entered. Each fetch updates it,
		// and any non-zero code, such as 100 after the last row or an error, breaks out before
		// anything is appended.
		while (l_sqlcode == new PBInt(0))
		{
			IPBValue[] l_part_values = new IPBValue[]
			{
	              ls_part
			};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, l_desc_det, new DBStatement(new DBOutputVarInfo[]
			{
	               new DBOutputVarInfo(false)
			}, DBFetchDirection.Next), new PBDataType[]
			{
	              PBDataType.String
			}, l_part_values);
			ls_part = (PBString)l_part_values[0];
			l_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if (l_sqlcode != new PBInt(0))
			{
				break;
			}
			// A null part becomes empty so that one null row does not turn the whole description
			// null.
			if (PBSystemFunctions.IsNull((PBAny)ls_part) == true)
			{
				ls_part = new PBString("");
			}
			ls_ret = ls_ret + ls_part;
		}
		// The cursor is closed once the loop ends, whether it stopped at end of rows or on an
		// error code.
		PBSQL.Close(PBSession.CurrentSession.rtthis, l_desc_det);
		return ls_ret;
	}

	/// <summary>
	/// Maps a service code to its trimmed service_name in sr_service_types. A null code is looked
	/// up as an empty string.
	/// </summary>
	[PBFunction("of_get_service_type",PBModifier.Local,PBFunctionType.Other)]
	public virtual PBString of_get_service_type(PBString a_service_code)
	{
		PBLong l_status = PBLong.DefaultValue;
		PBString ls_service_code = PBString.DefaultValue;
		PBString ls_ret = PBString.DefaultValue;
		PBString ls_servicename = PBString.DefaultValue;

		ls_ret = new PBString("");
		ls_service_code = a_service_code;
		if (PBSystemFunctions.IsNull((PBAny)ls_service_code) == true)
		{
			ls_service_code = new PBString("");
		}
		IPBValue[] l_service_values = new IPBValue[]
		{
           ls_servicename
		};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
		{
                "select service_name     from sr_service_types    WHERE service_code = ",
                " "
		}, new IPBValue[]
		{
             ls_service_code
		}), new DBOutputVarInfo[]
		{
               new DBOutputVarInfo(false)
		}), new IPBValue[]
		{
            ls_service_code
		}, l_service_values, new PBDataType[]
		{
	      PBDataType.String
		}, c__traveller.GetCurrentApplication().sqlca);
		ls_servicename = (PBString)l_service_values[0];
		l_status = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		// SQLCode 0 means a row was found. Any other code, such as 100 for no row or a negative
		// error, returns the code itself, e.g. unknown "XYZ" returns "XYZ", and a null input
		// returns "".
		if (l_status == new PBInt(0))
		{
			ls_ret = PBSystemFunctions.Trim(ls_servicename);
		}
		else
		{
			ls_ret = ls_service_code;
		}
		return ls_ret;
	}
}
