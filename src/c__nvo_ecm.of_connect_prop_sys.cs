/*
 * Opens a database connection to an external property system and creates new addresses in the
 * application's own database. of_connect_prop_sys reads a one-letter system code from
 * sr_parameters using the application transaction. It maps that code to a section of an ini file
 * and fills the instance transaction proptransobj from that section, decrypting some values when
 * the section is flagged. It then connects and reports the outcome in a c__db_connection_result.
 * of_new_address either reuses a matching address id or inserts a new address row, writes an audit
 * entry, links the address to the instance field il_name_id and creates its user-defined fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


public partial class c__nvo_ecm : PBNonVisualObject
{

	//--- Methods ---

[PBFunction("of_connect_prop_sys")]
public virtual c__db_connection_result of_connect_prop_sys()
{
	c__vl_cst_encryptor vl_cst_encryptor = null;
	PBString vs_sysname = PBString.DefaultValue;
	PBString vs_ini_path = PBString.DefaultValue;
	PBString vs_log_id = PBString.DefaultValue;
	PBString vs_encrypt_ind = PBString.DefaultValue;
	PBString vs_decrypt_key = PBString.DefaultValue;
	PBString vs_sys_Name = PBString.DefaultValue;
	PBLong vl_rtn = PBLong.DefaultValue;
	IPBValue[] vs_outputs;
	DBStatement vs_statement;

	c__db_connection_result db_connection_result;

	//*****************************************
	//Script Name : of_connect_prop_sys
	//  Returns    :
	//       c__db_connection_result
	//************************************************

	db_connection_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
	// The encryptor is destroyed just before the connect, after its last use.
	vl_cst_encryptor = (c__vl_cst_encryptor)CreateInstance(typeof(c__vl_cst_encryptor));
	// >>> Sets-up a new transaction object
	proptransobj = (PBTransaction)CreateInstance(typeof(PBTransaction));
	vs_decrypt_key = new PBString("DECRYPT_KEY_PLACEHOLDER");
	// AutoCommit is turned off before connecting, so work on this transaction needs an explicit
	// commit.
	this.proptransobj.AutoCommit = new PBBoolean(false);
	vs_ini_path = new PBString("c:\\visiondb.ini");
	// ======================
	// START SELECT
	// ======================
	// >>> Obtains System Name
	vs_outputs = new IPBValue[] { vs_sys_Name };
	// There is no WHERE clause, so the code is taken from the single row the select returns. The
	// select runs on the application's sqlca, not on proptransobj.
	vs_statement = new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
	PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, vs_statement, null, vs_outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
	vs_sys_Name = (PBString)vs_outputs[0];
	// ======================
	// END SELECT
	// ======================
	// >>> trim white spaces before comparing
	// >>> string comparison since the database will store alpha characters
	vs_sys_Name = Sybase.PowerBuilder.PBSystemFunctions.Trim(vs_sys_Name);
	// Trim removes only the ends, so " W " becomes "W" and matches. Letters are compared
	// case-sensitively, so a lower-case code falls to the final else.
	if ((bool)(vs_sys_Name == new PBString("A")))
	{
		vs_sysname = new PBString("Aquarate");
	}
	else if ((bool)(vs_sys_Name == new PBString("C")))
	{
		vs_sysname = new PBString("Community");
	}
	else if ((bool)(vs_sys_Name == new PBString("P")))
	{
		vs_sysname = new PBString("Proclaim");
	}
	else if ((bool)(vs_sys_Name == new PBString("F")) || (bool)(vs_sys_Name == new PBString("Z")))
	{
		// Two codes share one branch and one ini section, as V and W do below.
		vs_sysname = new PBString("Fujitsu");
	}
	else if ((bool)(vs_sys_Name == new PBString("G")))
	{
		vs_sysname = new PBString("Prop.Gov");
	}
	// >>> S = Authority: Generic
	else if ((bool)(vs_sys_Name == new PBString("S")))
	{
		vs_sysname = new PBString("Generic");
	}
	// >>> V = Authority: Generic - Version 4.0
	// >>> W = Authority: Generic - Version 5.0
	else if ((bool)(vs_sys_Name == new PBString("V")) || (bool)(vs_sys_Name == new PBString("W")))
	{
		vs_sysname = new PBString("Authority");
	}
	// >>> B = Pathway
	else if ((bool)(vs_sys_Name == new PBString("B")))
	{
		vs_sysname = new PBString("Pathway");
	}
	else if ((bool)(vs_sys_Name == new PBString("D")))
	{
		vs_sysname = new PBString("Pathway_Oracle");
	}
	else if ((bool)(vs_sys_Name == new PBString("M")))
	{
		vs_sysname = new PBString("Council Manager");
	}
	else if ((bool)(vs_sys_Name == new PBString("L")))
	{
		vs_sysname = new PBString("Lynx");
	}
	// >>> MagiQ
	else if ((bool)(vs_sys_Name == new PBString("X")))
	{
		vs_sysname = new PBString("MagiQ");
	}
	else
	{
		// Execution still goes on to the profile reads with vs_sysname unset. Nothing later resets
		// this status, so the caller gets -1 whatever the connect does.
		db_connection_result.ws_status = new PBLong(-1);
		db_connection_result.ws_message = new PBString("No Property System Connected");
	}
	// The flag defaults to "N" when the key is missing. Only an exact "Y" makes the LogID, LogPass
	// and DBParm values go through decryption.
	vs_encrypt_ind = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(vs_ini_path, vs_sysname, new PBString("Encrypted"), new PBString("N"));
	// A missing key yields a single space, not an empty string.
	vs_log_id = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(vs_ini_path, vs_sysname, new PBString("LogID"), new PBString(" "));
	if ((bool)(vs_encrypt_ind == new PBString("Y")))
	{
		// The same key decrypts all three protected values.
		this.proptransobj.LogID = vl_cst_encryptor.of_decrypt(vs_log_id, vs_decrypt_key);
	}
	else
	{
		this.proptransobj.LogID = vs_log_id;
	}
	// vs_log_id is reused to hold the raw password before it is decrypted or copied.
	vs_log_id = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(vs_ini_path, vs_sysname, new PBString("LogPass"), new PBString(" "));
	if ((bool)(vs_encrypt_ind == new PBString("Y")))
	{
		this.proptransobj.LogPass = vl_cst_encryptor.of_decrypt(vs_log_id, vs_decrypt_key);
	}
	else
	{
		this.proptransobj.LogPass = vs_log_id;
	}
	// DBMS, Database and ServerName are always read as plain text, whatever the Encrypted flag
	// says.
	this.proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(vs_ini_path, vs_sysname, new PBString("DBMS"), new PBString(" "));
	this.proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(vs_ini_path, vs_sysname, new PBString("DataBase"), new PBString(" "));
	this.proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(vs_ini_path, vs_sysname, new PBString("ServerName"), new PBString(" "));
	// vs_log_id is reused again, here for the raw DBParm string.
	vs_log_id = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(vs_ini_path, vs_sysname, new PBString("DBParm"), new PBString(" "));
	if ((bool)(vs_encrypt_ind == new PBString("Y")))
	{
		this.proptransobj.DBParm = vl_cst_encryptor.of_decrypt(vs_log_id, vs_decrypt_key);
	}
	else
	{
		this.proptransobj.DBParm = vs_log_id;
	}
	// The prefix is added after decryption, so the ini value holds only the remaining parameters.
	// For example, a stored "Database='x'" becomes
	// "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',Database='x'".
	this.proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + this.proptransobj.DBParm;
	((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(vl_cst_encryptor);
	// This is the connect on proptransobj. Its SQLCode is checked next.
	PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
	// >>> Check the status
	vl_rtn = proptransobj.SQLCode;
	if ((bool)(vl_rtn != new PBLong(0)))
	{
		db_connection_result.ws_status = new PBLong(-1);
		// The database error text is appended so the caller can show why the connect failed.
		db_connection_result.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") + proptransobj.SQLErrText;
	}

	// On success this method sets no field on the result.
	return db_connection_result;
}


/// <summary>
/// Returns the id of a matching existing address, or the newly allocated id. The id is returned
/// even when the insert fails and is rolled back. addr_ctr is only stored in the address_ctr
/// column.
/// </summary>
[PBFunction("of_new_address")]
public virtual PBLong of_new_address(PBString house_no, PBString house_suffix, PBString street_name, PBString street_type, PBString locality, PBString property_no, PBLong addr_ctr, PBString user_id)
{
	PBLong al_rtn = PBLong.DefaultValue;
	PBLong vl_str_id = PBLong.DefaultValue;
	PBLong vl_address_id = PBLong.DefaultValue;
	PBLong vl_result = PBLong.DefaultValue;
	PBString vs_upper = PBString.DefaultValue;
	PBString vs_house_suffix = PBString.DefaultValue;
	PBString vs_locality = PBString.DefaultValue;
	PBString vs_postcode = PBString.DefaultValue;
	PBString vs_house_no = PBString.DefaultValue;
	PBString vs_street_name = PBString.DefaultValue;
	PBString vs_street_type = PBString.DefaultValue;
	PBString vs_property_no = PBString.DefaultValue;
	PBString vs_street_code = PBString.DefaultValue;
	PBString vs_type_code = PBString.DefaultValue;
	PBString vs_locality_code = PBString.DefaultValue;
	PBString vs_audit_id = PBString.DefaultValue;
	PBString vs_name = PBString.DefaultValue;
	PBString vs_audit_description = PBString.DefaultValue;
	PBString vs_nmbr = PBString.DefaultValue;
	IPBValue[] vs_outputs;
	DBStatement vs_statement;

	//******************************************************
	//*                                                    *
	//* Create a new address.                              *
	//*                                                    *
	//******************************************************

	al_rtn = addr_ctr;

	// Copies are made because the street, type and locality values are reassigned below.
	vs_house_no      = house_no;
	vs_house_suffix  = house_suffix;
	vs_street_name   = street_name;
	vs_street_type   = street_type;
	vs_locality      = locality;
	vs_property_no   = property_no;

	// >>> Check for an existing address

	vl_result = c__f_rs_chk_addr_all.f_rs_chk_addr_all(vs_house_no, vs_house_suffix, vs_street_name, vs_street_type, vs_locality);

	// A positive result from the address check is taken as the id of an existing match. In that
	// case no insert, audit or user-defined fields are done.
	if ((bool)(vl_result > new PBLong(0)))
	{
		vl_address_id = vl_result;
	}
	else
	{
		// The code is preset to empty so an empty lookup result can be detected below.
		vs_street_code = new PBString("");

		// Upper-casing both sides makes the match case-insensitive, so "main" finds a row named
		// "Main". The input is not trimmed until after all three lookups.
		vs_upper    = Sybase.PowerBuilder.PBSystemFunctions.Upper(vs_street_name);

		// ======================
		// START SELECT
		// ======================
		vs_outputs = new IPBValue[] { vs_street_code };
		vs_statement = new DBStatement(new DBStatement(new string[] { "select street_code     from sr_unique_street    where Upper (street_name)= ", " " }, new IPBValue[] { vs_upper }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, vs_statement, new IPBValue[] { vs_upper }, vs_outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		vs_street_code = (PBString)vs_outputs[0];
		// ======================
		// END SELECT
		// ======================

		if ((bool)(vs_street_code == new PBString("")))
		{
			// When no code is found, the raw name is passed on to the street id lookup in its
			// place.
			vs_street_code = vs_street_name;
		}

		// The same lookup-then-fallback pattern is used for the street type.
		vs_type_code = new PBString("");

		vs_upper    = Sybase.PowerBuilder.PBSystemFunctions.Upper(vs_street_type);

		// ======================
		// START SELECT
		// ======================
		vs_outputs = new IPBValue[] { vs_type_code };
		vs_statement = new DBStatement(new DBStatement(new string[] { "select type_code     from sr_street_type    where Upper (type_name)= ", " " }, new IPBValue[] { vs_upper }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, vs_statement, new IPBValue[] { vs_upper }, vs_outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		vs_type_code = (PBString)vs_outputs[0];
		// ======================
		// END SELECT
		// ======================

		if ((bool)(vs_type_code == new PBString("")))
		{
			// An unknown type is passed on as typed.
			vs_type_code = vs_street_type;
		}

		// The same pattern is used for the locality.
		vs_locality_code = new PBString("");

		vs_upper    = Sybase.PowerBuilder.PBSystemFunctions.Upper(vs_locality);

		// ======================
		// START SELECT
		// ======================
		vs_outputs = new IPBValue[] { vs_locality_code };
		vs_statement = new DBStatement(new DBStatement(new string[] { "select locality_code     from sr_locality    where Upper (locality_name)= ", " " }, new IPBValue[] { vs_upper }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, vs_statement, new IPBValue[] { vs_upper }, vs_outputs, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		vs_locality_code = (PBString)vs_outputs[0];
		// ======================
		// END SELECT
		// ======================

		if ((bool)(vs_locality_code == new PBString("")))
		{
			// An unknown locality is passed on as its name.
			vs_locality_code = vs_locality;
		}

		// >>> Get a street id

		vl_str_id = c__f_rs_get_street_id.f_rs_get_street_id(vs_street_code, vs_type_code, vs_locality_code, new PBString(""), vs_house_no);

		// >>> Get an address id

		vl_address_id = c__f_rs_set_addr_no.f_rs_set_addr_no();

		// >>> Case adjust
		vs_street_name   = Sybase.PowerBuilder.PBSystemFunctions.Trim(vs_street_name);
		// The trimmed names go into the insert. The lookups above used the untrimmed values.
		vs_locality      = Sybase.PowerBuilder.PBSystemFunctions.Trim(vs_locality);
		vs_postcode      = Sybase.PowerBuilder.PBSystemFunctions.Trim(vs_postcode);

		// With AutoCommit off, the address insert and the name link below are each committed or
		// rolled back explicitly.
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

		// ======================
		// START INSERT
		// ======================
		vs_statement = new DBStatement(new string[] {
			"insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map,   melway_ref,road_type_code,road_resp_code,group_code,address_ctr)   VALUES (",
			",", ",", ",", ",", ",", ",   ", ",", ",", ",'N','','','','','','',", ")" },
			new IPBValue[] { vl_address_id, vs_house_no, vs_house_suffix, vl_str_id, vs_street_name, vs_street_type, vs_locality, vs_postcode, vs_property_no, al_rtn });
		// The values fill the gaps in statement order, from address_id through address_ctr.
		// conf_ind is fixed to 'N', and the six columns after it are fixed to empty strings.
		PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, vs_statement,
			new IPBValue[] { vl_address_id, vs_house_no, vs_house_suffix, vl_str_id, vs_street_name, vs_street_type, vs_locality, vs_postcode, vs_property_no, al_rtn },
			c__traveller.GetCurrentApplication().sqlca);
		// ======================
		// END INSERT
		// ======================

		if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
		{
			// The address row is committed on its own here, so a later rollback of the name link
			// does not remove it.
			PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// The audit call takes the id by ref, so a local copy is handed over rather than the
			// parameter.
			vs_audit_id = user_id;
			vs_name = Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)vl_address_id);

			// This picks the number shown in the audit text. Equal values, including both empty,
			// give the suffix. Exactly one non-empty value gives that value. Two different
			// non-empty values, such as "12" and "A", match no branch and leave vs_nmbr at its
			// default.
			if ((bool)(vs_house_no == vs_house_suffix))
			{
				vs_nmbr = vs_house_suffix;
			}
			else if ((bool)(vs_house_no != new PBString("") & vs_house_suffix == new PBString("")))
			{
				vs_nmbr = vs_house_no;
			}
			else if ((bool)(vs_house_no == new PBString("") & vs_house_suffix != new PBString("")))
			{
				vs_nmbr = vs_house_suffix;
			}

			// Nulls are replaced with empty strings before the parts are joined into the
			// description.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)vs_street_name))
			{
				vs_street_name = new PBString("");
			}

			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)vs_street_type))
			{
				vs_street_type = new PBString("");
			}

			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)vs_locality))
			{
				vs_locality = new PBString("");
			}

			// Trim only clears the ends. An empty number drops its leading space, but an empty
			// type still leaves two spaces in the middle.
			vs_audit_description = Sybase.PowerBuilder.PBSystemFunctions.Trim(vs_nmbr + new PBString(" ") + vs_street_name + new PBString(" ") + vs_street_type + new PBString(" ") + vs_locality);

			// The new address id, as a string, is passed as the audited record's name.
			c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref vs_audit_id, new PBString("ADDRESS"), new PBString("ADDRESS"), new PBString("NEW ADDRESS"), new PBString("A"), vs_name, new PBString(""), vs_audit_description);

			// ======================
			// START INSERT
			// ======================
			vs_statement = new DBStatement(new string[] { "insert INTO sr_name_addrs (name_id,address_id)   VALUES (", ",", ")" },
				new IPBValue[] { il_name_id, vl_address_id });
			// This links the new address to the name id held in the instance field il_name_id.
			PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, vs_statement,
				new IPBValue[] { il_name_id, vl_address_id },
				c__traveller.GetCurrentApplication().sqlca);
			// ======================
			// END INSERT
			// ======================

			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
			{
				// Only the link row is affected here, since the address row was already committed.
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			else
			{
				// A failed link is undone, but the address and its audit entry remain.
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}

			// Autocommit is switched back on after the name link has been
			// committed or rolled back.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}
		else
		{
			// A failed address insert is rolled back, and no audit entry or link is written.
			PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		}

		// This runs for every newly allocated id, including one whose insert was rolled back.
		c__f_rs_create_udfs.f_rs_create_udfs(vl_address_id, new PBString("A"));
	}

	// Either the existing match or the id allocated by f_rs_set_addr_no.
	return vl_address_id;
}

}
