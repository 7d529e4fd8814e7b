/*
 * Runs a name search against a property database chosen from configuration. of_name_search first
 * calls of_connect_prop_sys, which reads the property-system code from sr_parameters, loads that
 * system's login settings from an INI section and connects the shared proptransobj transaction. It
 * then re-reads the address and property types, picks a display name and does per-system setup,
 * and hands the request to of_retrieve. of_cm_setup queries through proptransobj, so it only works
 * after of_connect_prop_sys has run, which of_name_search guarantees by calling it first.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


[PBGroup("nvo_name_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_name_search : PBNonVisualObject
{
#line 2 "nvo_name_search.of_name_search"
/// <summary>
/// Entry point; sets up connection and instance state, then delegates the search to of_retrieve and
/// returns a clone of its result.
/// </summary>
[PBFunction( "of_name_search", PBModifier.Public, PBFunctionType.Function )]
	public virtual c__name_search_result of_name_search( c__name_search a_name_search )
	{
		c__name_search_result lvl_name_search_result = (c__name_search_result) CreateInstance(typeof(c__name_search_result));
		c__db_connection_result lstr_conn_prop = (c__db_connection_result) CreateInstance(typeof(c__db_connection_result));
		
		// The connection status is kept in il_prop_connect rather than stopping here; it is -1
		// when the code is unrecognised or the connect fails.
		lstr_conn_prop = (c__db_connection_result) PBSystemFunctions.PBClone(of_connect_prop_sys());
		this.il_prop_connect = lstr_conn_prop.ws_status;
		
		// The three datastores are created again on every call, replacing any from an earlier
		// search.
		dw_comp_list = (c__nvo_datastore) CreateInstance( typeof(c__nvo_datastore));
		dw_list = (c__nvo_datastore) CreateInstance( typeof(c__nvo_datastore));
		dw_list2 = (c__nvo_datastore) CreateInstance( typeof(c__nvo_datastore));
		
		// The array slots are filled by the Select and read back into the instance fields just
		// below; if the query returns several rows, how many land in the fields is decided by the
		// runtime.
		IPBValue[] lvals = new IPBValue[] {istr_addr_type,istr_prop_type};
		PBSQL.Select(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
			new DBStatement(new DBStatement(new string[] {"select wb_atype,sys_property     from sr_parameters "}, (IPBValue[]) null), new DBOutputVarInfo[] {new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),
			(IPBValue[]) null, lvals, new PBDataType[] {PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		istr_addr_type = (PBString) lvals[0];
		istr_prop_type = (PBString) lvals[1];
		
		// istr_cloud_enabled is tested right after this call, so the call must stay before the
		// checks that follow.
		of_check_cloud_settings();
		
		// invo_zenlebex is only created when the cloud setting is on. An existing valid instance
		// is reused rather than replaced.
		if ((bool) (istr_cloud_enabled == new PBString("Y")))
		{
			if ((bool) (PBSystemFunctions.IsValid(invo_zenlebex) == new PBBoolean(false)))
			{
				invo_zenlebex = (c__nvo_zenlebex) CreateInstance( typeof(c__nvo_zenlebex));
			}
		}
		
		// The trimmed code picks istr_prop_sys_name; a code matching no branch leaves the previous
		// value in place. For "P", of_stack_excludes runs only when cloud is off; for "M",
		// of_cm_setup relies on proptransobj connected above.
		PBString cond1 = PBSystemFunctions.Trim(istr_prop_type);
		if ((bool) (cond1 == new PBString("P")))
		{
			istr_prop_sys_name = new PBString("Proclaim");
			
			if ((bool) (istr_cloud_enabled != new PBString("Y")))
			{
				of_stack_excludes();
			}
		}
		else
		{
			if ((bool) (cond1 == new PBString("M")))
			{
				istr_prop_sys_name = new PBString("Council Manager");
				of_cm_setup();
			}
			else
			{
				if ((bool) (cond1 == new PBString("L")))
				{
					istr_prop_sys_name = new PBString("Lynx");
				}
				else
				{
					// The second comparison runs only when the first is false, so "B" and "D"
					// share one display name, though of_connect_prop_sys maps them to different
					// INI sections.
					PBBoolean cond2 = cond1 == new PBString("B");
					if (!PBBoolean.op_True(cond2))
                        cond2 = cond2 | cond1 == new PBString("D");
					
					if ((bool) (cond2))
					{
						istr_prop_sys_name = new PBString("GEAC Pathway");
						
					}
					else
					{
						if ((bool) (cond1 == new PBString("G")))
						{
							istr_prop_sys_name = new PBString("Prop.Gov");
						}
						else
						{
							if ((bool) (cond1 == new PBString("V")))
							{
								istr_prop_sys_name = new PBString("Authority(Parcel)");
								
							}
							else
							{
								if ((bool) (cond1 == new PBString("W")))
								{
									istr_prop_sys_name = new PBString("Authority(Assessment)");
									
								}
								else
								{
									if ((bool) (cond1 == new PBString("X")))
									{
										istr_prop_sys_name = new PBString("Magiq");
									}
								}
							}
						}
					}
				}
			}
		}
		
		// site
		istr_site = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("Customer"), new PBString(""));
		
		// custadd
		istr_showcustadd_only = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("NameMatchingShowCustomerAddOnly"), new PBString("N"));
		
		// of_retrieve uses the fields set above (type codes, site, custadd flag), so it must run
		// last.
		lvl_name_search_result = (c__name_search_result) PBSystemFunctions.PBClone(of_retrieve( a_name_search));
		return lvl_name_search_result;
	}
#line default
#line 236 "nvo_name_search.of_cm_setup"
/// <summary>
/// Builds two communication lookups from INI keys: a pipe-joined list of configured values and a
/// comma list of matching communication type IDs.
/// </summary>
[PBFunction( "of_cm_setup", PBModifier.Public, PBFunctionType.Function )]
	public virtual void of_cm_setup()
	{
		PBLong ll_rows = PBLong.DefaultValue;
		PBLong ll_ctr = PBLong.DefaultValue;
		PBLong ll_com_type_id = PBLong.DefaultValue;
		PBString lstr_value = PBString.DefaultValue;
		PBString lstr_keyname = PBString.DefaultValue;
		PBUnboundedStringArray lstr_com_type = new PBUnboundedStringArray();
		ll_rows = (PBLong) new PBInt(0);
		istr_cm_com_id =  new PBString("");
		
		//EXCHANGE TYPE
		for (ll_ctr = (PBLong) new PBInt(1); (bool) (ll_ctr <= (PBLong) new PBInt(5)); ll_ctr += (PBLong) 1)
		{
			// Each pass maps the counter 1 to 5 onto a fixed key name; the value is cleared so a
			// missing key yields an empty string.
			lstr_value =  new PBString("");
			
			PBLong cond1 = ll_ctr;
			if ((bool) (cond1 == (PBLong) new PBInt(1)))
			{
				lstr_keyname =  new PBString("HOME");
			}
			else
			{
				if ((bool) (cond1 == (PBLong) new PBInt(2)))
				{
					lstr_keyname =  new PBString("WORK");
				}
				else
				{
					if ((bool) (cond1 == (PBLong) new PBInt(3)))
					{
						lstr_keyname =  new PBString("MOBILE");
					}
					else
					{
						if ((bool) (cond1 == (PBLong) new PBInt(4)))
						{
							lstr_keyname =  new PBString("FAX");
						}
						else
						{
							if ((bool) (cond1 == (PBLong) new PBInt(5)))
							{
								lstr_keyname =  new PBString("EMAIL");
							}
						}
					}
				}
			}
			
			lstr_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("COUNCIL MANAGER"),lstr_keyname, new PBString(""));
			ll_rows++;
			// Extend grows the array by one per pass, so after the loop it always holds five
			// entries, empty ones included.
			lstr_com_type[lstr_com_type.Extend((int)ll_rows)] = (object) lstr_value;
			
			// The first value starts the string and the rest are appended with a pipe; values "a",
			// "", "c", "d", "e" give "a||c|d|e", keeping positions even for empty keys.
			if ((bool) (ll_ctr == (PBLong) new PBInt(1)))
			{
				istr_cm_com_id = lstr_value;
			}
			else
			{
				istr_cm_com_id = istr_cm_com_id + new PBString("|") + lstr_value;
			}
		}
		
		// Counters are reset because ll_ctr is reused below as the index into il_com_type_id.
		ll_rows =  (PBLong) new PBInt(0);
		ll_ctr =  (PBLong) new PBInt(0);
		lstr_value =  new PBString("");
		istr_com_type_id =  new PBString("");
		
		//EXCHANGE TYPE
		for (ll_rows = (PBLong) new PBInt(1); (bool) (ll_rows <= PBSystemFunctions.UpperBound((PBAny)(PBArray)lstr_com_type)); ll_rows +=  (PBLong) 1)
		{
			lstr_value = (PBString) lstr_com_type[ll_rows];
			
			// Empty values are skipped, so il_com_type_id holds only entries for configured keys
			// and its positions need not match lstr_com_type.
			if ((bool) (lstr_value != new PBString("")))
			{
				IPBValue[] cse1 = new IPBValue[]{ll_com_type_id};
				// The value is bound between the two SQL fragments, giving a case-insensitive
				// prefix match on the type name, run on the property connection rather than SQLCA.
				PBSQL.Select(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
					new DBStatement(new DBStatement(new string[] {"select NA_CommunicationType.CommunicationTypeID     from NA_CommunicationType    Where Upper (NA_CommunicationType.Name)like Upper (",")+ '%' "}, new IPBValue[] {lstr_value}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
					 new IPBValue[] {lstr_value},cse1,
					 new PBDataType[] {PBDataType.Long}, proptransobj);
				ll_com_type_id = (PBLong) cse1[0];
				
				ll_ctr++;
				// A zero ID is still stored in il_com_type_id, but only non-zero IDs reach the
				// comma list.
				il_com_type_id[il_com_type_id.Extend((int)ll_ctr)] = (object) ll_com_type_id;
				
				if ((bool) (ll_com_type_id != (PBLong) new PBInt(0)))
				{
					istr_com_type_id +=  PBSystemFunctions.String((PBAny)ll_com_type_id) + new PBString(",");
				}
			}
		}
		
		//strip off last comma on end of istr_com_type_id
		if ((bool) (istr_com_type_id != new PBString("")))
		{
			// IDs 3, 0 and 7 build "3,7," here, and Left drops the final character to give "3,7";
			// an empty string is left as is.
			istr_com_type_id = PBSystemFunctions.Left(istr_com_type_id,PBSystemFunctions.Len(istr_com_type_id) -  (PBLong) new PBInt(1));
		}
	}
#line default
#line 390 "nvo_name_search.of_connect_prop_sys"
/// <summary>
/// Returns a result whose ws_status is set to -1 with a message for an unknown code or a failed
/// connect; otherwise the status is left untouched.
/// </summary>
[PBFunction( "of_connect_prop_sys", PBModifier.Public, PBFunctionType.Function )]
	public virtual c__db_connection_result of_connect_prop_sys()
	{
		// This function uses the transaction object to connect to the db
		
		//************************************************************
		// This object encrypts and decrypts
		//************************************************************
		c__vl_cst_encryptor lvl_encryptor = null;
		
		PBString lstr_db_boss = PBString.DefaultValue;
		PBString ini_file = PBString.DefaultValue;
		PBString enc_str = PBString.DefaultValue;
		PBString attr_val = PBString.DefaultValue;
		PBString encryption = PBString.DefaultValue;
		PBLong ll_sql_code = PBLong.DefaultValue;
		c__db_connection_result lstr_conn_ret = (c__db_connection_result) CreateInstance( typeof( c__db_connection_result));
		
		// Create encryption object
		lvl_encryptor = (c__vl_cst_encryptor) CreateInstance( typeof( c__vl_cst_encryptor));
		
		// A new transaction object is created on every call and replaces proptransobj.
		proptransobj = (PBTransaction) CreateInstance( typeof(PBTransaction));
		encryption = new PBString("ENCRYPTION_KEY_PLACEHOLDER");
		
		proptransobj.AutoCommit = new PBBoolean(false);
		
		ini_file = new PBString("c:\\visiondb.ini");
		
		// The code is read through the application's SQLCA, not proptransobj, since the latter is
		// not connected yet.
		IPBValue[] lvals = new IPBValue[] {istr_prop_type};
		PBSQL.Select(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis,
			new DBStatement(new DBStatement(new string[] {"select sys_property     from sr_parameters "}, (IPBValue[]) null), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}),
			(IPBValue[]) null, lvals, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		istr_prop_type = (PBString) lvals[0];
		
		// Maps the trimmed code to the INI section holding that system's settings; "F"/"Z" and
		// "V"/"W" each share a section.
		PBString cond1 = PBSystemFunctions.Trim(istr_prop_type);
		if ((bool) (cond1 == new PBString("A")))
		{
			lstr_db_boss = new PBString("Aquarate");
		}
		else
		{
			if ((bool) (cond1 == new PBString("C")))
			{
				lstr_db_boss = new PBString("Community");
			}
			else
			{
				if ((bool) (cond1 == new PBString("P")))
				{
					lstr_db_boss = new PBString("Proclaim");
				}
				else
				{
					PBBoolean cond2 = cond1 == new PBString("F");
					if (!PBBoolean.op_True(cond2))
                        cond2 = cond2 | cond1 == new PBString("Z");
					
					if ((bool) (cond2))
					{
						lstr_db_boss = new PBString("Fujitsu");
					}
					else
					{
						if ((bool) (cond1 == new PBString("G")))
						{
							lstr_db_boss = new PBString("Prop.Gov");
						}
						else
						{
							if ((bool) (cond1 == new PBString("S")))
							{
								lstr_db_boss = new PBString("Generic");
							}
							else
							{
								PBBoolean cond3 = cond1 == new PBString("V");
								if (!PBBoolean.op_True(cond3))
                                    cond3 = cond3 | cond1 == new PBString("W");
								
								if ((bool) (cond3))
								{
									lstr_db_boss = new PBString("Authority");
								}
								else
								{
									if ((bool) (cond1 == new PBString("B")))
									{
										lstr_db_boss = new PBString("Pathway");
									}
									else
									{
										if ((bool) (cond1 == new PBString("D")))
										{
											lstr_db_boss = new PBString("Pathway_Oracle");
										}
										else
                                    {
											if ((bool) (cond1 == new PBString("M")))
											{
												lstr_db_boss = new PBString("Council Manager");
											}
											else
                                        {
												if ((bool) (cond1 == new PBString("L")))
												{
													lstr_db_boss = new PBString("Lynx");
												}
												else
                                            {
													if ((bool) (cond1 == new PBString("X")))
													{
														lstr_db_boss = new PBString("MagiQ");
													}
													else
													{
														// With no match lstr_db_boss keeps its default
														// value, and the profile reads and connect attempt
														// below still run.
														lstr_conn_ret.ws_status = (PBLong) new PBInt(-1);
														lstr_conn_ret.ws_message = new PBString("No Property System Connected");
													}
												}
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
		}
		
		// The Encrypted flag governs decryption of LogID, LogPass and DBParm only; DBMS, DataBase
		// and ServerName are always read as plain text.
		attr_val = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, lstr_db_boss, new PBString("Encrypted"), new PBString("N"));
		enc_str = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, lstr_db_boss, new PBString("LogID"), new PBString(" "));
		
		if ((bool) (attr_val == new PBString("Y")))
		{
			proptransobj.LogID = lvl_encryptor.of_decrypt(enc_str,encryption);
		}
		else
		{
			proptransobj.LogID = enc_str;
		}
		
		enc_str = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, lstr_db_boss, new PBString("LogPass"), new PBString(" "));
		
		if ((bool) (attr_val == new PBString("Y")))
		{
			proptransobj.LogPass = lvl_encryptor.of_decrypt(enc_str,encryption);
		}
		else
		{
			proptransobj.LogPass = enc_str;
		}
		
		proptransobj.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, lstr_db_boss, new PBString("DBMS"), new PBString(" "));
		proptransobj.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, lstr_db_boss, new PBString("DataBase"), new PBString(" "));
		proptransobj.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, lstr_db_boss, new PBString("ServerName"), new PBString(" "));
		enc_str = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(ini_file, lstr_db_boss, new PBString("DBParm"), new PBString(" "));
		
		if ((bool) (attr_val == new PBString("Y")))
		{
			proptransobj.DBParm = lvl_encryptor.of_decrypt(enc_str,encryption);
		}
		else
		{
			proptransobj.DBParm = enc_str;
		}
		
		// The driver-connect option is prepended after any decryption, so the stored DBParm must
		// not already contain it.
		proptransobj.DBParm = new PBString("ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT',") + proptransobj.DBParm;
		
		// Destroy the encryptor object to free up memory in the web server
		((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object)lvl_encryptor);
		
		// Connects proptransobj; a non-zero SQLCode afterwards is treated as failure.
		PBSQL.Start(((PBSessionBase) Sybase.PowerBuilder.Web.PBSession.CurrentSession).rtthis, proptransobj, (bool) c__traveller.GetCurrentApplication().FreeDBLibraries);
		
		ll_sql_code = proptransobj.SQLCode;

		if ((bool) (ll_sql_code != (PBLong) new PBInt(0)))
		{
			// The driver's error text is appended so callers see why the connection failed.
			lstr_conn_ret.ws_status = (PBLong) new PBInt(-1);
			lstr_conn_ret.ws_message = new PBString("Error - Cannot Connect to the Property Database: ") +  proptransobj.SQLErrText;
		}
		
		return lstr_conn_ret;
	}
#line default
}
