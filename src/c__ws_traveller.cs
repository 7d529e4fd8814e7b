/*
 * Connects a transaction object to the property-system database named by the sys_property column
 * of sr_parameters. The one-letter code picks an INI section, and that section's DBMS, Database,
 * ServerName, LogID, LogPass and DBParm settings fill the proptransobj field before connecting;
 * the last three are optionally decrypted. Failure is reported through ws_status -1 and a text in
 * ws_message. The connected transaction stays in proptransobj for later use.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_traveller", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl", null)]
public partial class c__ws_traveller : PBNonVisualObject
{
	#region User Methods
	//----------------         ws_connect_prop_sys                        ------       @line 22 @file ws_traveller.srf
	[PBFunction("ws_connect_prop_sys", PBModifier.Private, PBFunctionType.Other)]
	private c__db_connection_result ws_connect_prop_sys()
	{
		//--------------------------------------------------------------
		//  Description  : Function to connect to a property database.
		//            Return = -1  : Failure (ws_message = failure reason)
		//                      0  : Success
		//--------------------------------------------------------------

		PBString ls_property_sys, ls_section = PBString.DefaultValue, ls_logpass, ls_inifile, ls_encrypted, ls_password;
		PBLong ll_sqlcode;
		// Created through the session rather than this object so it can be handed back to the
		// caller.
		c__db_connection_result ws_message = null;
		c__vl_cst_encryptor lds_encryptor = null;
		ws_message = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));

		lds_encryptor = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));

		// Each call replaces proptransobj with a new transaction, and whatever it held before is
		// not disconnected here.
		proptransobj = (PBTransaction)CreateInstance(typeof(PBTransaction));

		// Key handed to of_decrypt for every encrypted INI value below.
		ls_password = new PBString("ENCRYPTION_KEY_PLACEHOLDER");
		// Set before the connect so the session opens with AutoCommit off.
		proptransobj.AutoCommit = (PBBoolean)(false);

		ls_inifile = (Sybase.PowerBuilder.PBString)"c:\\visiondb.ini";



		IPBValue[] lv_outputs = new IPBValue[] { ls_property_sys = PBString.DefaultValue };
		// Singleton select through the application's default transaction sqlca. The value lands in
		// lv_outputs[0] and is copied out below.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select sys_property     from sr_parameters "}, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, lv_outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		ls_property_sys = (PBString)lv_outputs[0];
		// The instance variable keeps the untrimmed code, while the branch below compares the
		// trimmed copy.
		istr_property_sys = ls_property_sys;

		ls_property_sys = Sybase.PowerBuilder.PBSystemFunctions.Trim(ls_property_sys);
		// Maps codes to INI section names. For example, "F" and "Z" both give Fujitsu, and "V" and
		// "W" both give Authority.
		if ((bool)((ls_property_sys == (new PBString("A")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Aquarate";
		}
		else if ((bool)((ls_property_sys == (new PBString("C")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Community";
		}
		else if ((bool)((ls_property_sys == (new PBString("P")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Proclaim";
		}
		else if ((bool)((ls_property_sys == (new PBString("F")) | ls_property_sys == (new PBString("Z")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Fujitsu";
		}
		else if ((bool)((ls_property_sys == (new PBString("G")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Prop.Gov";
		}
		else if ((bool)((ls_property_sys == (new PBString("S")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Generic";
		}
		else if ((bool)((ls_property_sys == (new PBString("V")) | ls_property_sys == (new PBString("W")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Authority";
		}
		else if ((bool)((ls_property_sys == (new PBString("B")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Pathway";
		}
		else if ((bool)((ls_property_sys == (new PBString("D")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Pathway_Oracle";
		}
		else if ((bool)((ls_property_sys == (new PBString("M")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Council Manager";
		}
		else if ((bool)((ls_property_sys == (new PBString("L")))))
		{
			ls_section = (Sybase.PowerBuilder.PBString)"Lynx";
		}
		else
		{
			// Flow does not stop here. The INI reads and connect still run with ls_section at its
			// default, and a failed connect below overwrites this message.
			ws_message.ws_status = (PBLong)(new PBInt(-1));
			ws_message.ws_message = (PBString)("No Property System Connected");
		}



		// Only an exact "Y" switches on decryption. A missing key reads as "N", so the values are
		// used as stored.
		ls_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_section, new PBString("Encrypted"), new PBString("N"));



		// ls_logpass is reused as scratch for LogID, LogPass and DBParm in turn. Missing keys come
		// back as a single space.
		ls_logpass = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_section, new PBString("LogID"), new PBString(" "));


		if (!(bool)((ls_encrypted == (PBString)("Y"))))
		{
			proptransobj.LogID = ls_logpass;
		}
		else
		{
			proptransobj.LogID = lds_encryptor.of_decrypt(ls_logpass, ls_password);
		}



		ls_logpass = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_section, new PBString("LogPass"), new PBString(" "));



		if (!(bool)((ls_encrypted == (PBString)("Y"))))
		{
			proptransobj.LogPass = ls_logpass;
		}
		else
		{
			proptransobj.LogPass = lds_encryptor.of_decrypt(ls_logpass, ls_password);
		}



		proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_section, new PBString("DBMS"), new PBString(" "));

		proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_section, new PBString("DataBase"), new PBString(" "));

		proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_section, new PBString("ServerName"), new PBString(" "));


		ls_logpass = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_section, new PBString("DBParm"), new PBString(" "));


		if (!(bool)((ls_encrypted == (PBString)("Y"))))
		{
			proptransobj.DBParm = ls_logpass;
		}
		else
		{
			proptransobj.DBParm = lds_encryptor.of_decrypt(ls_logpass, ls_password);
		}

		// Runs after the optional decryption, so the driver options are prefixed in clear text.
		// For example, a stored DBParm "DSN=x" becomes
		// "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',DSN=x".
		proptransobj.DBParm = (PBString)("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + proptransobj.DBParm;



		//Destroy lds_encryptor
		((IPBSession)PBSession.CurrentSession).DestroyObject(lds_encryptor);

		// Connects proptransobj. The outcome is read from its SQLCode, not from a return value.
		PBSQL.Start(PBSession.CurrentSession.rtthis, proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
		ll_sqlcode = proptransobj.SQLCode;
		// Any nonzero code, positive or negative, counts as failure and appends the driver's
		// SQLErrText to the message.
		if ((bool)((ll_sqlcode != (PBLong)(new PBInt(0)))))
		{
			ws_message.ws_status = (PBLong)(new PBInt(-1));
			ws_message.ws_message = (PBString)("Error - Cannot Connect to the Property Database: ") + proptransobj.SQLErrText;
		}
		return ws_message;
	}
	#endregion
}
