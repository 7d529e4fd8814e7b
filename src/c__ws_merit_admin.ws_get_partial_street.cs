/*
 * Provides three address lookups for dropdowns: streets by name prefix, localities for a street
 * address, and street types for a street. Each one first checks the credentials through
 * f_check_login. A rejected login copies the login status and message into the returned list and
 * runs no query. An accepted login opens a cursor on the current application's transaction object
 * and copies each fetched row into a detail array on the result. Every call ends by passing that
 * shared transaction to PBSQL.Stop unless the login message contains "database".
 */
using System;
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

	public partial class c__ws_merit_admin : PBNonVisualObject
	{

		/// <summary>
		/// Returns streets whose name starts with partial_street, ordered by name. For example "Ki"
		/// becomes the pattern "Ki%", and an empty prefix becomes "%", which LIKE matches against
		/// every non-null name.
		/// </summary>
		[PBFunction("ws_get_partial_street", PBModifier.None, PBFunctionType.Function)]
		public virtual c__street_list ws_get_partial_street( PBString user_id,  PBString password,  PBString partial_street)
		{
			// Declarations 
			PBLong t_ret = PBLong.DefaultValue;
			// cnt counts the stored rows and also serves as the 1-based index of the next array
			// slot, so it must start at its default of 0.
			PBLong cnt = PBLong.DefaultValue;
			PBLong pos = PBLong.DefaultValue;
			PBString street_code = PBString.DefaultValue;
			PBString street_name = PBString.DefaultValue;
			PBString ia_message = PBString.DefaultValue;
			PBString ls_partial_street = PBString.DefaultValue;
			PBBoolean valid = PBBoolean.DefaultValue;	
		
			// PowerScript 
			//Purpose
			// To get street details to aid in populating dropdowns
			//Scope
					//In
					//	partial_street - start of the street name
					//Out
					// ws_status -  0 success
					//				<> 0 if failure
					
					// Local Variables
					
					c__street_list t_street_list = (c__street_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_list));
					c__street_details street_details = (c__street_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_details));
					c__login_result valid_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)); 
					DBCursor cr_1 = null; ;
					
					//validate the username and password
					valid_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password)); 
					// The login status and message are kept so that a rejected login can pass them
					// straight back in the list; the message also decides whether the final Stop
					// call is made.
					valid = valid_login.validated;
					t_ret = valid_login.ws_status;
					ia_message = valid_login.ws_message; 
					
					if(valid == false)
					{
						// username/password validation failed
						t_street_list.ws_status = t_ret;
						t_street_list.ws_message = ia_message;
					}
					else
					{
					
						// The wildcard is added in code rather than in the SQL text, because the
						// whole pattern is passed as one bound value.
						ls_partial_street = partial_street + new PBString("%");

						// The SQL text is split where the single argument goes. The pattern sits
						// between "like" and "order by", so it is bound as a value rather than
						// spliced into the statement.
						cr_1 =new DBCursor("__DBVARPrefix_c1", new string[]{"select street_code,street_name " +  
							"   from sr_unique_street " + 
							"   where street_name like ",
							"    order by street_name "}, new IPBValue[]{ls_partial_street}, c__traveller.GetCurrentApplication().sqlca);
					
						if (cr_1== null) 
						{
						 	 	cr_1 =new DBCursor("__DBVARPrefix_c1", new string[]{"select street_code,street_name " +  
                            		"   from sr_unique_street " + 
                            		"   where street_name like ",
		                            "    order by street_name "}, new IPBValue[]{ls_partial_street}, c__traveller.GetCurrentApplication().sqlca);
						}					
					
						PBSQL.Open(PBSession.CurrentSession.rtthis, cr_1);
					

						do
						{
							 
							// The array is rebuilt from the current values on each pass. The
							// fetched values come back through it, and the next two lines read
							// them out.
							IPBValue[] ipb_fetch = {street_code, street_name};

							PBSQL.Fetch(PBSession.CurrentSession.rtthis, cr_1,new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
								new PBDataType[]{PBDataType.String,PBDataType.String}, ipb_fetch); 
							street_code = (PBString) ipb_fetch[0];
								    
							street_name = (PBString) ipb_fetch[1];
							
							// Only a fetch with SQLCode 0 yields a row. Any other code, whether
							// end of rows or an error, skips the add and ends the loop through the
							// while condition. An empty result therefore leaves street_det empty,
							// and this method sets no status or message for that case.
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
							{
								// cnt is raised before Extend, so the array grows to cnt elements
								// and the row goes to index cnt. The same street_details instance
								// is reused for every row and passed through PBClone as it is
								// stored.
								cnt = cnt + 1;
								street_details.street_code = street_code;
								street_details.street_name = street_name;

								((PBArray)t_street_list.street_det)[t_street_list.street_det.Extend((int)cnt)] = PBSystemFunctions.PBClone(street_details);
							}
							
						} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
						
						
						// The loop has already ended on a non-zero SQLCode, so the cursor is
						// closed whether the result held rows or not.
						PBSQL.Close(PBSession.CurrentSession.rtthis, cr_1);
					
					}
                    
					//clean up
					
					pos = PBSystemFunctions.Pos(ia_message, new PBString("database"));
					// Pos returns 0 when "database" does not occur in the login message, including
					// when the message is empty. In that case the application's transaction is
					// passed to PBSQL.Stop; a message that contains "database" skips the call.
					if ((pos == 0)) 
					{
						PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}

					return t_street_list;
		}

		/// <summary>
		/// Lists distinct localities (code, name and postcode) that have a street detail row
		/// matching every supplied filter. Each empty input drops its filter, and when nothing
		/// matches the status is set to -1 with a message.
		/// </summary>
		[PBFunction("ws_get_partial_locality", PBModifier.None, PBFunctionType.Function)]
		public virtual c__locality_list ws_get_partial_locality( PBString user_id,  PBString password,  PBString house,  PBString street,  PBString street_type,  PBString partial_locality)
		{
			// Declarations 
			PBLong t_ret = PBLong.DefaultValue;
			PBLong cnt = PBLong.DefaultValue;
			PBLong pos = PBLong.DefaultValue;
			PBLong l_mod = PBLong.DefaultValue;
			PBLong l_house = PBLong.DefaultValue;
			PBString locality_code = PBString.DefaultValue;
			PBString locality_name = PBString.DefaultValue;
			PBString postcode = PBString.DefaultValue;
			PBString ia_message = PBString.DefaultValue;
			PBString ls_sql = PBString.DefaultValue;
			PBString ls_house = PBString.DefaultValue;
			PBBoolean valid = PBBoolean.DefaultValue;	
		
			// PowerScript 
            //Purpose
			// To get locality details to aid in populating dropdowns
			//Scope
					//In
					//	house - house number
					//	street - street name
					//	street_type - street type name
					//	partial_locality - partial locality name.
					//Out
					// ws_status -  0 success
					//				<> 0 if failure
					
					// Local Variables
					
					c__locality_list t_locality_list = (c__locality_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__locality_list));
					c__locality_details locality_details = (c__locality_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__locality_details));
					c__login_result valid_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)); 
					DBCursor cr_1 = null; ;
					
					//validate the username and password
					valid_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password)); 
					valid = valid_login.validated;
					t_ret = valid_login.ws_status;
					ia_message = valid_login.ws_message; 
					
					if(valid == false)
					{
						// username/password validation failed
						t_locality_list.ws_status = t_ret;
						t_locality_list.ws_message = ia_message;
					}
					else
					{
					
						// Each argument is bound after the part with the same index, and the final
						// part follows the last argument. ls_sql holds text not yet moved into
						// sql_parts. Each bound filter moves that text out with its own clause and
						// then resets ls_sql.
						List<string> sql_parts = new List<string>();
						List<IPBValue> sql_args = new List<IPBValue>();
											
						ls_sql = new PBString("select distinct  l.locality_code,l.locality_name, l.postcode ") +
							new PBString("from sr_street_detail d, sr_unique_street s, sr_street_type st, sr_locality l ") +							
							new PBString("where \td.street_code = s.street_code and d.type_code = st.type_code and d.locality_code = l.locality_code ");
							
						if (street != new PBString("")) 
						{
							sql_parts.Add((ls_sql + new PBString("\t and s.street_name = ")).Value);
							sql_args.Add(street);
							ls_sql = new PBString("");
						}
					
						if (street_type != new PBString("")) 
						{
							sql_parts.Add((ls_sql + new PBString(" and st.type_name = ")).Value);
							sql_args.Add(street_type);
							ls_sql = new PBString("");
						}
						
												
						if (house != new PBString("") ) 
						{
							l_house = PBSystemFunctions.Long(house);
							ls_house = new PBString(l_house.ToString());
							// Mod 2 picks the side of the street. House "12" gives 0 and tests the
							// even range; house "7" gives 1 and tests the odd range. The number is
							// written into the SQL as literal text, not bound, and stays in ls_sql
							// until the next filter or the final part.
							l_mod = (PBLong) PBSystemFunctions.Mod((PBDouble)l_house, (PBDouble)new PBInt(2));
							if (l_mod > 0) 
							{
								// IsNull replaces a missing bound with 1 below or 9999 above, so a
								// null range column does not exclude the row.
								ls_sql = ls_sql + new PBString(" and (IsNull(d.range_odd_low,1) <= ") + ls_house + new PBString(" and IsNull(d.range_odd_high,9999) >=") + ls_house + new PBString(")");
							}
							else
							{
								// The even-side defaults are 2 below and 9998 above.
								ls_sql = ls_sql + new PBString(" and (IsNull(d.range_even_low,2) <= ") + ls_house + new PBString(" and IsNull(d.range_even_high,9998) >=") + ls_house + new PBString(")");
							}
						}

						if (partial_locality != new PBString("")) 
						{
							sql_parts.Add((ls_sql + new PBString(" and l.locality_name like ")).Value);
							// The locality filter is a prefix match: "Spr" is bound as "Spr%".
							sql_args.Add(partial_locality + new PBString("%"));
							ls_sql = new PBString("");
						}

						// The leftover text becomes the last part. For example, with street "High"
						// and house "7" only, the parts are the base query plus the street clause,
						// followed by the odd-range clause, and the single argument is "High".
						// With every input empty there is one part and no arguments, so all joined
						// localities are listed.
						sql_parts.Add(ls_sql.Value);
						
						cr_1 =new DBCursor("__DBVARPrefix_c1", sql_parts.ToArray(), sql_args.ToArray(), c__traveller.GetCurrentApplication().sqlca);
					 
						if (cr_1== null) 
						{
							cr_1 =new DBCursor("__DBVARPrefix_c1", sql_parts.ToArray(), sql_args.ToArray(), c__traveller.GetCurrentApplication().sqlca);
						}
					
						PBSQL.Open(PBSession.CurrentSession.rtthis, cr_1);
					
						do
						{
							 
							IPBValue[] ipb_fetch = {locality_code, locality_name,postcode };

							PBSQL.Fetch(PBSession.CurrentSession.rtthis, cr_1,new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
								new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String}, ipb_fetch); 
							locality_code = (PBString) ipb_fetch[0];
								    
							locality_name = (PBString) ipb_fetch[1];

							postcode = (PBString) ipb_fetch[2];
							
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
							{
								cnt = cnt + 1;
								locality_details.locality_code = locality_code;
								locality_details.locality_name = locality_name;
								locality_details.postcode = postcode;

								((PBArray)t_locality_list.locality_det)[t_locality_list.locality_det.Extend((int)cnt)] = PBSystemFunctions.PBClone(locality_details);
							}
							
						} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
						
						
						PBSQL.Close(PBSession.CurrentSession.rtthis, cr_1);

						// A query that returns no rows reports status -1 instead of an empty
						// success.
						if (cnt == 0 ) 
						{
							t_locality_list.ws_status = (PBLong)new PBInt(-1);
							t_locality_list.ws_message = new PBString("No localities found for the supplied address");
						}
					}
                    
					//clean up
					
					pos = PBSystemFunctions.Pos(ia_message, new PBString("database"));
					if ((pos == 0)) 
					{
						PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}

					return t_locality_list;
		}

		/// <summary>
		/// Lists distinct street type codes and names joined to street detail rows. The query is
		/// filtered by exact street name and by type-name prefix, each only when its input is not
		/// empty.
		/// </summary>
		[PBFunction("ws_get_partial_street_type", PBModifier.None, PBFunctionType.Function)]
		public virtual c__street_types_list ws_get_partial_street_type( PBString user_id,  PBString password,  PBString street,  PBString partial_type)
		{
			// Declarations 
			PBLong t_ret = PBLong.DefaultValue;
			PBLong cnt = PBLong.DefaultValue;
			PBLong pos = PBLong.DefaultValue;
			PBString street_type_code = PBString.DefaultValue;
			PBString street_type_name = PBString.DefaultValue;
			PBString ia_message = PBString.DefaultValue;
			PBString ls_sql = PBString.DefaultValue;
			PBBoolean valid = PBBoolean.DefaultValue;	
		
			// PowerScript 
			//Purpose
			// To get street types details to aid in populating dropdowns

		
			// Local Variables
					
					c__street_types_list t_street_types_list = (c__street_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_types_list));
					c__street_types_details street_types_details = (c__street_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_types_details));
					c__login_result valid_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)); 
					DBCursor cr_1 = null; ;
					
					//validate the username and password
					valid_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password)); 
					valid = valid_login.validated;
					t_ret = valid_login.ws_status;
					ia_message = valid_login.ws_message; 
					
					if(valid == false)
					{
						// username/password validation failed
						t_street_types_list.ws_status = t_ret;
						t_street_types_list.ws_message = ia_message;
					}
					else
					{

						List<string> sql_parts = new List<string>();
						List<IPBValue> sql_args = new List<IPBValue>();
						
						ls_sql = new PBString("select distinct st.type_code,st.type_name ") +
							 new PBString("from sr_street_detail d, sr_unique_street s, sr_street_type st, sr_locality l ") +
							 new PBString("where \td.street_code = s.street_code and d.type_code = st.type_code and d.locality_code = l.locality_code ");
							
						if (street != new PBString("")) 
						{
							// The exact street name is bound as the first argument, and the base
							// query text goes into the first part with it.
							sql_parts.Add((ls_sql + new PBString("\t and s.street_name = ")).Value);
							sql_args.Add(street);
							ls_sql = new PBString("");
						}
					
						if (partial_type != new PBString("")) 
						{
							// The type prefix gets a trailing "%". For example, street "" and
							// partial_type "Ro" give one argument "Ro%", with the base query and
							// the LIKE clause as the first part and an empty final part.
							sql_parts.Add((ls_sql + new PBString(" and st.type_name like ")).Value);
							sql_args.Add(partial_type + new PBString("%"));
							ls_sql = new PBString("");
						}

						sql_parts.Add(ls_sql.Value);
						
						cr_1 =new DBCursor("__DBVARPrefix_c1", sql_parts.ToArray(), sql_args.ToArray(), c__traveller.GetCurrentApplication().sqlca);
					 
						if (cr_1== null) 
						{
						 	 	cr_1 =new DBCursor("__DBVARPrefix_c1", sql_parts.ToArray(), sql_args.ToArray(), c__traveller.GetCurrentApplication().sqlca);
						}

						PBSQL.Open(PBSession.CurrentSession.rtthis, cr_1);
					
 
						do
						{
							 
							IPBValue[] ipb_fetch = {street_type_code, street_type_name};

							PBSQL.Fetch(PBSession.CurrentSession.rtthis, cr_1,new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
								new PBDataType[]{PBDataType.String,PBDataType.String}, ipb_fetch); 
							street_type_code = (PBString) ipb_fetch[0];
								    
							street_type_name = (PBString) ipb_fetch[1];
							
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
							{
								cnt = cnt + 1;
								street_types_details.street_type_code = street_type_code;
								street_types_details.street_type_name = street_type_name;

								((PBArray)t_street_types_list.street_type_det)[t_street_types_list.street_type_det.Extend((int)cnt)] = PBSystemFunctions.PBClone(street_types_details);
							}
							
						} while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != 0));
						
						// The cursor is closed after the fetch loop stops on a non-zero SQLCode.
						PBSQL.Close(PBSession.CurrentSession.rtthis, cr_1);
						
						PBSQL.Close(PBSession.CurrentSession.rtthis, cr_1);

						// When no types match, the list reports -1 and a message, as the locality
						// lookup does.
						if (cnt == 0 ) 
						{
							t_street_types_list.ws_status = (PBLong)new PBInt(-1);
							t_street_types_list.ws_message = new PBString("No Street types found for the supplied street");
						}
					}
                    
					//clean up
					
					pos = PBSystemFunctions.Pos(ia_message, new PBString("database"));
					// The same cleanup rule as the other lookups applies: Stop runs unless the
					// login message mentions "database".
					if ((pos == 0)) 
					{
						PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}

					return t_street_types_list;
		}
	}
