/*
 * Looks up one name record by numeric key and returns a display name made from its title, given
 * names and surname, cut to at most 100 characters. Each method runs a single-row select through
 * the transaction object proptransobj and reads the fetched columns back by position. It then
 * turns null columns into empty strings, joins the name parts with spaces and trims the result.
 * of_get_propgov_email_addrs reads Merit_Names. of_get_authority_email_addrs reads ev_name, adds a
 * middle name and blanks placeholder titles. Phone, fax and email columns are fetched and
 * null-checked, but the returned string uses only the name fields.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	#region Functions
	/// <summary>
	/// Returns the trimmed title, forenames and surname of the Merit_Names row whose
	/// Entity_Name_Address_Id equals a_key_id.
	/// </summary>
	[PBFunction("of_get_propgov_email_addrs", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_propgov_email_addrs(PBLong a_key_id)
	{
		// Local variable declarations
		PBLong ll_key_id = PBLong.DefaultValue;
		PBLong ll_sql_code = PBLong.DefaultValue;
		PBString ls_all_emails = PBString.DefaultValue;
		PBString ls_forenames = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_private = PBString.DefaultValue;
		PBString ls_business = PBString.DefaultValue;
		PBString ls_mobile = PBString.DefaultValue;
		PBString ls_fax = PBString.DefaultValue;
		PBString ls_other = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_right = PBString.DefaultValue;

		ll_key_id = a_key_id;
		// Array position decides where each selected column lands, in the order surname,
		// forenames, title, three phone numbers, fax, email. The order and the count of eight must
		// match the select's column list and the output-info and data-type arrays below.
		IPBValue[] lv_into = new IPBValue[] { ls_surname, ls_forenames, ls_title, ls_private, ls_business, ls_mobile, ls_fax, ls_email };
		IntPtr lp_rtthis = PBSession.CurrentSession.rtthis;
		// The SQL text is split into two fragments around the key, which is passed in as the
		// single input value ll_key_id.
		DBStatement lst_select = new DBStatement(new string[] {
  "select ENA_Surname,ENA_Given_Names,ENA_Title,Entity_Phone_Number_Private," + 
  "Entity_Phone_Number_Business,   Entity_Phone_Number_Mobile,Entity_Fax_Number,E" + 
  "ntity_Email_Address     from Merit_Names    where Entity_Name_Address_Id = ",
  "    " }, new IPBValue[] { ll_key_id });
		DBStatement lst_select_into = new DBStatement(lst_select, new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
		IPBValue[] lv_args = new IPBValue[] { ll_key_id };
		PBSQL.Select(lp_rtthis, lst_select_into, lv_args, lv_into, new PBDataType[] {
			PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
		// Results are taken from lv_into by index, so each index must match the column order of
		// the select.
		ls_surname = (PBString)lv_into[0];
		ls_forenames = (PBString)lv_into[1];
		ls_title = (PBString)lv_into[2];
		ls_private = (PBString)lv_into[3];
		ls_business = (PBString)lv_into[4];
		ls_mobile = (PBString)lv_into[5];
		ls_fax = (PBString)lv_into[6];
		ls_email = (PBString)lv_into[7];
		ll_sql_code = proptransobj.SQLCode;
		// A null column becomes an empty string so the concatenation below always has text to
		// join. Surname and forenames are also trimmed, but title is only null-checked here.
		if ((bool)PBSystemFunctions.IsNull(ls_surname))
		{
			ls_surname = new PBString("");
		}
		else
		{
			ls_surname = PBSystemFunctions.Trim(ls_surname);
		}

		if ((bool)PBSystemFunctions.IsNull(ls_forenames))
		{
			ls_forenames = new PBString("");
		}
		else
		{
			ls_forenames = PBSystemFunctions.Trim(ls_forenames);
		}

		if ((bool)PBSystemFunctions.IsNull(ls_private))
		{
			ls_private = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_business))
		{
			ls_business = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_mobile))
		{
			ls_mobile = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_other))
		{
			ls_other = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_fax))
		{
			ls_fax = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_email))
		{
			ls_email = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_title))
		{
			ls_title = new PBString("");
		}
		ls_all_emails = new PBString("");
		// The outer Trim drops spaces left by empty leading parts. For example, an empty title
		// with "Ann" and "Lee" gives " Ann Lee", which becomes "Ann Lee". An empty middle part is
		// not collapsed: "Mr", "" and "Lee" give "Mr  Lee" with two spaces.
		ls_right = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_forenames + new PBString(" ") + ls_surname);
		ls_all_emails += ls_right;
		// ll_sql_code is reused to hold the length of the joined name, which replaces the SQLCode
		// stored earlier.
		ll_sql_code = PBSystemFunctions.Len(ls_all_emails);
		// Names longer than 100 characters keep only their first 100; a 130-character name loses
		// its last 30.
		if ((bool)(ll_sql_code > new PBLong(100)))
		{
			ls_all_emails = PBSystemFunctions.Mid(ls_all_emails, new PBLong(1), new PBLong(100));
		}

		return ls_all_emails;
	}

	/// <summary>
	/// Returns the display name of the ev_name row whose name_num equals a_key_id, with any middle
	/// name after the given name.
	/// </summary>
	[PBFunction("of_get_authority_email_addrs", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBString of_get_authority_email_addrs(PBLong a_key_id)
	{
		// Local variable declarations
		PBLong ll_key_id = PBLong.DefaultValue;
		PBLong ll_sql_code = PBLong.DefaultValue;
		PBString ls_all_emails = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_name = PBString.DefaultValue;
		PBString ls_middle_name = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_home_1_phn = PBString.DefaultValue;
		PBString ls_bus_phn = PBString.DefaultValue;
		PBString ls_mobile_phn = PBString.DefaultValue;
		PBString ls_bus_fax = PBString.DefaultValue;
		PBString ls_other = PBString.DefaultValue;
		PBString ls_email_adr = PBString.DefaultValue;
		PBString ls_right = PBString.DefaultValue;

		ll_key_id = a_key_id;
		// Nine columns are fetched here. The order surname, given name, middle name, title,
		// phones, fax, email must match the select and the nine output infos and types.
		IPBValue[] lv_into = new IPBValue[] { ls_surname, ls_given_name, ls_middle_name, ls_title, ls_home_1_phn, ls_bus_phn, ls_mobile_phn, ls_bus_fax, ls_email_adr };
		IntPtr lp_rtthis = PBSession.CurrentSession.rtthis;
		DBStatement lst_select = new DBStatement(new string[] {
  "select surname,given_name,middle_name,title,home_1_phn,bus_phn,mobile_phn,bus" + 
  "_fax,email_adr     from ev_name    where name_num = ",
  "    " }, new IPBValue[] { ll_key_id });
		DBStatement lst_select_into = new DBStatement(lst_select, new DBOutputVarInfo[] {
			new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
		IPBValue[] lv_args = new IPBValue[] { ll_key_id };
		PBSQL.Select(lp_rtthis, lst_select_into, lv_args, lv_into, new PBDataType[] {
			PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj);
		ls_surname = (PBString)lv_into[0];
		ls_given_name = (PBString)lv_into[1];
		ls_middle_name = (PBString)lv_into[2];
		ls_title = (PBString)lv_into[3];
		ls_home_1_phn = (PBString)lv_into[4];
		ls_bus_phn = (PBString)lv_into[5];
		ls_mobile_phn = (PBString)lv_into[6];
		ls_bus_fax = (PBString)lv_into[7];
		ls_email_adr = (PBString)lv_into[8];
		ll_sql_code = proptransobj.SQLCode;
		if ((bool)PBSystemFunctions.IsNull(ls_surname))
		{
			ls_surname = new PBString("");
		}
		else
		{
			ls_surname = PBSystemFunctions.Trim(ls_surname);
		}

		if ((bool)PBSystemFunctions.IsNull(ls_given_name))
		{
			ls_given_name = new PBString("");
		}
		else
		{
			ls_given_name = PBSystemFunctions.Trim(ls_given_name);
		}

		if ((bool)PBSystemFunctions.IsNull(ls_middle_name))
		{
			ls_middle_name = new PBString("");
		}
		else
		{
			ls_middle_name = PBSystemFunctions.Trim(ls_middle_name);
		}
		// A middle name is added only when it is non-empty, which avoids a trailing space. For
		// example, "Ann" and "Marie" become "Ann Marie".
		if ((bool)(ls_middle_name != new PBString("")))
		{
			ls_given_name += new PBString(" ") + ls_middle_name;
		}

		if ((bool)PBSystemFunctions.IsNull(ls_home_1_phn))
		{
			ls_home_1_phn = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_bus_phn))
		{
			ls_bus_phn = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_mobile_phn))
		{
			ls_mobile_phn = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_other))
		{
			ls_other = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_bus_fax))
		{
			ls_bus_fax = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_email_adr))
		{
			ls_email_adr = new PBString("");
		}

		if ((bool)PBSystemFunctions.IsNull(ls_title))
		{
			ls_title = new PBString("");
		}
		else
		{
			ls_title = PBSystemFunctions.Trim(ls_title);
		}
		// After trimming, a title of exactly "Company" or "Unknown" is blanked, so it never leads
		// the result.
		if ((bool)(ls_title == new PBString("Company") | ls_title == new PBString("Unknown")))
		{
			ls_title = new PBString("");
		}
		ls_all_emails = new PBString("");
		// For example, title "Dr", given "Ann Marie" and surname "Lee" give "Dr Ann Marie Lee". A
		// blanked title leaves a leading space, which Trim removes.
		ls_right = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_given_name + new PBString(" ") + ls_surname);
		ls_all_emails += ls_right;
		ll_sql_code = PBSystemFunctions.Len(ls_all_emails);
		// The same 100-character cap as the other method applies, and Mid keeps characters 1
		// through 100.
		if ((bool)(ll_sql_code > new PBLong(100)))
		{
			ls_all_emails = PBSystemFunctions.Mid(ls_all_emails, new PBLong(1), new PBLong(100));
		}

		return ls_all_emails;
	}
	#endregion Functions
}
