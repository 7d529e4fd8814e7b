/*
 * Looks up a property number and house suffix for a street address, and opens a second database
 * connection to the property system. Both methods first read the sys_property code from
 * sr_parameters through the application's default transaction; that code decides which address
 * fields are required, how the suffix is built and which settings section is read.
 * of_get_property_no returns results through its two ref string parameters. Its returned
 * c__property_list carries ws_status -1 and ws_message on failure. of_connect_prop_sys2 fills the
 * proptransobj2 field and connects it, returning a status structure.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using static Sybase.PowerBuilder.PBSystemFunctions;
using WebFunctions = Sybase.PowerBuilder.Web.PBSystemFunctions;

	public partial class c__nvo_prop_rating_search : PBNonVisualObject
	{

		#region Functions
		#region of_get_property_no {PBVirtualFunction}
		#region Definition
		/// <summary>
		/// Returns a c__property_list whose ws_status is -1 with a message when the property code
		/// is unsupported, the address is empty or the match count is negative. Otherwise the
		/// outputs are in a_propertyno and a_house_suffix, and empty strings mean no match.
		/// a_getmax is forced to false on entry, whatever the caller passes.
		/// </summary>
		public virtual  c__property_list of_get_property_no(PBLong a_house_number, PBString a_street_name, PBString a_street_type, PBString a_locality, ref PBString a_propertyno, ref PBString a_house_suffix, PBBoolean a_getmax)
		{
			c__st_rs_addr_help 	lstr_address_in = (c__st_rs_addr_help)CreateInstance(typeof(c__st_rs_addr_help));
			c__st_rs_prop_retn 	lstr_property_out = (c__st_rs_prop_retn)CreateInstance(typeof(c__st_rs_prop_retn));
			c__property_list	lstr_property_list = (c__property_list)CreateInstance(typeof(c__property_list));
			
			PBLong	 ll_opt_cnt = 0;
			PBInt	 li_house_number = 0;
			PBInt	 li_dash_pos;
			PBString	 ls_street = new PBString("");
			PBString	 ls_type = new PBString("");
			PBString	 ls_locality = new PBString("");
			PBString	 ls_built = new PBString("");
			PBString	 ls_use_prop = new PBString("");
			PBString	 ls_suffix = new PBString("");
			PBString	 ls_prefix = new PBString("");
			PBString	 ls_house_no = new PBString("");
			PBString	 ls_prop_type = new PBString("");
			
			IPBValue[] lv_values = new IPBValue[] { ls_prop_type };
			// Reads the single sys_property column into ls_prop_type through lv_values;
			// PBSQL.Select writes back into the array, so the value is re-read from lv_values[0].
			DBStatement lstmt_select = new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_select, null, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			ls_prop_type = (PBString)lv_values[0];
			ls_prop_type = Trim(ls_prop_type);
			
			a_getmax = false;
			
			// Null address parts are turned into empty strings so the emptiness tests below and
			// the lookup structure never see null.
			if (IsNull(a_street_name)) {
				a_street_name = new PBString("");
			}
			if (IsNull(a_street_type)) {
				a_street_type = new PBString("");
			} 
			if (IsNull(a_locality)) {
				a_locality = new PBString("");
			} 
			
			if ((ls_prop_type == "A") || (ls_prop_type == "F")) {
				// Because && binds tighter than ||, codes A and F fail either when all three text
				// parts are empty or when the house number is null. The other codes below only
				// check the text parts.
				if (((a_street_name == new PBString("")) && (a_street_type == new PBString("")) && (a_locality == new PBString("")) || IsNull(a_house_number))) {
				lstr_property_list.ws_status = -1 ;
				lstr_property_list.ws_message = "Error - No address to search property number on"  ;
				return lstr_property_list;
				}
			} else if ((ls_prop_type == "C") || (ls_prop_type == "G") || (ls_prop_type == "Z") || (ls_prop_type == "P") || (ls_prop_type == "S") || (ls_prop_type == "V") || (ls_prop_type == "B") || (ls_prop_type == "M") || (ls_prop_type == "L") || (ls_prop_type == "D") || (ls_prop_type == "W") || (ls_prop_type == "X")) {
				if ((a_street_name == new PBString("")) && (a_street_type == new PBString("")) && (a_locality == new PBString(""))) {
				lstr_property_list.ws_status = -1;
				lstr_property_list.ws_message = "Error - No address to search property number on";
				return lstr_property_list;
				} 
			} else {
				lstr_property_list.ws_status = -1;
				lstr_property_list.ws_message = "Error - Not supported by this function " + ls_prop_type;
				return lstr_property_list;
			}
			
			// A null house number stays null through Integer() and is then stored as 0, so a
			// missing number and zero are treated alike from here on.
			li_house_number = Integer(a_house_number);
			
			if (IsNull(li_house_number)) {
				li_house_number = 0;
			} 
			
			lstr_address_in.s_l_house_no = 0;
			lstr_address_in.s_house_no = li_house_number;
			lstr_address_in.s_street = a_street_name;
			lstr_address_in.s_type = a_street_type;
			lstr_address_in.s_locality = a_locality;
		// The lookup result is cloned, and a null result is treated as no match: both outputs
		// become empty strings and are also appended to property_dets.
		lstr_property_out = PBClone(of_get_property_no_2(lstr_address_in, ls_prop_type));
		if (IsNull(lstr_property_out)) {
				a_propertyno = "";
				a_house_suffix = "";
				lstr_property_list.property_dets[ lstr_property_list.property_dets.Extend(1) ].property_no = a_propertyno;
				lstr_property_list.property_dets[ lstr_property_list.property_dets.Extend(1) ].house_suffix = a_house_suffix;
				return lstr_property_list;
			} 
				
			ll_opt_cnt = lstr_property_out.s_count;
			
			// Exactly one match: the suffix defaults to the house number as text, e.g. 12 gives
			// "12". Code S keeps that, C and G use s_use, and P replaces it as follows.
			if (ll_opt_cnt == 1) {
				a_propertyno = lstr_property_out.s_ass_id;
				a_house_suffix = String(li_house_number);
				
				if (ls_prop_type == "S") {
				} else if ((ls_prop_type == "C") || (ls_prop_type == "G")) {
					a_house_suffix = lstr_property_out.s_use;
				} else if ((ls_prop_type == "P") && (li_house_number == 0)) {
					lstr_address_in.s_house_no = li_house_number;
					lstr_address_in.s_street = a_street_name;
					lstr_address_in.s_type = a_street_type;
					lstr_address_in.s_locality = a_locality;
					lstr_address_in = (c__st_rs_addr_help)PBClone(c__traveller.GetCurrentApplication().message.PowerObjectParm);
					ls_use_prop = lstr_address_in.s_use_prop;
					
					if (ls_use_prop == "Y") {
						a_propertyno = lstr_address_in.s_property_no;
						a_house_suffix = new PBString("");
						ls_prefix = lstr_address_in.s_prefix;
						ls_suffix = lstr_address_in.s_suffix;
						// A prefix or suffix that is null, "0" or only blanks counts as absent.
						if ((IsNull(ls_prefix) || (ls_prefix == "0") || (Trim(ls_prefix) == new PBString("")))) {
							ls_prefix = new PBString("");
						} 
						if ((IsNull(ls_suffix) || (ls_suffix == "0") || (Trim(ls_suffix) == new PBString("")))) {
							ls_suffix = new PBString("");
						}
						a_house_suffix = of_proclaim_get_suffix(a_propertyno);
					} else {
						a_propertyno = new PBString("");
						a_house_suffix = new PBString("");
						lstr_property_list.property_dets[ lstr_property_list.property_dets.Extend(ll_opt_cnt) ].property_no = a_propertyno;
						lstr_property_list.property_dets[ lstr_property_list.property_dets.Extend(ll_opt_cnt) ].house_suffix = a_house_suffix;
						return lstr_property_list;
					}
				} else if ((ls_prop_type == "P") && (li_house_number != 0)) {
					a_house_suffix = of_proclaim_get_suffix(a_propertyno);
				}
			} else if (ll_opt_cnt > 1) {
				if (a_getmax) {
					a_propertyno = lstr_property_out.s_ass_id;
					a_house_suffix = new PBString("");
				}
				lstr_address_in = (c__st_rs_addr_help)PBClone(c__traveller.GetCurrentApplication().message.PowerObjectParm);
				ls_use_prop = lstr_address_in.s_use_prop;
				
				if (ls_use_prop == "Y") {
					a_propertyno = lstr_address_in.s_property_no;
					a_house_suffix = new PBString("");
					ls_house_no = String(li_house_number);
					ls_prefix = lstr_address_in.s_prefix;
					ls_suffix = lstr_address_in.s_suffix;
					if ((IsNull(ls_prefix) || (ls_prefix == "0") || (Trim(ls_prefix) == new PBString("")))) {
						ls_prefix = new PBString("");
					} 
					if ((IsNull(ls_suffix) || (ls_suffix == "0") || (Trim(ls_suffix) == new PBString("")))) {
						ls_suffix = new PBString("");
					}
					
					if (ls_prop_type == "P") {
						a_house_suffix = of_proclaim_get_suffix(a_propertyno);
					} else {
						// When both prefix and suffix are absent, the list is returned at once and
						// the outputs keep the property number and empty suffix set above.
						if (((ls_prefix == new PBString("")) && (ls_suffix == new PBString("")))) {
							return lstr_property_list;
						}
						
						// Builds prefix/number/suffix. Prefix "2", number 10 and suffix "A" give
						// "2/10/A". A suffix containing a dash is appended directly, so suffix
						// "-12" on number 10 gives "10-12".
						if (ls_house_no != "0") {
							if (ls_prefix != new PBString("")) {
								ls_house_no = ls_prefix + "/" + ls_house_no;
							} 
							if (ls_suffix != new PBString("")) {
								li_dash_pos = (PBInt)Pos(ls_suffix, "-");
								if (li_dash_pos > 0) {
									ls_house_no = ls_house_no + ls_suffix;
								} else {
									ls_house_no = ls_house_no + "/" + ls_suffix;
								}
							}
						} else {
							// A house number of 0 drops the number. Prefix "2" with suffix "A"
							// gives "2/A", and a lone suffix "A" gives "A".
							ls_house_no = new PBString("");
							if (ls_prefix != new PBString("")) {
								ls_house_no = ls_prefix;
							} 
							if (ls_suffix != new PBString("")) {
								if (ls_house_no != new PBString("")) {
									ls_house_no = ls_house_no + "/" + ls_suffix;
								} else {
									ls_house_no = ls_suffix;
								}
							}
						} 
					}
					
					// These later checks replace whatever was built above: C and G keep only the
					// prefix, and B, D, M and L use suffix alone or prefix/suffix.
					if ((ls_prop_type == "C") || (ls_prop_type == "G")) {
						ls_house_no = ls_prefix;
					} 
					
					if ((ls_prop_type == "B") || (ls_prop_type == "D") || (ls_prop_type == "M") || (ls_prop_type == "L")) {
						if (ls_prefix == new PBString("")) {
							ls_house_no = ls_suffix;
						} else {
							ls_house_no = ls_prefix + "/" + ls_suffix;
						}
					} 
					
					a_house_suffix = ls_house_no;
				} else {
					a_propertyno = new PBString("");
					a_house_suffix = new PBString("");
					return lstr_property_list;
				}
			} else if (ll_opt_cnt == 0) {
				a_propertyno = new PBString("");
				a_house_suffix = new PBString("");
			} else {
			lstr_property_list.ws_status = -1;
			lstr_property_list.ws_message = "Error - identifying Property no";
			return lstr_property_list;				
			}
			return lstr_property_list;
		}

		#endregion

    #endregion

    #region of_connect_prop_sys2 {PBVirtualFunction}
    #region Definition
    /// <summary>
    /// Sets up and connects the proptransobj2 transaction from a settings file section chosen by
    /// the property code. The returned status is -1 with a message when the code is not recognised
    /// or the connect sets a non-zero SQLCode.
    /// </summary>
    public virtual  c__db_connection_result of_connect_prop_sys2()
    {
        c__vl_cst_encryptor lnv_blowfish = null;
        PBString  ls_prop_section = new PBString("");
        PBString  ls_inifile = new PBString("");
        PBString  ls_encrypted = new PBString("");
        PBString  ls_parm = new PBString("");
        PBString  ls_key = new PBString("<encryption-key>");
        PBLong  ll_sqlCode;
        c__db_connection_result lstr_result = (c__db_connection_result)(CreateInstance(typeof(c__db_connection_result)));

        lnv_blowfish = (c__vl_cst_encryptor)(CreateInstance(typeof(c__vl_cst_encryptor)));
        proptransobj2 = (PBTransaction)(CreateInstance(typeof(PBTransaction)));

        // With AutoCommit off, work done through proptransobj2 must be committed explicitly.
        proptransobj2.AutoCommit = false;
        ls_inifile = "c:\\visiondb.ini";

        //  select property type

        IPBValue[] lv_values = new IPBValue[] { istr_prop_type };
        DBStatement lstmt_select = new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lstmt_select, null, lv_values, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        // The code is stored in the istr_prop_type field as read, untrimmed; only the local copy
        // is trimmed for the mapping below.
        istr_prop_type = (PBString)lv_values[0];

        PBString ls_prop_type = Trim(istr_prop_type);

        // Each recognised code maps to a section name in the settings file. F and Z share a
        // section, as do V and W.
        if (ls_prop_type == "A")
        {
          ls_prop_section = "Aquarate";
        }
        else if (ls_prop_type == "C")
        {
          ls_prop_section = "Community";
        }
        else if (ls_prop_type == "P")
        {
          ls_prop_section = "Proclaim";
        }
        else if (ls_prop_type == "F" || ls_prop_type == "Z")
        {
          ls_prop_section = "Fujitsu";
        }
        else if (ls_prop_type == "G")
        {
          ls_prop_section = "Prop.Gov";
        }
        else if (ls_prop_type == "S")
        {
          ls_prop_section = "Generic";
        }
        else if (ls_prop_type == "V" || ls_prop_type == "W")
        {
          ls_prop_section = "Authority";
        }
        else if (ls_prop_type == "B")
        {
          ls_prop_section = "Pathway";
        }
        else if (ls_prop_type == "D")
        {
          ls_prop_section = "Pathway_Oracle";
        }
        else if (ls_prop_type == "M")
        {
          ls_prop_section = "Council Manager";
        }
        else if (ls_prop_type == "L")
        {
          ls_prop_section = "Lynx";
        }
        else
        {
          // An unrecognised code leaves the section name empty. The settings reads and the connect
          // still run, and a later connect failure replaces this message.
          lstr_result.ws_status = -1;
          lstr_result.ws_message = "No Property System Connected";
        }

        // Encrypted defaults to "N". Only "Y" makes LogID, LogPass and DBParm go through
        // of_decrypt with ls_key; DBMS, Database and ServerName are always read as plain text.
        ls_encrypted = WebFunctions.ProfileString(ls_inifile, ls_prop_section, "Encrypted", "N");

        // Missing entries default to a single space, not an empty string.
        ls_parm = WebFunctions.ProfileString(ls_inifile, ls_prop_section, "LogID", " ");
        if (ls_encrypted == "Y")
        {
          proptransobj2.LogID = lnv_blowfish.of_decrypt(ls_parm, ls_key);
        }
        else
        {
          proptransobj2.LogID = ls_parm;
        }

        ls_parm = WebFunctions.ProfileString(ls_inifile, ls_prop_section, "LogPass", " ");
        if (ls_encrypted == "Y")
        {
          proptransobj2.LogPass = lnv_blowfish.of_decrypt(ls_parm, ls_key);
        }
        else
        {
          proptransobj2.LogPass = ls_parm;
        }
        proptransobj2.DBMS = WebFunctions.ProfileString(ls_inifile, ls_prop_section, "DBMS", " ");
        proptransobj2.Database = WebFunctions.ProfileString(ls_inifile, ls_prop_section, "DataBase", " ");
        proptransobj2.ServerName = WebFunctions.ProfileString(ls_inifile, ls_prop_section, "ServerName", " ");

        ls_parm = WebFunctions.ProfileString(ls_inifile, ls_prop_section, "DBParm", " ");
        if (ls_encrypted == "Y")
        {
          proptransobj2.DBParm = lnv_blowfish.of_decrypt(ls_parm, ls_key);
        }
        else
        {
          proptransobj2.DBParm = ls_parm;
        }
        // The ODBC connect options are put before the configured DBParm so the driver connects
        // without showing a prompt.
        proptransobj2.DBParm = "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," +
                                    proptransobj2.DBParm;
        ((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lnv_blowfish);

        // The encryptor is already destroyed here, so every decryption must be finished above this
        // connect. The result of the connect is read from SQLCode, where non-zero means failure
        // and SQLErrText gives the reason.
        PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, proptransobj2, c__traveller.GetCurrentApplication().FreeDBLibraries);
        ll_sqlCode = proptransobj2.SQLCode;

        if (ll_sqlCode != 0)
        {
          lstr_result.ws_status = -1;
          lstr_result.ws_message = "Error - Cannot Connect to the Property Database: " + proptransobj2.SQLErrText;
        }
        return lstr_result;
    }// End of Function 'c__nvo_prop_rating_search.of_connect_prop_sys2'

    #endregion

    #endregion

    #endregion // End of Functions.
    } // End of class c__nvo_prop_rating_search

