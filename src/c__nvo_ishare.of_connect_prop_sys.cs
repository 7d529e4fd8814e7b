/*
 * Connects a separate transaction object to an external property-system database and returns a
 * result object describing the outcome. A one-letter code read from the sr_parameters table
 * through the application's default transaction selects a section of a fixed INI file. That
 * section supplies the login, password, DBMS, database, server and DBParm values, and the login,
 * password and DBParm are decrypted when the section's Encrypted flag is "Y". The transaction
 * stays in the public proptransobj field so other code can use the connection after this call.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
public partial class c__nvo_ishare : Sybase.PowerBuilder.PBNonVisualObject {

	#region "User-defined variables"

	public PBLong il_cnt = PBLong.DefaultValue;
	public PBUnboundedStringArray istr_mt = new PBUnboundedStringArray();
	public PBUnboundedStringArray istr_md = new PBUnboundedStringArray();
	public PBString istr_header = PBString.DefaultValue;
	public PBString istr_prop_type = PBString.DefaultValue;
	public PBBoolean ib_connected = new PBBoolean(false);
	/// <summary>
	/// Replaced by a newly created transaction on every of_connect_prop_sys call, so any earlier
	/// reference held here is dropped.
	/// </summary>
	public PBTransaction proptransobj = null;

	#endregion


	#region "User-defined functions"

	// <function>
	// <declaration>public function  c__db_connection_result of_connect_prop_sys ()</declaration>
	// <returns> c__db_connection_result</returns>
	// </function> 

	[PBFunction("of_connect_prop_sys", PBModifier.Public, PBDataType.Other, "testman.c__db_connection_result")]
	public virtual c__db_connection_result of_connect_prop_sys() {
	c__vl_cst_encryptor lnv_encrypt =null;
	PBString ls_type = PBString.DefaultValue;
	PBString ls_conn = PBString.DefaultValue;
	PBString ls_string = PBString.DefaultValue;
	PBString ls_crypt = PBString.DefaultValue;
	PBString ls_key = PBString.DefaultValue;
	PBLong ll_rc =0;
	// ws_status and ws_message are set only on the failure paths below.
	c__db_connection_result lstr_status = (c__db_connection_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		lnv_encrypt = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));
		proptransobj = (PBTransaction)CreateInstance(typeof(PBTransaction));
		ls_key = "<ENCRYPTION_KEY>";
		// With AutoCommit off, work done on this connection must be committed or rolled back by
		// its users.
		proptransobj.AutoCommit = false;
		ls_string = "c:\\visiondb.ini";
		// Stores the code in istr_prop_type, so it stays readable on the instance after the call.
		Sybase.PowerBuilder.PBUni.Select(
		rtthis,
		"select sys_property " +
		"from sr_parameters",
		new IPBValue[] {istr_prop_type},
		new PBDataType[] {PBDataType.String},
		c__traveller.GetCurrentApplication().sqlca);
		// Trimming lets padded values such as "A " still match. F/Z and V/W share a section.
		var swt_switch = PBSystemFunctions.Trim(istr_prop_type);
		if (swt_switch == "A") {
			ls_type = "Aquarate";
		} else if (swt_switch == "C") {
			ls_type = "Community";
		} else if (swt_switch == "P") {
			ls_type = "Proclaim";
		} else if (swt_switch == "F" || swt_switch == "Z") {
			ls_type = "Fujitsu";
		} else if (swt_switch == "G") {
			ls_type = "Prop.Gov";
		} else if (swt_switch == "S") {
			ls_type = "Generic";
		} else if (swt_switch == "V" || swt_switch == "W") {
			ls_type = "Authority";
		} else if (swt_switch == "B") {
			ls_type = "Pathway";
		} else if (swt_switch == "D") {
			ls_type = "Pathway_Oracle";
		} else if (swt_switch == "M") {
			ls_type = "Council Manager";
		} else if (swt_switch == "L") {
			ls_type = "Lynx";
		} else {
		// Execution goes on after this: the INI reads and the connect attempt below still run, and
		// a failed connect replaces this message.
		lstr_status.ws_status = (PBLong)(new PBInt(-1));
		lstr_status.ws_message = (PBString)("No Property System Connected");
		}
		// A missing Encrypted key gives "N", and only an exact "Y" turns on decryption, so values
		// are otherwise used as plain text.
		ls_crypt = PBSystemFunctions.ProfileString(ls_string/*filename*/, ls_type/*section*/, "Encrypted"/*key*/, (PBString)("N")/*default*/);
		// A missing key yields a single space rather than an empty value.
		ls_conn = PBSystemFunctions.ProfileString(ls_string/*filename*/, ls_type/*section*/, "LogID"/*key*/, (PBString)(" ")/*default*/);
		if (ls_crypt == "Y") {
		proptransobj.LogID = lnv_encrypt.of_decrypt(ls_conn,ls_key);
		} else {
		proptransobj.LogID = ls_conn;
		}
		ls_conn = PBSystemFunctions.ProfileString(ls_string/*filename*/, ls_type/*section*/, "LogPass"/*key*/, (PBString)(" ")/*default*/);
		if (ls_crypt == "Y") {
		proptransobj.LogPass = lnv_encrypt.of_decrypt(ls_conn,ls_key);
		} else {
		proptransobj.LogPass = ls_conn;
		}
		proptransobj.DBMS = PBSystemFunctions.ProfileString(ls_string/*filename*/, ls_type/*section*/, "DBMS"/*key*/, (PBString)(" ")/*default*/);
		proptransobj.Database = PBSystemFunctions.ProfileString(ls_string/*filename*/, ls_type/*section*/, "DataBase"/*key*/, (PBString)(" ")/*default*/);
		proptransobj.ServerName = PBSystemFunctions.ProfileString(ls_string/*filename*/, ls_type/*section*/, "ServerName"/*key*/, (PBString)(" ")/*default*/);
		ls_conn = PBSystemFunctions.ProfileString(ls_string/*filename*/, ls_type/*section*/, "DBParm"/*key*/, (PBString)(" ")/*default*/);
		if (ls_crypt == "Y") {
		proptransobj.DBParm = lnv_encrypt.of_decrypt(ls_conn,ls_key);
		} else {
		proptransobj.DBParm = ls_conn;
		}
		// Added after any decryption, so the stored DBParm does not need this option. NOPROMPT
		// stops the driver from showing a login dialog when values are missing.
		proptransobj.DBParm = ((new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',")) + proptransobj.DBParm);
		((IPBSession)PBSession.GetCurrentSession()).DestroyObject(lnv_encrypt);
		Sybase.PowerBuilder.PBUni.Start(proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
		// A non-zero SQLCode after the connect means failure, and SQLErrText gives the reason.
		ll_rc = proptransobj.SQLCode;
		if (ll_rc != new PBInt(0)) {
		lstr_status.ws_status = (PBLong)(new PBInt(-1));
		lstr_status.ws_message = ((new PBString("Error - Cannot Connect to the Property Database: ")) + proptransobj.SQLErrText);
		}
		return lstr_status;
	}

	#endregion

	#region "Events"

	[PBEvent("create")]
	public override void create() {
			// Base initialisation runs before the constructor event, so handlers see a fully
			// created object.
			base.create();
		this.TriggerEvent("constructor");
	}

	[PBEvent("destroy")]
	public override void destroy() {
		// The destructor event fires while the object is still intact, before the base teardown.
		this.TriggerEvent("destructor");
		base.destroy();
	}
	#endregion

	#region "Constructor and casting operators"


	public c__nvo_ishare() {
		_init();
	}

	public static explicit operator c__nvo_ishare (PBAny v) {
		PBUnboundedAnyArray lpUnbound;
		c__nvo_ishare obj;
		// An unbounded any array is unpacked into a new instance, and the result is null when
		// FromUnboundedAnyArray returns zero or less. Any other value is cast directly, which
		// throws if it is not this type.
		if (v.Value is PBUnboundedAnyArray) {
			lpUnbound = (PBUnboundedAnyArray) v.Value;
			obj = new c__nvo_ishare();
			if (obj.FromUnboundedAnyArray(lpUnbound) > 0) return obj;
			return null;
		}
		else return (c__nvo_ishare)v.Value;
	}
	#endregion

}
