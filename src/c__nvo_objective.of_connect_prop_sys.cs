/*
 * Opens a connection to a property-system database and reports the outcome in a result object. It
 * reads a one-letter property type code from sr_parameters through the application's default
 * transaction and maps it to an INI section name. It builds a new transaction from that section,
 * decrypting the logon and DBParm values when the section says they are encrypted, then connects.
 * The queried code stays in istr_prop_type and the transaction stays in proptransobj, so both
 * remain available after the call.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup(@"nvo_objective", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_objective : PBNonVisualObject
{
	#region events

	[PBEvent("create")]
	public override void create()
	{
		base.create();
		// The constructor event fires only after base create has run, so handlers see a fully
		// initialised object.
		this.TriggerEvent(new PBString("constructor"));
		return;
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		// The destructor event fires before base destroy, so handlers can still use the object's
		// state.
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
		return;
	}

	#endregion


	[PBVariable(VariableTypeKind.Instance, @"il_cnt", null, @"nvo_objective", null, null, PBModifier.Public, @"")] public PBLong il_cnt = PBLong.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, @"istr_mt", null, @"nvo_objective", null, null, PBModifier.Public, @""), PBArray(typeof(PBString))] public PBUnboundedStringArray istr_mt = new PBUnboundedStringArray();
	[PBVariable(VariableTypeKind.Instance, @"istr_md", null, @"nvo_objective", null, null, PBModifier.Public, @""), PBArray(typeof(PBString))] public PBUnboundedStringArray istr_md = new PBUnboundedStringArray();
	[PBVariable(VariableTypeKind.Instance, @"istr_header", null, @"nvo_objective", null, null, PBModifier.Public, @"")] public PBString istr_header = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, @"istr_prop_type", null, @"nvo_objective", null, null, PBModifier.Public, @"")] public PBString istr_prop_type = PBString.DefaultValue;
	[PBVariable(VariableTypeKind.Instance, @"ib_connected", null, @"nvo_objective", false, typeof(PBBoolean), PBModifier.Public, @"ib_connected = false")] public PBBoolean ib_connected = new PBBoolean(false);
	/// <summary>
	/// Stays null until of_connect_prop_sys runs, and each call replaces it with a newly created
	/// transaction.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, @"proptransobj", null, @"nvo_objective", null, null, PBModifier.Public, @"")] public PBTransaction proptransobj = null;

	// Constructor
	public c__nvo_objective() : base()
	{
		_init();
	}

	// Conversion Operators
	public static explicit operator c__nvo_objective(PBAny v)
	{
		// A PBAny holding an unbounded any array is treated as packed field values. A new object
		// is filled from it and returned only if FromUnboundedAnyArray reports a positive count,
		// otherwise null.
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray a = (PBUnboundedAnyArray)v.Value;
			c__nvo_objective o = new c__nvo_objective();
			if (o.FromUnboundedAnyArray(a) > 0)
			{
				return o;
			}
			return null;
		}
		else
		{
			// Any other value is cast directly, so a value of an unrelated type throws
			// InvalidCastException.
			return (c__nvo_objective)(v.Value);
		}
	}

	[PBFunction(@"of_connect_prop_sys", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__db_connection_result of_connect_prop_sys()
	{
		c__vl_cst_encryptor lnv_encrypt = null;
		PBString l_szsystem_string = PBString.DefaultValue;
		PBString l_sziniTag = PBString.DefaultValue;
		PBString l_szprofileString = PBString.DefaultValue;
		PBString l_szencrypted = PBString.DefaultValue;
		PBString l_szkey = PBString.DefaultValue;
		PBLong l_lReturncode = PBLong.DefaultValue;
		c__db_connection_result lnv_result;
		lnv_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		lnv_encrypt = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));
		this.proptransobj = (PBTransaction)CreateInstance(typeof(PBTransaction));
		l_szkey = new PBString("<encryption-key>");
		// AutoCommit is set off before connecting, so work on this transaction runs inside
		// explicit transactions.
		this.proptransobj.AutoCommit = new PBBoolean(false);
		l_sziniTag = new PBString(@"c:\visiondb.ini");
		// The array serves as the output holder for the select, which writes the fetched value
		// into slot 0. The value is copied back into istr_prop_type afterwards.
		IPBValue[] l_values = new IPBValue[] { this.istr_prop_type };
		IntPtr l_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
		DBStatement l_select = new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null);
		DBStatement l_statement = new DBStatement(l_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		// The query uses the application's SQLCA and not proptransobj, which has no connection yet
		// at this point.
		PBSQL.Select(l_rtthis, l_statement, null, l_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		this.istr_prop_type = (PBString)l_values[0];
		// The code is trimmed before matching, so a padded value such as "A " still matches "A".
		PBString switchexpr = PBSystemFunctions.Trim(this.istr_prop_type);
		if ((bool)(switchexpr == new PBString("A"))) {
			l_szsystem_string = new PBString("Aquarate");
		} else if ((bool)(switchexpr == new PBString("C"))) {
			l_szsystem_string = new PBString("Community");
		} else if ((bool)(switchexpr == new PBString("P"))) {
			l_szsystem_string = new PBString("Proclaim");
		} else if ((bool)(switchexpr == new PBString("F")) || (bool)(switchexpr == new PBString("Z"))) {
			l_szsystem_string = new PBString("Fujitsu");
		} else if ((bool)(switchexpr == new PBString("G"))) {
			l_szsystem_string = new PBString("Prop.Gov");
		} else if ((bool)(switchexpr == new PBString("S"))) {
			l_szsystem_string = new PBString("Generic");
		} else if ((bool)(switchexpr == new PBString("V")) || (bool)(switchexpr == new PBString("W"))) {
			l_szsystem_string = new PBString("Authority");
		} else if ((bool)(switchexpr == new PBString("B"))) {
			l_szsystem_string = new PBString("Pathway");
		} else if ((bool)(switchexpr == new PBString("D"))) {
			l_szsystem_string = new PBString("Pathway_Oracle");
		} else if ((bool)(switchexpr == new PBString("M"))) {
			l_szsystem_string = new PBString("Council Manager");
		} else if ((bool)(switchexpr == new PBString("L"))) {
			l_szsystem_string = new PBString("Lynx");
		} else {
			// Any code not listed, including a blank one, sets status -1 and a no-connection
			// message.
			lnv_result.ws_status = (PBLong)new PBInt(-1);
			lnv_result.ws_message = new PBString("No Property System Connected");
		}
		// The Encrypted flag is read once and defaults to "N". Only an exact "Y" triggers
		// decryption, and it covers LogID, LogPass and DBParm but not DBMS, Database or
		// ServerName.
		l_szencrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_sziniTag, l_szsystem_string, new PBString("Encrypted"), new PBString("N"));
		// A missing key yields a single space, not an empty string.
		l_szprofileString = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_sziniTag, l_szsystem_string, new PBString("LogID"), new PBString(" "));
		if ((bool)(l_szencrypted == new PBString("Y")))
		{
			this.proptransobj.LogID = lnv_encrypt.of_decrypt(l_szprofileString, l_szkey);
		}
		else
		{
			this.proptransobj.LogID = l_szprofileString;
		}

		l_szprofileString = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_sziniTag, l_szsystem_string, new PBString("LogPass"), new PBString(" "));
		if ((bool)(l_szencrypted == new PBString("Y")))
		{
			this.proptransobj.LogPass = lnv_encrypt.of_decrypt(l_szprofileString, l_szkey);
		}
		else
		{
			this.proptransobj.LogPass = l_szprofileString;
		}

		this.proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_sziniTag, l_szsystem_string, new PBString("DBMS"), new PBString(" "));
		this.proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_sziniTag, l_szsystem_string, new PBString("DataBase"), new PBString(" "));
		this.proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_sziniTag, l_szsystem_string, new PBString("ServerName"), new PBString(" "));
		l_szprofileString = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(l_sziniTag, l_szsystem_string, new PBString("DBParm"), new PBString(" "));
		if ((bool)(l_szencrypted == new PBString("Y")))
		{
			this.proptransobj.DBParm = lnv_encrypt.of_decrypt(l_szprofileString, l_szkey);
		}
		else
		{
			this.proptransobj.DBParm = l_szprofileString;
		}

		// The prefix is added after any decryption, so it is never passed through of_decrypt. For
		// example, "ConnectString='DSN=x'" becomes
		// "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',ConnectString='DSN=x'", which
		// asks the ODBC driver to connect without prompting.
		this.proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + this.proptransobj.DBParm;
		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lnv_encrypt);
		// Connects using proptransobj, and the outcome is left in its SQLCode.
		PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, this.proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
		l_lReturncode = this.proptransobj.SQLCode;
		// Any nonzero SQLCode, such as -1, sets status -1 and a message that ends with the
		// driver's SQLErrText. This replaces any message set for an unmatched code.
		if ((bool)(l_lReturncode != (PBLong)new PBInt(0)))
		{
			lnv_result.ws_status = (PBLong)new PBInt(-1);
			lnv_result.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + this.proptransobj.SQLErrText;
		}

		// On a successful connect, the connected transaction remains in proptransobj for later
		// statements.
		return lnv_result;
	}

}
