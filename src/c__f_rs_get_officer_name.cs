/*
 * Builds a display name for a staff code from sr_responsible. It first matches the code against
 * responsible_code, and only when that select reports a nonzero SQLCode does it retry against
 * user_id. The second selected column, given_names, lands in l_civtitle and is placed before the
 * surname. An empty code returns "" without touching the database.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroup("f_rs_get_officer_name", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_get_officer_name : PBFunction_Object
{
	
	[PBFunction("f_rs_get_officer_name", PBModifier.None, PBFunctionType.Function)]
	public static PBString f_rs_get_officer_name(PBString a_code)
	{
		PBLong ll_rtn;
		PBString ls_name;
		PBString l_surname;
		PBString l_civtitle;
		PBString l_staff;
		l_staff = a_code;

		l_surname = "";
		l_civtitle = "";

		if (l_staff == "")
		{
			return "";
		}

		IPBValue[] la_outputs = new IPBValue[2];
		la_outputs[0] = l_surname;
		la_outputs[1] = l_civtitle;
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {l_staff}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_staff}, la_outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		l_surname = (PBString) la_outputs[0];
		l_civtitle = (PBString) la_outputs[1];
		ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;

		// Any nonzero SQLCode, including row not found, triggers the user_id lookup. A code that
		// matches neither column therefore leaves ll_rtn nonzero after both selects.
		if (ll_rtn != 0)
		{
			IPBValue[] la_user_outputs = new IPBValue[2];
			la_user_outputs[0] = l_surname;
			la_user_outputs[1] = l_civtitle;
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select surname,given_names     from sr_responsible    where user_id = ", " "}, new IPBValue[] {l_staff}), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[] {l_staff}, la_user_outputs, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			l_surname = (PBString) la_user_outputs[0];
			l_civtitle = (PBString) la_user_outputs[1];
			ll_rtn = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		}

		// Null columns are blanked only after a successful select, so a person with no given names
		// yields " Lee" rather than a null result.
		if (ll_rtn == 0)
		{
			if (PBSystemFunctions.IsNull(l_surname))
			{
				l_surname = "";
			}

			if (PBSystemFunctions.IsNull(l_civtitle))
			{
				l_civtitle = "";
			}
		}
		// For given_names "Ann " and surname " Lee" the result is "Ann Lee". Two empty columns
		// give a single space.
		ls_name = PBSystemFunctions.Trim(l_civtitle)+" "+PBSystemFunctions.Trim(l_surname);

		return ls_name;
	}
}
