/*
 * Looks up a property number and house-suffix text for an address in the external property system
 * named by the sys_property column of sr_parameters, and opens a second database transaction to
 * that system. of_get_property_no reads the one-letter system code, rejects codes and addresses it
 * cannot search, and fills a c__st_rs_addr_help from the arguments. It passes that structure to
 * invo_zenlebex when istr_cloud_enabled is "Y", and to of_get_property_no_2 otherwise. The match
 * count then decides how the ref arguments a_propertyno and a_house_suffix are filled; when there
 * are several matches, the structure held in the application message's PowerObjectParm is used.
 * of_connect_prop_sys2 maps the same code to an ini section and fills proptransobj2 from it before
 * connecting.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__nvo_name_search : PBNonVisualObject {

/// <summary>
/// Results come back mainly through a_propertyno and a_house_suffix. The returned list carries
/// ws_status -1 and a message only for rejected input or an unexpected count. On the null-result
/// path and the code P house-0 fallback it also gains property_dets entries holding empty strings.
/// </summary>
[PBFunctionAttribute("of_get_property_no", PBFunctionType.Function)]
public virtual c__property_list of_get_property_no(PBLong a_house_number, PBString a_street_name, PBString a_street_type, PBString a_locality, ref PBString a_propertyno, ref PBString a_house_suffix, PBBoolean a_getmax)
{
	// The four structures are created through the session so that they are PowerBuilder instances.
	// lstr_prop_rating_list is only filled on the cloud path.
	c__st_rs_addr_help lstr_rs_addr_help = (c__st_rs_addr_help)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_addr_help));
	c__st_rs_prop_retn lstr_rs_prop_retn = (c__st_rs_prop_retn)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_rs_prop_retn));
	c__property_list lstr_property_list = (c__property_list)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__property_list));
	c__prop_rating_list lstr_prop_rating_list = (c__prop_rating_list)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__prop_rating_list));
	// Stays 0, and is the size passed to Extend in the code P house-0 fallback.
	PBLong ll_property_maxsize = 0;
	PBInt li_housenumber = 0;
	PBInt li_pos = 0;
	PBString ls_street = "";
	PBString ls_type = "";
	PBString ls_locality = "";
	PBString ls_houseno = "";
	PBString ls_use_prop = "";
	PBString ls_tmp = "";
	PBString ls_suffix = "";
	PBString ls_prefix = "";

	// Holds the system code that selects every branch below.
	PBString ls_ato_use_proclaim_id = "";

	IPBValue[] lv_into = new IPBValue[1];
	lv_into[0] = ls_ato_use_proclaim_id;
	// The select has no where clause and reads into lv_into[0], which is copied back on the next
	// line.
	PBSQL.Select(PBSession.CurrentSession.rtthis,
		new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
		null, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
	ls_ato_use_proclaim_id = (PBString)lv_into[0];
   // Trimming lets a padded value such as "A  " compare equal to the single-letter codes below.
   ls_ato_use_proclaim_id =  PBSystemFunctions.Trim(ls_ato_use_proclaim_id);

	
	a_getmax = false;
	
    	// See if the incoming values were null - if so change the value to be a blank string.
	if ((bool)PBSystemFunctions.IsNull((PBAny)a_street_name)){a_street_name = new PBString("");}
	if ((bool)PBSystemFunctions.IsNull((PBAny)a_street_type)){a_street_type = new PBString("");}
	if ((bool)PBSystemFunctions.IsNull((PBAny)a_locality)){a_locality = new PBString("");}
    
	// A is Proclaim Aquarate - F is WPS also has a constraint in that no properties are returned for these 2 properties without a house number		
	if ((bool)(ls_ato_use_proclaim_id == "A" || ls_ato_use_proclaim_id == "F"))
	 {
		// Have to have a house number for these models but street name is optional....
		 if ((bool)(a_street_name == "" && a_street_type == "" && a_locality == "" || PBSystemFunctions.IsNull((PBAny)a_house_number)))
	        {
			    lstr_property_list.ws_status = -1;
			    lstr_property_list.ws_message = "Error - No address to search property number on";
                return lstr_property_list;
			 }
	 } else {
		// These twelve codes need only one of street name, type or locality to be non-empty, and a
		// null house number is allowed. Codes A and F above also require the house number.
		if ((bool)(ls_ato_use_proclaim_id == "C" || ls_ato_use_proclaim_id == "G" || ls_ato_use_proclaim_id == "Z" || ls_ato_use_proclaim_id == "P" || ls_ato_use_proclaim_id == "S" || ls_ato_use_proclaim_id == "V" || ls_ato_use_proclaim_id == "B" || ls_ato_use_proclaim_id == "M" || ls_ato_use_proclaim_id == "L" || ls_ato_use_proclaim_id == "D" || ls_ato_use_proclaim_id == "W" || ls_ato_use_proclaim_id == "X"))
		{
		  // different model specific - no search on an empty address
		   if ((bool)(a_street_name == "" && a_street_type == "" && a_locality == ""))
	        {
			    lstr_property_list.ws_status = -1;
			    lstr_property_list.ws_message = "Error - No address to search property number on";
                return lstr_property_list;
			 }
		} else {
			// Any other code stops here, with the code appended to the message; for example, Q
			// gives "...function Q".
			lstr_property_list.ws_status = -1;
			lstr_property_list.ws_message = "Error - Not supported by this function "+ls_ato_use_proclaim_id;
            return lstr_property_list;
        }		
	}	
		
	// Put the values into an st_rs_addr_help structure
    li_housenumber = PBSystemFunctions.Integer(a_house_number);
	// A null house number becomes 0, so later checks treat 0 as "no house number".
	if ((bool)PBSystemFunctions.IsNull(li_housenumber)){li_housenumber = 0;}

	// Only s_house_no carries the number into the lookup.
	lstr_rs_addr_help.s_l_house_no = 0;
    lstr_rs_addr_help.s_house_no = li_housenumber;
	// ls_street, ls_type and ls_locality are taken from the arguments, so the lookup
	// receives the street details as well as the house number.
	ls_street = a_street_name;
	ls_type = a_street_type;
	ls_locality = a_locality;
	lstr_rs_addr_help.s_street = ls_street;
	lstr_rs_addr_help.s_type = ls_type;
	lstr_rs_addr_help.s_locality = ls_locality;

	of_check_cloud_settings();
	// Check if the external system is the cloud based Merit rates system
    if ((bool)(istr_cloud_enabled == "Y")) 
	{
		// invo_zenlebex is created only when the cloud flag is "Y" and no valid instance exists,
		// so one instance is reused across calls.
		if ((bool)PBSystemFunctions.IsValid(invo_zenlebex)==false)
		{
			invo_zenlebex = (c__nvo_zenlebex)(this.CreateInstance(typeof(c__nvo_zenlebex)));
		}
	}
	   if ((bool)(istr_cloud_enabled == "Y")) {
				// For code P, of_stack_excludes runs before the cloud lookup.
				if ((bool)(ls_ato_use_proclaim_id == "P")) {
				//If this is a proclaim system then ensure that the valid external_system is returned for 
				// each Merit System account as it is only concerned with those accounts
					of_stack_excludes();
				}
		   		// The cloud result is cloned, and only s_ass_int_id, s_count and s_ass_id are
		   		// copied into lstr_rs_prop_retn, which is the structure the rest of the method
		   		// reads.
		   		lstr_prop_rating_list = PBSystemFunctions.PBClone(invo_zenlebex.uf_get_property_no_2("merit_user", ls_ato_use_proclaim_id, istr_cloud_url, istr_ra_data, istr_pt_data, lstr_rs_addr_help));
				lstr_rs_prop_retn.s_ass_int_id = lstr_prop_rating_list.s_ass_int_id;
				lstr_rs_prop_retn.s_count = lstr_prop_rating_list.s_count;
				lstr_rs_prop_retn.s_ass_id = lstr_prop_rating_list.s_ass_id;
		} else {
			// Without the cloud, the whole returned structure is cloned.
			lstr_rs_prop_retn = PBSystemFunctions.PBClone(of_get_property_no_2(lstr_rs_addr_help,ls_ato_use_proclaim_id));
		}

		// END Cloud System

	 if ((bool)(PBSystemFunctions.IsNull(lstr_rs_prop_retn))){
			// A null result empties both ref arguments and returns straight away.
			a_propertyno = "";
			a_house_suffix = "";
    		((c__property_details)((PBArray)lstr_property_list.property_dets)[lstr_property_list.property_dets.Extend(1)]).property_no = a_propertyno;
	     	((c__property_details)((PBArray)lstr_property_list.property_dets)[lstr_property_list.property_dets.Extend(1)]).house_suffix = a_house_suffix;
			 return lstr_property_list;

	   } else {
	   // With exactly one match, s_ass_id is the property number and the suffix starts as the
	   // house number as text; for example, 12 gives "12". Code S keeps that text, C and G replace
	   // it with s_use, and P goes through of_proclaim_get_suffix.
	   if ((bool)(lstr_rs_prop_retn.s_count == 1)) 
	   	 {
			  a_propertyno = lstr_rs_prop_retn.s_ass_id;
			  a_house_suffix = PBSystemFunctions.String(li_housenumber);

		   if ((bool)(ls_ato_use_proclaim_id == "S"))
		     {
		     } else {

    		   if ((bool)(ls_ato_use_proclaim_id == "C" || ls_ato_use_proclaim_id == "G")) 
			     {
                   a_house_suffix = lstr_rs_prop_retn.s_use;
			     } else {
			     	 
                    // For code P with no house number, the outcome depends on the PowerObjectParm
                    // structure. If its s_use_prop is "Y", its property number and suffix are
                    // used. Otherwise both ref arguments are emptied. Both paths return.
                    if ((bool)(ls_ato_use_proclaim_id == "P" && li_housenumber == 0))
			            {
	                	   // Need to have a matched name to find which description we've been given the
            	    	   // property no for so as we can obtain the suffix details from it - Otherwise we'll have to open up a list of properties to select from
                        
					   	   lstr_rs_addr_help.s_house_no = li_housenumber;
                           lstr_rs_addr_help.s_street = ls_street;
                           lstr_rs_addr_help.s_type = ls_type;						   
						   lstr_rs_addr_help.s_locality = ls_locality;
                	       // Replaces the structure just filled with a clone of the application
                	       // message's PowerObjectParm, so s_use_prop, s_property_no, s_prefix and
                	       // s_suffix come from that object.
                	       lstr_rs_addr_help = (c__st_rs_addr_help)PBSystemFunctions.PBClone(c__traveller.GetCurrentApplication().message.PowerObjectParm);
                           ls_use_prop = lstr_rs_addr_help.s_use_prop;
	                       if ((bool)(ls_use_prop == "Y"))
					   	   {
					   		  a_propertyno = lstr_rs_addr_help.s_property_no;
					   		  a_house_suffix = "";

                              ls_prefix = lstr_rs_addr_help.s_prefix;
                              ls_suffix = lstr_rs_addr_help.s_suffix;
					   
					   		  // Null, "0" or blank values count as empty.
					   		  if ((bool)(PBSystemFunctions.IsNull(ls_prefix) || ls_prefix == "0" || PBSystemFunctions.Trim(ls_prefix) == "")){ ls_prefix = "";}
					   		  if ((bool)(PBSystemFunctions.IsNull(ls_suffix) || ls_suffix == "0" || PBSystemFunctions.Trim(ls_suffix) == "")){ ls_suffix = "";}
	                          a_house_suffix = of_proclaim_get_suffix(a_propertyno);
						      return lstr_property_list;
					       }
			
						   a_propertyno = "";
						   a_house_suffix = "";
                		   ((c__property_details)((PBArray)lstr_property_list.property_dets)[lstr_property_list.property_dets.Extend((int)ll_property_maxsize)]).property_no = a_propertyno;
	                	   ((c__property_details)((PBArray)lstr_property_list.property_dets)[lstr_property_list.property_dets.Extend((int)ll_property_maxsize)]).house_suffix = a_house_suffix;
		                   return lstr_property_list;
	                    	
				     }
			     } // end else ls_ato_use_proclaim_id != "G" && != "C" first check

			    // For code P with a house number, the plain "12"-style suffix from above is
			    // replaced.
			    if ((bool)(ls_ato_use_proclaim_id == "P" && li_housenumber != 0))
			     	{
				 	   a_house_suffix = of_proclaim_get_suffix(a_propertyno);
                    }

		     }  // end ifs for and around the  SpaceTime property system checker 
		 } else {

		   // With more than one match, the PowerObjectParm structure decides the outcome. If its
		   // s_use_prop is "Y", a suffix is built from it; otherwise both ref arguments are
		   // emptied and the method returns.
		   if ((bool)(lstr_rs_prop_retn.s_count > 1)) 
		     {	
				if ((bool)a_getmax)
				 {
				   a_propertyno = lstr_rs_prop_retn.s_ass_id;
	               a_house_suffix = "";
			     }

				// Cloned so that later changes to lstr_rs_addr_help do not touch the message
				// object.
				lstr_rs_addr_help = (c__st_rs_addr_help)PBSystemFunctions.PBClone(c__traveller.GetCurrentApplication().message.PowerObjectParm);
                ls_use_prop = lstr_rs_addr_help.s_use_prop;

	            if ((bool)(ls_use_prop == "Y"))
				{
				    a_propertyno = lstr_rs_addr_help.s_property_no;
					a_house_suffix = "";

                    // A house number of 0 gives "0", which selects the no-number branch below.
                    ls_houseno = PBSystemFunctions.String(li_housenumber);
                    ls_prefix = lstr_rs_addr_help.s_prefix;
                    ls_suffix = lstr_rs_addr_help.s_suffix;
		    
					// The same rule as the single-match path: null, "0" or blank become "".
					if ((bool)(PBSystemFunctions.IsNull(ls_prefix) || ls_prefix == "0" || PBSystemFunctions.Trim(ls_prefix) == "")){ ls_prefix = "";}
					if ((bool)(PBSystemFunctions.IsNull(ls_suffix) || ls_suffix == "0" || PBSystemFunctions.Trim(ls_suffix) == "")){ ls_suffix = "";}
			    
					if ((bool)(ls_ato_use_proclaim_id == "P")) 
					  {
                        a_house_suffix = of_proclaim_get_suffix(a_propertyno);
					  } else {
   		              // For codes other than P, with no prefix and no suffix, the method returns
   		              // with a_house_suffix still "" from above. The C/G and B/D/M/L overrides
   		              // below are not reached.
   		              if ((bool)(ls_prefix == "" && ls_suffix == "")) 
					   {
                          return lstr_property_list;
					   } else {
                          
				 	      // Worked example: house 12, prefix "A" and suffix "3" give "A/12/3". A
				 	      // suffix containing a dash, such as "4-6", is appended directly, giving
				 	      // "A/124-6".
				 	      if ((bool)(ls_houseno != "0")) 
					       {
                              if ((bool)(ls_prefix != "")) 
					           {
                                  ls_tmp = ls_prefix + "/" + ls_houseno;
                                  ls_houseno = ls_tmp;
   					           }
								            
                              if ((bool)(ls_suffix != "")) 
					           {
                                  // SpaceTime number format houseno has a "-" which requires a different format to the normal "/".  
                                  // Is it of this format 00-00
                                  li_pos = (PBInt)PBSystemFunctions.Pos(ls_suffix, "-");
          						
								  if ((bool)(li_pos > 0)) 
					               {
                                     ls_tmp = ls_houseno + ls_suffix;
					               } else {
                                     ls_tmp = ls_houseno + "/" + ls_suffix;
					               }
                                  ls_houseno = ls_tmp;       
					           }
	                       } else {
                           // With no house number, prefix "A" and suffix "3" give "A/3", a suffix
                           // "3" alone gives "3", and neither gives "".
                           ls_houseno = "";
                            
                              if ((bool)(ls_prefix != "")) 
					           {
                                  ls_houseno = ls_prefix;
					           }
	                          
							  if ((bool)(ls_suffix != "")) 
					           {
		                          if ((bool)(ls_houseno != "")) 
					              {
                                     ls_tmp = ls_houseno + "/" + ls_suffix;
					              } else {
                                     ls_tmp = ls_suffix;
					              }
                                  ls_houseno = ls_tmp;
					          }
                              }
                          }
                        }

				        // C and G keep only the prefix, dropping the house number and suffix built
				        // above.
				        if ((bool)(ls_ato_use_proclaim_id == "C" || ls_ato_use_proclaim_id == "G")) 
						    {
                            ls_houseno = ls_prefix;
						    }

				        // For these four codes, prefix "A" with suffix "3" gives "A/3", and no
				        // prefix gives "3".
				        if ((bool)(ls_ato_use_proclaim_id == "B" || ls_ato_use_proclaim_id == "D" || ls_ato_use_proclaim_id == "M" || ls_ato_use_proclaim_id == "L")) 
                          {
                          // DO not include the House number in the address string as Council includes it in the street address description - in the suffix section
   						  if ((bool)(ls_prefix == ""))
   						   {
                            ls_houseno = ls_suffix;
						   } else {
                            ls_houseno = ls_prefix + "/" + ls_suffix;
						   }
						  }
                          // Whatever ls_houseno holds at this point becomes the suffix passed
                          // back.
                          a_house_suffix = ls_houseno;
	            } else { // IF use_prop
                   a_propertyno = "";
                   a_house_suffix = "";
                   return lstr_property_list;
	            }   // IF use_prop                
		 } else {
            // Zero matches empty both ref arguments and reach the final return with the list's
            // default status. Any other count, such as a negative one, returns the -1 error.
            if ((bool)(lstr_rs_prop_retn.s_count == 0)) 
             {
                a_propertyno = "";
                a_house_suffix = "";
             } else {
                  lstr_property_list.ws_status = -1;
                  lstr_property_list.ws_message = "Error - identifying Property no";	
                  return lstr_property_list;
             }  // end if count = 0
          } // end if count > 1
      } // end if count = 1
   } // end if result is null

  return lstr_property_list;
}
	/// <summary>
	/// Builds a fresh proptransobj2 from the ini section for the current system code and connects
	/// it. The result carries ws_status -1 with a message when the code is unknown or the connect
	/// fails.
	/// </summary>
	[PBFunctionAttribute("of_connect_prop_sys2", PBFunctionType.Function)]
	public virtual c__db_connection_result of_connect_prop_sys2()
	{
		c__vl_cst_encryptor lvl_encrypt = null;
		PBString is_property_throw = "";
		PBString gs_results = "";
		PBString ls_encrypted = "";
		PBString ls_string = "";
		PBString ls_encrypt = "";
		PBString ls_prop_type = "";
		PBLong ll_result = 0;

		c__db_connection_result lstr_rs_connect = (c__db_connection_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		lvl_encrypt = (c__vl_cst_encryptor)(this.CreateInstance(typeof(c__vl_cst_encryptor)));
		// A new transaction object replaces whatever proptransobj2 held before, and AutoCommit is
		// switched off before connecting.
		proptransobj2 = (PBTransaction)(this.CreateInstance(typeof(PBTransaction)));
		// The key is passed to of_decrypt only for LogID, LogPass and DBParm, and only when the
		// section's Encrypted entry is "Y". DBMS, DataBase and ServerName are always read as plain
		// text.
		ls_encrypt = "<ENCRYPTION_KEY>";
		
		proptransobj2.AutoCommit = false;
		gs_results = "c:\\visiondb.ini";
		
		IPBValue[] lv_into = new IPBValue[1];
		// Reads the same sys_property value as of_get_property_no, but stores it in the instance
		// field istr_prop_type.
		lv_into[0] = istr_prop_type;
		PBSQL.Select(PBSession.CurrentSession.rtthis,
			new DBStatement(new DBStatement(new string[] { "select sys_property     from sr_parameters " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			null, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
		istr_prop_type = (PBString)lv_into[0];
		ls_prop_type = PBSystemFunctions.Trim(istr_prop_type);
		
		// Maps the trimmed code to an ini section name. F and Z share one section, and V and W
		// share another.
		if ((bool)(ls_prop_type == "A"))
		{
		  is_property_throw = "Aquarate";
		} else {
		  if ((bool)(ls_prop_type == "C"))
		  {
		    is_property_throw = "Community";
		  } else {
		    if ((bool)(ls_prop_type == "P"))
		    {
		      is_property_throw = "Proclaim";
 		    } else {
		      if ((bool)(ls_prop_type == "F" || ls_prop_type == "Z"))
		      {
		        is_property_throw = "Fujitsu";
 		      } else {
		        if ((bool)(ls_prop_type == "G"))
		        {
		          is_property_throw = "Prop.Gov";
 		        } else {
			      if ((bool)(ls_prop_type == "S"))
			      {
			        is_property_throw = "Generic";
 			      } else {
		            if ((bool)(ls_prop_type == "V" || ls_prop_type == "W"))
		            {
		              is_property_throw = "Authority";
 		            } else {
		              if ((bool)(ls_prop_type == "B"))
		              {
		                is_property_throw = "Pathway";
 		              } else {
		                if ((bool)(ls_prop_type == "D"))
		                {
		                  is_property_throw = "Pathway_Oracle";
 		                } else {
		                  if ((bool)(ls_prop_type == "M"))
		                  {
		                    is_property_throw = "Council Manager";
 		                  } else {
		                    if ((bool)(ls_prop_type == "L"))
		                    {
		                      is_property_throw = "Lynx" ;
 		                    } else {
	                          lstr_rs_connect.ws_status = -1;
	                          lstr_rs_connect.ws_message = "No Property System Connected";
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
	
		// ProfileString returns "N" when Encrypted is absent, and a single space for the other
		// missing entries.
		ls_encrypted = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(gs_results, is_property_throw, "Encrypted", "N");
		ls_string = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(gs_results, is_property_throw, "LogID", " ");
		if ((bool)(ls_encrypted == "Y")) 
		{
			proptransobj2.LogID = lvl_encrypt.of_decrypt(ls_string, ls_encrypt);
		} else {
			proptransobj2.LogID = ls_string;
		}
		ls_string = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(gs_results, is_property_throw, "LogPass", " ");
		if ((bool)(ls_encrypted == "Y")) 
		{
			proptransobj2.LogPass = lvl_encrypt.of_decrypt(ls_string, ls_encrypt);
		} else {
			proptransobj2.LogPass = ls_string;
		}
		proptransobj2.DBMS = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(gs_results, is_property_throw, "DBMS", " ");
		proptransobj2.Database = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(gs_results, is_property_throw, "DataBase", " ");
		proptransobj2.ServerName = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(gs_results, is_property_throw, "ServerName", " ");
		ls_string = Sybase.PowerBuilder.Web.PBSystemFunctions.ProfileString(gs_results, is_property_throw, "DBParm", " ");
		if ((bool)(ls_encrypted == "Y")) 
		{
			proptransobj2.DBParm = lvl_encrypt.of_decrypt(ls_string, ls_encrypt);
		} else {
			proptransobj2.DBParm = ls_string;
		}
		// The connect option is added after decryption, so the stored DBParm does not need it.
		proptransobj2.DBParm = "ConnectOption='SQL_DRIVER_CONNECT,SQL_DRIVER_NOPROMPT'," + proptransobj2.DBParm;
		((IPBSession)PBSession.GetCurrentSession()).DestroyObject(lvl_encrypt);
		// Connects using proptransobj2. A non-zero SQLCode afterwards means failure, and
		// SQLErrText is appended to the message.
		PBSQL.Start(PBSession.CurrentSession.rtthis, proptransobj2, c__traveller.GetCurrentApplication().FreeDBLibraries);
		ll_result = proptransobj2.SQLCode;
		if ((bool)(ll_result != 0))
		{
		  lstr_rs_connect.ws_status = -1;
		  lstr_rs_connect.ws_message = "Error - Cannot Connect to the Property Database: " + proptransobj2.SQLErrText;
		}
		return lstr_rs_connect;
}
}
