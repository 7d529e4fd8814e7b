/*
 * Connects a second database transaction to an external property database and creates new street
 * addresses in the application's own database. The connect method reads a one-letter flag from
 * sr_parameters over the application's sqlca and maps it to an ini section name. It reads login
 * and server settings from that section into the proptransobj field, decrypting some of them when
 * the section says so, then connects and reports any failure in a c__db_connection_result. The
 * address method reuses a matching address if one exists. Otherwise it resolves street, type and
 * locality codes, inserts into sr_new_address and sr_name_addrs with explicit commits, writes an
 * audit entry and returns the address id.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__nvo_dataworks : Sybase.PowerBuilder.PBNonVisualObject
{

    /// <summary>
    /// Returns a result whose ws_status is set to -1, with a message, when the flag is not
    /// recognised or the connect fails; otherwise the result is returned as created.
    /// </summary>
    [PBFunction("of_connect_prop_sys", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__db_connection_result of_connect_prop_sys()
    {
		c__vl_cst_encryptor uo_cst_encryptor = null;
		PBString ls_propertydbms = PBString.DefaultValue;
		PBString ls_inifile = PBString.DefaultValue;
		PBString ls_encrypted = PBString.DefaultValue;
		PBString ls_str = PBString.DefaultValue;
		PBString ls_strtemp;
		PBString ls_sys_property = PBString.DefaultValue;
		PBString ls_decrypt_key = PBString.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		IPBValue[] lv_into;
		
		c__db_connection_result lstr_conres = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		uo_cst_encryptor = (c__vl_cst_encryptor)this.CreateInstance(typeof(c__vl_cst_encryptor));
		// proptransobj is an instance field, so the connection opened here stays usable by other
		// methods of this object after the call returns; each call replaces it with a new
		// transaction.
		proptransobj = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
		
		//initialise variables
		ls_decrypt_key = "DECRYPTION_KEY_PLACEHOLDER";
		proptransobj.AutoCommit = false;
		ls_inifile = "c:\\visiondb.ini";
		//get property db flag from db parameters
		lv_into = new IPBValue[]{ls_propertydbms};
		// The select has no where clause and runs on the main sqlca, which must already be
		// connected; the single column lands in lv_into and is copied back on the next line.
		PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[]{"select sys_property " +
			"    from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
			null, lv_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_propertydbms = (PBString)lv_into[0];
		
		//check property system flag
		ls_strtemp = PBSystemFunctions.Trim(ls_propertydbms);
		// Each flag letter picks the ini section read below; F and Z share one section, as do V
		// and W.
		if ((bool)(ls_strtemp == "A"))
		{
			ls_sys_property = "Aquarate";
		}
		else if ((bool)(ls_strtemp == "C"))
		{
			ls_sys_property = "Community";
		}
		else if ((bool)(ls_strtemp == "P"))
		{
			ls_sys_property = "Proclaim";
		}
		else if ((bool)(ls_strtemp == "F" || ls_strtemp == "Z"))
		{
			ls_sys_property = "Fujitsu";
		}
		else if ((bool)(ls_strtemp == "G"))
		{
			ls_sys_property = "Prop.Gov";
		}
		else if ((bool)(ls_strtemp == "S"))
		{
			ls_sys_property = "Generic";
		}
		else if ((bool)(ls_strtemp == "V" || ls_strtemp == "W"))
		{
			ls_sys_property = "Authority";
		}
		else if ((bool)(ls_strtemp == "B"))
		{
			ls_sys_property = "Pathway";
		}
		else if ((bool)(ls_strtemp == "D"))
		{
			ls_sys_property = "Pathway_Oracle";
		}
		else if ((bool)(ls_strtemp == "M"))
		{
			ls_sys_property = "Council Manager";
		}
		else if ((bool)(ls_strtemp == "L"))
		{
			ls_sys_property = "Lynx";
		}
		else if ((bool)(ls_strtemp == "X"))
		{
			ls_sys_property = "MagiQ";
		}
		else //no instance specified
		{
			// -1 in ws_status is how the caller recognises failure; ws_message carries the text to
			// show.
			lstr_conres.ws_status = (PBLong)new PBInt(-1);
			lstr_conres.ws_message = "No Property System Connected";
		}
		//determine if property db is encrypted
		ls_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_sys_property, "Encrypted", "N");
		// Missing keys come back as a single space rather than an empty string.
		ls_str = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_sys_property, "LogID", " ");
		//decode
		if ((bool)(ls_encrypted == "Y"))
		{
			// Decryption uses the encryptor created above with the key set at the start of this
			// method.
			proptransobj.LogID = uo_cst_encryptor.of_decrypt(ls_str, ls_decrypt_key);
		}
		else
		{
			proptransobj.LogID = ls_str;
		}
		ls_str = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_sys_property, "LogPass", " ");
		if ((bool)(ls_encrypted == "Y"))
		{
			proptransobj.LogPass = uo_cst_encryptor.of_decrypt(ls_str, ls_decrypt_key);
		}
		else
		{
			proptransobj.LogPass = ls_str;
		}
		// DBMS, database and server name are used as stored; only LogID, LogPass and DBParm go
		// through of_decrypt.
		proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_sys_property, "DBMS", " ");
		proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_sys_property, "DataBase", " ");
		proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_sys_property, "ServerName", " ");
		ls_str = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ls_inifile, ls_sys_property, "DBParm", " ");
		if ((bool)(ls_encrypted == "Y"))
		{
			proptransobj.DBParm = uo_cst_encryptor.of_decrypt(ls_str, ls_decrypt_key);
		}
		else
		{
			proptransobj.DBParm = ls_str;
		}
		// The ODBC connect options are prepended after any decryption, so the stored DBParm holds
		// only the remaining parameters; e.g. a stored Database='x' becomes
		// ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',Database='x'. NOPROMPT stops the
		// ODBC driver from showing a login dialog.
		proptransobj.DBParm = "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," + proptransobj.DBParm;
		
		((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(uo_cst_encryptor);
		
		// A non-zero SQLCode after the connect means failure, and the driver's SQLErrText is
		// appended to the returned message.
		PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
		ll_sqlcode = proptransobj.SQLCode;
		if ((bool)(ll_sqlcode != (PBLong)new PBInt(0)))
		{
			lstr_conres.ws_status = (PBLong)new PBInt(-1);
			lstr_conres.ws_message = "Error - Cannot Connect to the Property Database: " + proptransobj.SQLErrText;
		}
		
		return lstr_conres;
    }
	
    /// <summary>
    /// Returns either the id of an existing matching address or the id allocated for a new one; the
    /// allocated id is returned whether or not the inserts succeed.
    /// </summary>
    [PBFunction("of_new_address", PBModifier.Public, PBFunctionType.Function)]
    public virtual PBLong of_new_address(PBString house_no, PBString house_suffix, PBString street_name, PBString street_type, PBString locality, PBString property_no, PBLong addr_ctr, PBString user_id)
    { 
		PBLong ll_add_addr_ctr = PBLong.DefaultValue;
		PBLong ll_temp_addr_id = PBLong.DefaultValue;
		PBLong ll_addr_id = PBLong.DefaultValue;
		PBLong ll_ctr = PBLong.DefaultValue;
		PBString ls_upper_uprn = PBString.DefaultValue;
		PBString ls_unique_street_name = PBString.DefaultValue;
		PBString ls_street_type_name = PBString.DefaultValue;
		PBString ls_locality_name = PBString.DefaultValue;
		PBString ls_new_address = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_addr_ctr = PBString.DefaultValue;
		PBString ls_building_name = PBString.DefaultValue;
		PBString ls_uprn = PBString.DefaultValue;
		PBString ls_house_no = PBString.DefaultValue;
		PBString ls_house_suffix = PBString.DefaultValue;
		PBString ls_street_name = PBString.DefaultValue;
		PBString ls_street_type = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_locality_code = PBString.DefaultValue;
		PBString ls_street_no = PBString.DefaultValue;
		IPBValue[] lv_into;
		
		ll_add_addr_ctr = addr_ctr;
		ls_house_no = house_no;
		ls_house_suffix = house_suffix;
		ls_street_name = street_name;
		ls_street_type = street_type;
		ls_locality_name = locality;
		ls_property_no = property_no;
		
		// ls_building_name carries house_suffix, so both the match and the insert use the suffix.
		ls_building_name = ls_house_suffix;
		// A positive value is taken as the existing address id; zero or less leads to creating a
		// new address.
		ll_ctr = c__f_rs_chk_addr_all.f_rs_chk_addr_all(ls_house_no, ls_building_name, ls_street_name, ls_street_type, ls_locality_name); //checks for exist but not deleted
		
		if ((bool)(ll_ctr > (PBLong)new PBInt(0)))
		{
			ll_addr_id = ll_ctr;
		}
		else
		{
			//get unique street number
			ls_unique_street_name = "";
			// Upper on both sides makes the lookup case-insensitive, e.g. 'main' matches a stored
			// 'MAIN'; ls_upper_uprn is reused as scratch input for all three lookups.
			ls_upper_uprn = PBSystemFunctions.Upper(ls_street_name);
			lv_into = new IPBValue[]{ls_unique_street_name};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[]{"select street_code " +
				"    from sr_unique_street" +
				"    where Upper (street_name)= ", " "}, new IPBValue[]{ls_upper_uprn}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
				new IPBValue[]{ls_upper_uprn}, lv_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_unique_street_name = (PBString)lv_into[0];
			// When no row matches, the value stays empty and the caller's street name stands in
			// for the code.
			if ((bool)(ls_unique_street_name == ""))
			{
				ls_unique_street_name = ls_street_name;
			}
			ls_street_type_name = "";
			ls_upper_uprn = PBSystemFunctions.Upper(ls_street_type);
			lv_into = new IPBValue[]{ls_street_type_name};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[]{"select type_code " +
				"    from sr_street_type" +
				"    where Upper (type_name)= ", " "}, new IPBValue[]{ls_upper_uprn}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
				new IPBValue[]{ls_upper_uprn}, lv_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_street_type_name = (PBString)lv_into[0];
			// Same fallback as the street lookup: the caller's type name is used when no code is
			// found.
			if ((bool)(ls_street_type_name == ""))
			{
				ls_street_type_name = ls_street_type;
			}
			ls_locality_code = "";
			ls_upper_uprn = PBSystemFunctions.Upper(ls_locality_name);
			lv_into = new IPBValue[]{ls_locality_code};
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new DBStatement(new string[]{"select locality_code " +
				"    from sr_locality" +
				"    where Upper (locality_name)= ", " "}, new IPBValue[]{ls_upper_uprn}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
				new IPBValue[]{ls_upper_uprn}, lv_into, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_locality_code = (PBString)lv_into[0];
			// Same fallback: the caller's locality name stands in for a missing locality code.
			if ((bool)(ls_locality_code == ""))
			{
				ls_locality_code = ls_locality_name;
			}
			// The street id comes from the resolved codes or fallback names plus the house number.
			ll_temp_addr_id = c__f_rs_get_street_id.f_rs_get_street_id(ls_unique_street_name, ls_street_type_name, ls_locality_code, "", ls_house_no);
			// The new id is taken before any insert and keys both inserts, the audit entry and the
			// user-defined-field call below.
			ll_addr_id = c__f_rs_set_addr_no.f_rs_set_addr_no();
			//get out trailing blanks
			
			ls_street_name = PBSystemFunctions.Trim(ls_street_name);
			ls_locality_name = PBSystemFunctions.Trim(ls_locality_name);
			ls_uprn = PBSystemFunctions.Trim(ls_uprn);
			//insert into new_address
			
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
			// AutoCommit was switched off just above so this insert and the name link can each be
			// committed or rolled back explicitly; the house suffix goes into house_no_suffix, and
			// conf_ind and the remaining codes are written as fixed literals.
			PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
				new DBStatement(new string[]{"insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name,   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map,   melway_ref,road_type_code,road_resp_code,group_code,address_ctr)   VALUES (", ",", ",", ",", ",", ",", ",   ", ",", ",", ",'N','','','','','','',", ")"},
					new IPBValue[]{ll_addr_id, ls_house_no, ls_building_name, ll_temp_addr_id, ls_street_name, ls_street_type, ls_locality_name, ls_uprn, ls_property_no, ll_add_addr_ctr}),
				new IPBValue[]{ll_addr_id, ls_house_no, ls_building_name, ll_temp_addr_id, ls_street_name, ls_street_type, ls_locality_name, ls_uprn, ls_property_no, ll_add_addr_ctr},
				c__traveller.GetCurrentApplication().sqlca);
			// Only a successful insert (SQLCode 0) goes on to the audit entry and the name link.
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
			{
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				//insert into name_addr
				ls_user_id = user_id;
				// The audit entry takes the new id as text.
				ls_addr_ctr = PBSystemFunctions.String((PBAny)ll_addr_id);
				// Chooses the number shown in the audit text: if both values are equal, that value
				// is used; if exactly one of them is non-empty, that one is used.
				if ((bool)(ls_house_no == ls_building_name))
				{
					ls_street_no = ls_building_name;
				}
				else if ((bool)(ls_house_no != "" & ls_building_name == ""))
				{
					ls_street_no = ls_house_no;
				}
				else if ((bool)(ls_house_no == "" & ls_building_name != ""))
				{
					ls_street_no = ls_building_name;
				}
				// Null parts are blanked because concatenating a null string in PowerBuilder makes
				// the whole result null.
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_name))
				{
					ls_street_name = "";
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_street_type))
				{
					ls_street_type = "";
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)ls_locality_name))
				{
					ls_locality_name = "";
				}
				// Trim strips only the outer spaces left by empty parts, e.g. '12', '', 'ST', ''
				// gives '12  ST' with the inner double space kept.
				ls_new_address = PBSystemFunctions.Trim(ls_street_no + " " + ls_street_name + " " + ls_street_type + " " + ls_locality_name);
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_id, "ADDRESS", "ADDRESS", "NEW ADDRESS", "A", ls_addr_ctr, "", ls_new_address);
				// Links the new address to the name in the il_name_id field of this object, which
				// must be set before this method is called.
				PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
					new DBStatement(new string[]{"insert INTO sr_name_addrs (name_id,address_id)   VALUES (", ",", ")"}, new IPBValue[]{il_name_id, ll_addr_id}),
					new IPBValue[]{il_name_id, ll_addr_id},
					c__traveller.GetCurrentApplication().sqlca);
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				// AutoCommit is switched back on in both branches, so later statements on sqlca
				// commit automatically again.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = true; //ignore errors!!
			}
			else
			{
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca); //try to undo any bad data...
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = true;
			}
			// User-defined fields are created for the new id whichever branch ran above.
			c__f_rs_create_udfs.f_rs_create_udfs(ll_addr_id, "A");
			
		}
		// Either the matched id or the newly allocated id.
		return ll_addr_id;
    }
}
