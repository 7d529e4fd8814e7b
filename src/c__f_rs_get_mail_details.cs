/*
 * Builds a mail details structure holding a mail profile name and password, read through the
 * application's default transaction (sqlca). A USE_LOCAL_INI flag in SR_RESPONSIBLE picks the
 * source. With 'Y', the values come from a per-user .ini file in a folder stored in the database.
 * Otherwise they come from the user's SR_RESPONSIBLE row, falling back to SR_PARAMETERS when that
 * row has no profile name. A message box is shown when no profile name results, but the structure
 * is returned either way, holding the null or empty name.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using System.Runtime.CompilerServices;
[PBGroup("f_rs_get_mail_details", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl")]
public class c__f_rs_get_mail_details : PBFunction_Object
{

	[PBFunction("f_rs_get_mail_details", PBModifier.None, PBFunctionType.GlobalFunction)]
	public static c__st_rs_mail_details f_rs_get_mail_details()
	{
		PBString ls_profile_name = PBString.DefaultValue;
		PBString ls_profile_password = PBString.DefaultValue;
		PBString ls_use_alt_file = PBString.DefaultValue;
		PBString ls_profile_path = PBString.DefaultValue;
		PBString ls_mail_file = PBString.DefaultValue;
		c__st_rs_mail_details st_rs_mail_details = (c__st_rs_mail_details) ((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_mail_details));
		PBString s_username = PBString.DefaultValue;
		// Shows the hourglass cursor while the queries below run.
		Sybase.PowerBuilder.Web.PBSystemFunctions.SetPointer(new PBPointerValue(PBPointer.HourGlass));
		IPBValue[] p_host_vars = new IPBValue[] { ls_use_alt_file };
		IntPtr rtthis = PBSession.CurrentSession.rtthis;
		// s_username is bound after 'USER_ID = ' as the only host variable. Here the output array
		// is the one named p_host_vars, and its single slot is read back below.
		DBStatement statement1 = new DBStatement(new DBStatement(new string[] { "select USE_LOCAL_INI     from SR_RESPONSIBLE    WHERE USER_ID = ", " " }, new IPBValue[] { s_username }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(rtthis, statement1, new IPBValue[] { s_username }, p_host_vars, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_use_alt_file = (PBString) p_host_vars[0];
		// Any value other than an exact 'Y' takes the database route in the else branch.
		if (ls_use_alt_file == "Y")
		{
			p_host_vars = new IPBValue[] { ls_profile_path };
			IntPtr p_rtthis = PBSession.CurrentSession.rtthis;
			DBStatement statement2 = new DBStatement(new DBStatement(new string[] { "select LOCAL_INI_FILE     from SR_RESPONSIBLE    WHERE USER_ID = ", " " }, new IPBValue[] { s_username }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(p_rtthis, statement2, new IPBValue[] { s_username }, p_host_vars, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_profile_path = (PBString) p_host_vars[0];
			// The path is the stored folder, a backslash, the user id and '.ini'; for example,
			// folder C:\Mail and user id ABC give C:\Mail\ABC.ini.
			ls_mail_file = ls_profile_path + @"\" + s_username + ".ini";
			if (Sybase.PowerBuilder.Web.PBSystemFunctions.FileExists(ls_mail_file))
			{
				// Both values come from the [MailDetails] section, under the keys Profile and
				// Password, with "" when a key is missing.
				ls_profile_name = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_mail_file, "MailDetails", "Profile", "");
				ls_profile_password = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_mail_file, "MailDetails", "Password", "");
			}
			else
			{
				// With no .ini file, the name is set to null, which triggers the message box
				// below; the password keeps its initial value.
				ls_profile_name.SetNull();
			}
		}
		else
		{
			p_host_vars = new IPBValue[] { ls_profile_name };
			IntPtr p_rtthis = PBSession.CurrentSession.rtthis;
			DBStatement statement2 = new DBStatement(new DBStatement(new string[] { "select PROFILE_NAME     from SR_RESPONSIBLE    WHERE USER_ID = ", " " }, new IPBValue[] { s_username }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(p_rtthis, statement2, new IPBValue[] { s_username }, p_host_vars, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_profile_name = (PBString) p_host_vars[0];
			p_host_vars = new IPBValue[] { ls_profile_password };
			p_rtthis = PBSession.CurrentSession.rtthis;
			DBStatement statement3 = new DBStatement(new DBStatement(new string[] { "select PROFILE_PASSWORD     from SR_RESPONSIBLE    WHERE USER_ID = ", " " }, new IPBValue[] { s_username }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(p_rtthis, statement3, new IPBValue[] { s_username }, p_host_vars, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_profile_password = (PBString) p_host_vars[0];
			// An empty or null user profile name replaces both the name and the password with the
			// SR_PARAMETERS values, so a user-specific password is not paired with the shared
			// name.
			if (PBSystemFunctions.IsNull(ls_profile_name) | (PBSystemFunctions.Len(ls_profile_name) < 1))
			{
				p_host_vars = new IPBValue[] { ls_profile_name };
				p_rtthis = PBSession.CurrentSession.rtthis;
				// SR_PARAMETERS is read with no where clause and no host variable, so the value
				// comes from whichever row the select returns.
				DBStatement statement4 = new DBStatement(new DBStatement(new string[] { "select PROFILE_NAME     from SR_PARAMETERS " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(p_rtthis, statement4, null, p_host_vars, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_profile_name = (PBString) p_host_vars[0];
				p_host_vars = new IPBValue[] { ls_profile_password };
				p_rtthis = PBSession.CurrentSession.rtthis;
				DBStatement statement = new DBStatement(new DBStatement(new string[] { "select PROFILE_PASSWORD     from SR_PARAMETERS " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
				PBSQL.Select(p_rtthis, statement, null, p_host_vars, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_profile_password = (PBString) p_host_vars[0];
			}
		}
		st_rs_mail_details.s_mail_profile_name = ls_profile_name;
		st_rs_mail_details.s_mail_profile_password = ls_profile_password;
		// A null name and a zero-length name both count as missing; the warning does not stop the
		// structure from being returned.
		if (PBSystemFunctions.IsNull(st_rs_mail_details.s_mail_profile_name) | (PBSystemFunctions.Len(st_rs_mail_details.s_mail_profile_name) < 1))
		{
			Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox("Mail Error.", "Unable to find a Mail Profile Name, Mail will not be sent. Please contact Support.", new PBIconValue(PBIcon.StopSign));
		}
		return st_rs_mail_details;
	}
}
