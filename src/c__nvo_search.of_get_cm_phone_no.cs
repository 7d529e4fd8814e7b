/*
 * Builds a person's display name from one database row and returns it as a string of at most 100
 * characters. Each method binds the numeric key into a single-row select run through proptransobj
 * and reads the columns back from the output array in select order. It then turns null name parts
 * into empty strings, joins title, first name and last name with spaces, trims the result and cuts
 * it to 100 characters. of_get_lynx_phone_no also runs a second select to turn the client's
 * numeric Type into a title text.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
	/// <summary>
	/// Reads FirstName, LastName and Title from NA_Associate for the given AssociateID and returns
	/// them as "Title FirstName LastName", trimmed and cut to 100 characters.
	/// </summary>
	[PBFunction("of_get_cm_phone_no", PBModifier.None, PBFunctionType.Function)]
	public virtual PBString of_get_cm_phone_no(PBLong a_key_id)
	{
		PBLong li_associateid = PBLong.DefaultValue;
		PBLong li_sqlcode = PBLong.DefaultValue;
		PBString ls_first_name = PBString.DefaultValue;
		PBString ls_first_name_1 = PBString.DefaultValue;
		PBString ls_first_name_2 = PBString.DefaultValue;
		PBString ls_first_name_3 = PBString.DefaultValue;
		PBString ls_return = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		li_associateid = a_key_id;
		DBStatement n_cst_sqlstatement100001;
		// The slot order must match the select list: FirstName into ls_first_name, LastName into
		// ls_first_name_1, Title into ls_first_name_2 and CompanyName into ls_first_name_3.
		IPBValue[] pbboundvalue2000482 = new IPBValue[4] { ls_first_name, ls_first_name_1, ls_first_name_2, ls_first_name_3 };
		IPBValue[] pbboundvalue2000484 = new IPBValue[1] { li_associateid };
		PBDataType[] pboutputtypes2000483 = new PBDataType[4] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
		// The two text fragments surround the one bound value, so li_associateid is placed right
		// after "AssociateID =".
		n_cst_sqlstatement100001 = new DBStatement(new DBStatement(new string[2] { "select FirstName,LastName,Title,CompanyName     from NA_Associate    where AssociateID = ", " " }, new IPBValue[1] { li_associateid }), new DBOutputVarInfo[4] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, n_cst_sqlstatement100001, pbboundvalue2000484, pbboundvalue2000482, pboutputtypes2000483, proptransobj);
		// The results are read back from the output array rather than from the original locals.
		ls_first_name = (PBString)pbboundvalue2000482[0];
		ls_first_name_1 = (PBString)pbboundvalue2000482[1];
		ls_first_name_2 = (PBString)pbboundvalue2000482[2];
		ls_first_name_3 = (PBString)pbboundvalue2000482[3];
		li_sqlcode = proptransobj.SQLCode;
		// Empty strings stand in for nulls so that a null column cannot make the joined name null.
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name)))
		{
			ls_first_name = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_first_name_1))
		{
			ls_first_name_1 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)ls_first_name_2))
		{
			ls_first_name_2 = new PBString("");
		}
		// The CompanyName value is dropped here; the variable is reset and reused to hold the
		// result.
		ls_first_name_3 = new PBString("");
		// Trim removes only outer spaces. With Title "Mr", FirstName "Ann" and a null LastName,
		// the text "Mr Ann " becomes "Mr Ann". An empty FirstName leaves two spaces inside, as in
		// "Mr  Smith".
		ls_name = PBSystemFunctions.Trim(ls_first_name_2 + (new PBString(" ")) + ls_first_name + (new PBString(" ")) + ls_first_name_1);
		ls_first_name_3 += ls_name;
		// li_sqlcode is reused here to hold the length of the result.
		li_sqlcode = PBSystemFunctions.Len(ls_first_name_3);
		// A result of 101 or more characters keeps only its first 100, taken from position 1.
		if ((bool)(li_sqlcode > (new PBInt(100))))
		{
			ls_first_name_3 = PBSystemFunctions.Mid(ls_first_name_3, (new PBInt(1)), (new PBInt(100)));
		}
		return ls_first_name_3;
	}

	/// <summary>
	/// Reads a Clients row by Client key, looks up the title text for its Type, and returns "Title
	/// Name1 Surname", trimmed and cut to 100 characters.
	/// </summary>
	[PBFunction("of_get_lynx_phone_no", PBModifier.None, PBFunctionType.Function)]
	public virtual PBString of_get_lynx_phone_no(PBLong a_key_id)
	{
		PBLong li_clientid = PBLong.DefaultValue;
		PBLong li_sqlcode = PBLong.DefaultValue;
		PBLong li_type = PBLong.DefaultValue;
		PBString ls_first_name = PBString.DefaultValue;
		PBString ls_first_name_1 = PBString.DefaultValue;
		PBString ls_first_name_2 = PBString.DefaultValue;
		PBString ls_first_name_3 = PBString.DefaultValue;
		PBString ls_first_name_4 = PBString.DefaultValue;
		PBString ls_first_name_5 = PBString.DefaultValue;
		PBString ls_first_name_6 = PBString.DefaultValue;
		PBString ls_first_name_7 = PBString.DefaultValue;
		PBString ls_first_name_8 = PBString.DefaultValue;
		PBString ls_return = PBString.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		li_clientid = a_key_id;
		DBStatement n_cst_sqlstatement100001;
		// The slots follow the select list: Surname, Name1, Title (a Long into li_type), PhoneAH,
		// PhoneBH, PhoneMobile, Fax, then Email into ls_first_name_8 and CompanyName into
		// ls_first_name_7.
		IPBValue[] pbboundvalue2000485 = new IPBValue[9] { ls_first_name_1, ls_first_name_2, li_type, ls_first_name_3, ls_first_name_4, ls_first_name_5, ls_first_name_6, ls_first_name_8, ls_first_name_7 };
		IPBValue[] pbboundvalue2000487 = new IPBValue[1] { li_clientid };
		PBDataType[] pboutputtypes2000486 = new PBDataType[9] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String };
		n_cst_sqlstatement100001 = new DBStatement(new DBStatement(new string[2] { "select Surname,Name1,Title,PhoneAH,PhoneBH,PhoneMobile,Fax,Email,CompanyName     from Clients    where Client = ", "    " }, new IPBValue[1] { li_clientid }), new DBOutputVarInfo[9] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
		PBSQL.Select(PBSession.CurrentSession.rtthis, n_cst_sqlstatement100001, pbboundvalue2000487, pbboundvalue2000485, pboutputtypes2000486, proptransobj);
		ls_first_name_1 = (PBString)pbboundvalue2000485[0];
		ls_first_name_2 = (PBString)pbboundvalue2000485[1];
		li_type = (PBLong)pbboundvalue2000485[2];
		ls_first_name_3 = (PBString)pbboundvalue2000485[3];
		ls_first_name_4 = (PBString)pbboundvalue2000485[4];
		ls_first_name_5 = (PBString)pbboundvalue2000485[5];
		ls_first_name_6 = (PBString)pbboundvalue2000485[6];
		ls_first_name_8 = (PBString)pbboundvalue2000485[7];
		ls_first_name_7 = (PBString)pbboundvalue2000485[8];
		li_sqlcode = proptransobj.SQLCode;
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name_1)))
		{
			ls_first_name_1 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name_2)))
		{
			ls_first_name_2 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name_3)))
		{
			ls_first_name_3 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name_4)))
		{
			ls_first_name_4 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name_5)))
		{
			ls_first_name_5 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name_7)))
		{
			ls_first_name_7 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name_6)))
		{
			ls_first_name_6 = new PBString("");
		}
		if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name_8)))
		{
			ls_first_name_8 = new PBString("");
		}
		// The Types lookup runs only when Title is neither null nor 0. Otherwise ls_first_name
		// keeps its initial DefaultValue as the title part.
		if (!(bool)(PBSystemFunctions.IsNull((PBAny)li_type) | (li_type == (new PBLong(0)))))
		{
			DBStatement n_cst_sqlstatement100002;
			IPBValue[] pbboundvalue2000488 = new IPBValue[1] { ls_first_name };
			IPBValue[] pbboundvalue2000490 = new IPBValue[1] { li_type };
			PBDataType[] pboutputtypes2000489 = new PBDataType[1] { PBDataType.String };
			// Reads the TName text for the client's type code. A null TName is replaced by an
			// empty string below.
			n_cst_sqlstatement100002 = new DBStatement(new DBStatement(new string[2] { "select TName     from Types    where Type = ", " " }, new IPBValue[1] { li_type }), new DBOutputVarInfo[1] { new DBOutputVarInfo(false) });
			PBSQL.Select(PBSession.CurrentSession.rtthis, n_cst_sqlstatement100002, pbboundvalue2000490, pbboundvalue2000488, pboutputtypes2000489, proptransobj);
			ls_first_name = (PBString)pbboundvalue2000488[0];
			if ((bool)PBSystemFunctions.IsNull((PBAny)(ls_first_name)))
			{
				ls_first_name = new PBString("");
			}
		}
		ls_return = new PBString("");
		// The title comes first, then Name1, then Surname. For example, TName "Dr", Name1 "Li" and
		// Surname "Wu" give "Dr Li Wu".
		ls_name = PBSystemFunctions.Trim(ls_first_name + (new PBString(" ")) + ls_first_name_2 + (new PBString(" ")) + ls_first_name_1);
		ls_return += ls_name;
		li_sqlcode = PBSystemFunctions.Len(ls_return);
		// The 100-character limit works as in of_get_cm_phone_no.
		if ((bool)(li_sqlcode > (new PBInt(100))))
		{
			ls_return = PBSystemFunctions.Mid(ls_return, (new PBInt(1)), (new PBInt(100)));
		}
		return ls_return;
	}

}
