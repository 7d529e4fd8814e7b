/*
 * Builds address and name records for a traveller web service from property-system views, and
 * returns linked document lists after a login check. The address lookup reads one row from
 * Merit_Property_Addresses through proptransobj and normalises the house number, street, type and
 * locality. It then derives a property number from the Customer INI setting and either matches an
 * existing address or hands a filled record to ws_new_address. The name lookup reads one
 * Merit_Names row, blanks nulls and caps field lengths before passing the record to ws_new_name.
 * The document lookup validates credentials, picks an integration object from the DocMgmt INI
 * section, and may stop the application's sqlca connection afterwards.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{

	/// <summary>
	/// Resolves a property address by assessment id. If the check functions find a match, the
	/// returned record holds only address_id and address_ctr; otherwise the full normalised record
	/// is passed to ws_new_address and its clone is returned.
	/// </summary>
	[PBFunctionAttribute("ws_get_propgov_address", PBModifier.Private, PBFunctionType.Function)]
	private c__address_details ws_get_propgov_address(PBLong address_ctr)
	{
		PBLong ll_rtn = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_point_g = PBLong.DefaultValue;
		PBLong ll_new = PBLong.DefaultValue;
		PBLong ll_street_id = PBLong.DefaultValue;
		PBString ls_tmp_no = PBString.DefaultValue;
		PBString ls_no = PBString.DefaultValue;
		PBString ls_add_stype = PBString.DefaultValue;
		PBString ls_stype = PBString.DefaultValue;
		PBString ls_stname = PBString.DefaultValue;
		PBString ls_local = PBString.DefaultValue;
		PBString ls_post = PBString.DefaultValue;
		PBString ls_suffix = PBString.DefaultValue;
		PBString ls_pid = PBString.DefaultValue;
		PBString ls_parish = PBString.DefaultValue;
		PBDecimal lc_val = new PBDecimal(new decimal(0), 6);
		c__address_details lstr = (c__address_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_details));

		// The output array order must match the nine select columns and the type list below,
		// because values are copied back by index afterwards; reordering one without the others
		// misassigns fields.
		IPBValue[] __sql__ = {ll_new, lc_val, ll_address_id, ls_no, ls_stname, ls_stype, ls_local, ls_post, ls_add_stype};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] { "select Assessment_id,Assess_Number,Addr_House_Number_1,Addr_House_Number,Street_NameX,Street_Type_Name,Locality_name,locality_postcode,street_type_abbreviation     from Merit_Property_Addresses    where assessment_id = ", " " }, new IPBValue[] {address_ctr}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {address_ctr}, __sql__, new PBDataType[] {PBDataType.Long, PBDataType.Int, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
		ll_new = (PBLong)__sql__[0];
		lc_val = (PBDecimal)__sql__[1];
		ll_address_id = (PBLong)__sql__[2];
		ls_no = (PBString)__sql__[3];
		ls_stname = (PBString)__sql__[4];
		ls_stype = (PBString)__sql__[5];
		ls_local = (PBString)__sql__[6];
		ls_post = (PBString)__sql__[7];
		ls_add_stype = (PBString)__sql__[8];
		ll_sqlcode = proptransobj.SQLCode;
		// Picks the house number: the Addr_House_Number_1 column wins when present, so 7 gives
		// "7". Otherwise Addr_House_Number is kept only if wholly numeric, so "12" stays "12"
		// while "12A" becomes empty and survives only as the suffix set below.
		if ((bool)PBSystemFunctions.IsNull(ll_address_id))
		{
			if ((bool)(PBSystemFunctions.IsNumber(ls_no) == new PBBoolean(true)))
			{
				ls_tmp_no = ls_no;
			}
			else
			{
				ls_tmp_no = new PBString("");
			}
		}
		else
		{
			ls_tmp_no = PBSystemFunctions.String(ll_address_id);
		}

		// Remove the street type abbreviation and everything after it from the street name. For
		// example, "Main St" with abbreviation "St" finds the whole word " St " at Pos 5, so
		// Mid(1, 4) trims to "Main".
		if (!PBSystemFunctions.IsNull(ls_add_stype) & ls_add_stype != new PBString(""))
		{
			ll_point_g = PBSystemFunctions.Pos(ls_stname + new PBString(" "), new PBString(" ") + ls_add_stype + new PBString(" "));
			if ((bool)(ll_point_g > new PBInt(0)))
			{

				ls_stname = PBSystemFunctions.Trim(PBSystemFunctions.Mid(ls_stname, new PBInt(1), ll_point_g - new PBInt(1)));
			}
		}

		ls_stname = PBSystemFunctions.WordCap(ls_stname);

		// Street type is uppercased before the f_rs_get_str_type lookup and then word-capitalised,
		// so the stored form is title case whatever case the view holds.
		ls_stype = c__f_rs_get_str_type.f_rs_get_str_type(PBSystemFunctions.Upper(ls_stype));

		ls_stype = PBSystemFunctions.WordCap(ls_stype);

		ls_local = PBSystemFunctions.WordCap(ls_local);
		// The suffix is always the raw Addr_House_Number text, even when that text was also used
		// as the house number.
		ls_suffix = ls_no;

		ll_street_id = new PBInt(0);

		// The Customer setting from the APPLICATION section selects how the property number is
		// formatted; an absent setting gives an empty string and falls through to the padded
		// format.
		ls_pid = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("Customer"), new PBString(""));

		PBString ls_customer = ls_pid;
		// Two customer names use the Assess_Number value as plain text and one uses Assessment_id.
		// All others pad Assess_Number to eight digits, so 1234 becomes "00001234".
		if ((bool)((ls_customer == new PBString("Southern Telnerel Shire Council")) | (ls_customer == new PBString("Central Coast Shire Council"))))
		{
			ls_parish = PBSystemFunctions.String(lc_val);
		}
		else
		{
			if ((bool)(ls_customer == new PBString("Mount Dalmevan Shire Council")))
			{
				ls_parish = PBSystemFunctions.String(ll_new);
			}
			else
			{
				ls_parish = PBSystemFunctions.String(lc_val, new PBString("00000000"));
			}
		}
		// If the conversion yields null, the value is blanked so that the comparison below and the
		// stored property number are never null.
		if ((bool)(PBSystemFunctions.IsNull(ls_parish)))
		{
			ls_parish = new PBString("");
		}
		// With property system "G" and a property number present, matching goes by property number
		// through the filled record; otherwise it goes by the address parts alone. Both calls
		// return a positive id when an existing address is found.
		if ((bool)(istr_property_sys == new PBString("G") & ls_parish != new PBString("")))
		{
			lstr.house_number = ls_tmp_no;
			lstr.house_suffix = ls_suffix;
			lstr.street_name = ls_stname;
			lstr.street_type = ls_stype;
			lstr.locality = ls_local;
			lstr.property_no = ls_parish;
			ll_address_id = c__f_rs_chk_propno_all.f_rs_chk_propno_all(lstr);
		}
		else
		{
			ll_address_id = c__f_rs_chk_addr_all.f_rs_chk_addr_all(ls_tmp_no, ls_suffix, ls_stname, ls_stype, ls_local);
		}

		// A positive id reuses the existing address. Zero or negative builds a new one, adding
		// postcode, confidential "N" and street id 0.
		if ((bool)(ll_address_id > new PBInt(0)))
		{
			ll_rtn = ll_address_id;
			lstr.address_id = ll_rtn;
			lstr.address_ctr = address_ctr;
		}
		else
		{
			lstr.house_number = ls_tmp_no;
			lstr.house_suffix = ls_suffix;
			lstr.street_name = ls_stname;
			lstr.street_type = ls_stype;
			lstr.locality = ls_local;
			lstr.postcode = ls_post;
			lstr.property_no = ls_parish;
			lstr.confidential = new PBString("N");
			lstr.street_id = ll_street_id;
			lstr.address_ctr = address_ctr;
			lstr = PBSystemFunctions.PBClone(ws_new_address(lstr));
		}
		return lstr;
	}

	/// <summary>
	/// Loads one name by Entity_Name_Address_Id, replaces null columns with empty strings and trims
	/// over-long fields, then returns the clone of what ws_new_name gives back.
	/// </summary>
	[PBFunctionAttribute("ws_get_propgov_name", PBModifier.Private, PBFunctionType.Function)]
	private c__name_details ws_get_propgov_name(PBLong name_ctr)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_len = PBLong.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_gname = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_middlen = PBString.DefaultValue;
		PBString ls_org_name = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_fax_no = PBString.DefaultValue;
		PBString ls_org_title = PBString.DefaultValue;
		PBString ls_email_address = PBString.DefaultValue;


		c__name_details name = (c__name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_details));

		IPBValue[] __sql__ = {ls_surname, ls_gname, ls_title, ls_telephone, ls_work_phone, ls_mobile_no, ls_fax_no, ls_email_address};
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new[] { "select ENA_Surname,ENA_Given_Names,ENA_Title,Entity_Phone_number_Private,Entity_Phone_Number_Business,   Entity_Phone_Number_Mobile,Entity_Fax_Number,Entity_Email_Address     from Merit_Names    where Entity_Name_Address_Id = ", "    " }, new IPBValue[] {name_ctr}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {name_ctr}, __sql__, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
		ls_surname = (PBString)__sql__[0];
		ls_gname = (PBString)__sql__[1];
		ls_title = (PBString)__sql__[2];
		ls_telephone = (PBString)__sql__[3];
		ls_work_phone = (PBString)__sql__[4];
		ls_mobile_no = (PBString)__sql__[5];
		ls_fax_no = (PBString)__sql__[6];
		ls_email_address = (PBString)__sql__[7];
		ll_sqlcode = proptransobj.SQLCode;
		if ((bool)PBSystemFunctions.IsNull(ls_surname))
		{
			ls_surname = new PBString("");
		}
		// Company name takes the surname before the 50-character cut, so it keeps the full text.
		ls_org_name = ls_surname;

		ll_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_surname));
		if ((bool)(ll_len > new PBInt(50)))
		{
			ls_surname = PBSystemFunctions.Mid(ls_surname, new PBInt(1), new PBInt(50));
		}
		if ((bool)PBSystemFunctions.IsNull(ls_gname))
		{
			ls_gname = new PBString("");
		}

		// Given names whose trimmed length exceeds 50 are cut to their first 35 characters;
		// shorter values are left whole.
		ll_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_gname));
		if ((bool)(ll_len > new PBInt(50)))
		{
			ls_gname = PBSystemFunctions.Mid(ls_gname, new PBInt(1), new PBInt(35));
		}

		// Initials are only the first character of the given names, so "John Paul" gives "J";
		// empty given names give an empty initial.
		ll_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_gname));
		if ((bool)(ll_len > new PBInt(0)))
		{
			ls_middlen = PBSystemFunctions.Mid(ls_gname, new PBInt(1), new PBInt(1));
		}
		else
		{
			ls_middlen = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_middlen))
		{
			ls_middlen = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_title))
		{
			ls_title = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_telephone))
		{
			ls_telephone = new PBString("");
		}

		// Each phone and fax field is capped at 15 characters, tested on the trimmed length but
		// cut from the untrimmed text.
		ll_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_telephone));
		if ((bool)(ll_len > new PBInt(15)))
		{
			ls_telephone = PBSystemFunctions.Mid(ls_telephone, new PBInt(1), new PBInt(15));
		}

		if ((bool)PBSystemFunctions.IsNull(ls_work_phone))
		{
			ls_work_phone = new PBString("");
		}

		ll_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_work_phone));
		if ((bool)(ll_len > new PBInt(15)))
		{
			ls_work_phone = PBSystemFunctions.Mid(ls_work_phone, new PBInt(1), new PBInt(15));
		}

		if ((bool)PBSystemFunctions.IsNull(ls_mobile_no))
		{
			ls_mobile_no = new PBString("");
		}

		ll_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_mobile_no));
		if ((bool)(ll_len > new PBInt(15)))
		{
			ls_mobile_no = PBSystemFunctions.Mid(ls_mobile_no, new PBInt(1), new PBInt(15));
		}

		if ((bool)PBSystemFunctions.IsNull(ls_fax_no))
		{
			ls_fax_no = new PBString("");
		}

		ll_len = PBSystemFunctions.Len(PBSystemFunctions.Trim(ls_fax_no));
		if ((bool)(ll_len > new PBInt(15)))
		{
			ls_fax_no = PBSystemFunctions.Mid(ls_fax_no, new PBInt(1), new PBInt(15));
		}

		if ((bool)PBSystemFunctions.IsNull(ls_email_address))
		{
			ls_email_address = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull(ls_org_title))
		{
			ls_org_title = new PBString("");
		}
		else
		{
			ls_org_title = PBSystemFunctions.Trim(ls_org_title);
		}
		// For title BUS or CMP the surname moves to company_name and surname is blanked; any other
		// title clears company_name instead.
		if ((bool)(ls_org_title == new PBString("BUS") | ls_org_title == new PBString("CMP")))
		{
			if ((bool)PBSystemFunctions.IsNull(ls_org_name))
			{
				ls_org_name = new PBString("");
			}
			ls_surname = new PBString("");
		}
		else
		{
			ls_org_name = new PBString("");
		}


		name.surname = ls_surname;
		name.given_names = ls_gname;
		name.initials = ls_middlen;
		name.pref_title = ls_title;
		name.company_name = ls_org_name;
		name.telephone = ls_telephone;
		name.work_phone = ls_work_phone;
		name.mobile_no = ls_mobile_no;
		name.fax_no = ls_fax_no;
		name.email_address = ls_email_address;
		name.name_ctr.AssignFrom(name_ctr);

		name = PBSystemFunctions.PBClone(ws_new_name(name));

		return name;
	}

	/// <summary>
	/// Returns linked documents for request_id once user_id and password pass f_check_login. A
	/// failed login returns an empty list carrying the login status and message.
	/// </summary>
	[PBFunctionAttribute("ws_get_edms_links", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__document_list ws_get_edms_links(PBString user_id, PBString password, PBString request_id)
	{
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString mycode = PBString.DefaultValue;
		PBString ini_value = PBString.DefaultValue;
		PBString ls_enable = PBString.DefaultValue;
		PBBoolean lb_login_ok = PBBoolean.DefaultValue;
		c__document_list ldoc_list = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));

		c__login_result lstr_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

		c__nvo_dorsarix lnv_infox = null;
		c__nvo_trim lnv_trim = null;
		c__nvo_dataworks lnv_dw = null;
		c__nvo_objective lnv_obj = null;

		lstr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		lb_login_ok = lstr_login_result.validated;
		ll_sqlcode = lstr_login_result.ws_status;
		mycode = lstr_login_result.ws_message;
		if ((bool)(lb_login_ok == new PBBoolean(false)))
		{
			ldoc_list.ws_status = ll_sqlcode;
			ldoc_list.ws_message = mycode;
		}
		else
		{
			ls_enable = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("InUse"), new PBString("N"));


			// The System setting of DocMgmt selects one of four integration objects, and each is
			// asked for the linked documents with the same user and request ids. Any other value,
			// including the default "None", returns status 0 with "Integration not enabled".
			ini_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("System"), new PBString("None"));

			PBString ls_system = ini_value;
			if ((bool)(ls_system == new PBString("DorsaRix")))
			{
				lnv_infox = (c__nvo_dorsarix)CreateInstance(typeof(c__nvo_dorsarix));
				ldoc_list = PBSystemFunctions.PBClone(lnv_infox.of_get_linked_docs(user_id, request_id));
			}
			else
			{
				if ((bool)(ls_system == new PBString("TrimContext6")))
				{
					lnv_trim = (c__nvo_trim)CreateInstance(typeof(c__nvo_trim));
					ldoc_list = PBSystemFunctions.PBClone(lnv_trim.of_get_linked_docs(user_id, request_id));
				}
				else
				{
					if ((bool)(ls_system == new PBString("Dataworks")))
					{
						lnv_dw = (c__nvo_dataworks)CreateInstance(typeof(c__nvo_dataworks));
						ldoc_list = PBSystemFunctions.PBClone(lnv_dw.of_get_linked_docs(user_id, request_id));
					}
					else
					{
						if ((bool)(ls_system == new PBString("Objective")))
						{
							lnv_obj = (c__nvo_objective)CreateInstance(typeof(c__nvo_objective));
							ldoc_list = PBSystemFunctions.PBClone(lnv_obj.of_get_linked_docs(user_id, request_id));
						}
						else
						{
							ldoc_list.ws_message = new PBString("Integration not enabled");
							ldoc_list.ws_status = new PBInt(0);
						}
					}
				}
			}
		}

		// mycode still holds the login message, not any integration result. Pos returns 0 when
		// "database" is absent, and only then is the application's sqlca connection stopped before
		// returning.
		ll_pos = PBSystemFunctions.Pos(mycode, new PBString("database"));
		if ((bool)(ll_pos == new PBInt(0)))
		{
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
		}
		return ldoc_list;
	}

}
