/*
 * Returns the list of service-request categories for one category group to a validated portal
 * user, built from the category lookup tables. The method first checks the credentials through
 * f_portal_login. On failure it returns the login status and message with no categories. On
 * success it opens a second transaction with the application's connection settings and walks a
 * cursor over the matching categories. For each row it fills a reused c__category_det (defaults,
 * payment flag, mandatory and display flags, heading names) and appends a copy to the result list.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : PBNonVisualObject
{
#region User Events


	/// <summary>
	/// Builds and returns a new c__category_list, even when login fails, so callers always get an
	/// object carrying ws_status and ws_message. Only rows whose timestamp is at or after the
	/// timestamp argument are returned.
	/// </summary>
	[PBFunctionAttribute("ws_portal_categories", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__category_list ws_portal_categories ( PBString user_id, PBString password, PBString app_id, PBDateTime timestamp, PBString category_group)
	{
		// Loop control for the fetch loop: it starts at its default value, which the loop treats
		// as "keep fetching", and is set to 1 once a fetch reports a non-zero SQLCode.
		PBLong idl_sqldbcode = new PBLong();
		PBLong i = new PBLong();
		PBLong l_pos = new PBLong();
		PBLong l_field = new PBLong();
		PBLong l_sqlresult = new PBLong();
		PBLong l_payment_amt = new PBLong();
		PBLong l_kbase_id = new PBLong();
		PBString l_category_id = new PBString();
		PBString l_category_txt = new PBString();
		PBString l_active_ind = new PBString();
		PBString l_category_desc = new PBString();
		PBString l_web_url = new PBString();
		PBString l_mandatory_fields = new PBString();
		PBString l_display_fields = new PBString();
		PBString l_default_field_names = new PBString();
		PBString l_bypass_alloc = new PBString();
		PBString l_show_inlist = new PBString();
		PBString l_service_code = new PBString();
		PBString l_request_code = new PBString();
		PBString l_function_code = new PBString();
		PBString l_merep_disp = new PBString();
		PBString l_string = new PBString();
		PBString l_token = new PBString();
		PBString l_message = new PBString();
		PBString l_portal_id = new PBString();
		PBBoolean lb_found = new PBBoolean();
		PBBoolean lb_validated = new PBBoolean();
		c__portal_login luo_portal_login;
		c__category_list luo_category_list;
		c__category_det luo_category_det;
		PBTransaction ltr_sql = null;
		DBCursor idbc_list;
		IPBValue[] fetch_in;
		IPBValue[] select_out;
		// These three objects are created up front. luo_category_det is a single working object
		// that is overwritten for every fetched row, not a fresh one per row.
		luo_portal_login = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
		luo_category_list = (c__category_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__category_list));
		luo_category_det = (c__category_det)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__category_det));
		idbc_list = null;
		// The login result replaces the instance created above. Its validation flag, status and
		// message decide which branch runs. The message is checked again at the end of the method.
		luo_portal_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login( user_id,  password));
		lb_validated =luo_portal_login.s_validated;
		l_sqlresult =luo_portal_login.ws_status;
		l_message =luo_portal_login.ws_message;
		l_merep_disp =luo_portal_login.s_user_type;
		l_portal_id =luo_portal_login.s_portal_id;
		// Failed login: the result list keeps no categories and passes the login's status and
		// message straight back to the caller.
		if( (bool) ( lb_validated == new PBBoolean( false ) ) ) 
		{
			luo_category_list.ws_message =l_message;
			luo_category_list.ws_status =l_sqlresult;
		}
		else
		{
			// The second transaction copies DBMS, Database, ServerName and DBParm from the
			// application's sqlca, so it connects to the same database. The per-category payment
			// lookup below runs on this transaction.
			ltr_sql = (PBTransaction)CreateInstance(typeof(PBTransaction));
			ltr_sql.DBMS =c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltr_sql.Database =c__traveller.GetCurrentApplication().sqlca.Database;
			ltr_sql.ServerName =c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltr_sql.DBParm =c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Connects ltr_sql. It is stopped again after the cursor is closed, so every path
			// through this branch disconnects it.
			PBSQL.Start(PBSession.CurrentSession.rtthis, ltr_sql, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// The cursor is declared on the application's sqlca, not on ltr_sql. category_group
			// and timestamp are bound between the SQL fragments. Categories whose show_inlist is
			// null, empty or 'Y' are kept. Rows are ordered by order_no with null treated as 999,
			// so an unnumbered category sorts after one with order_no 5 but ties with one numbered
			// 999.
			idbc_list = new DBCursor("__DBVARPrefix_c1", new string[] {"   select sr_look_category.category_id,sr_look_category.category_txt,sr_look_category.active_ind,sr_look_category.category_desc,   sr_look_category.web_url,sr_look_category.mandatory_fields,sr_look_category.display_fields,sr_look_category.default_field_names,   sr_look_category.bypass_alloc,sr_look_category.show_inlist,   sr_look_category.service_code,sr_look_category.request_code,sr_look_category.function_code,sr_look_category.kb_key    from sr_portal_categories,sr_look_category    where (sr_portal_categories.category_group = ", " and    sr_portal_categories.category_id = sr_look_category.category_id and    sr_look_category.timestamp >= ", " and    (sr_look_category.show_inlist is null or sr_look_category.show_inlist = '' or sr_look_category.show_inlist = 'Y'))   order by isnull (sr_look_category.order_no,999)asc " }, new IPBValue[]{category_group, timestamp}, c__traveller.GetCurrentApplication().sqlca);;
			// Builds the same cursor again if the first construction produced no object.
			if( idbc_list == null ) 
			{
				idbc_list = new DBCursor("__DBVARPrefix_c1", new string[] {"   select sr_look_category.category_id,sr_look_category.category_txt,sr_look_category.active_ind,sr_look_category.category_desc,   sr_look_category.web_url,sr_look_category.mandatory_fields,sr_look_category.display_fields,sr_look_category.default_field_names,   sr_look_category.bypass_alloc,sr_look_category.show_inlist,   sr_look_category.service_code,sr_look_category.request_code,sr_look_category.function_code,sr_look_category.kb_key    from sr_portal_categories,sr_look_category    where (sr_portal_categories.category_group = ", " and    sr_portal_categories.category_id = sr_look_category.category_id and    sr_look_category.timestamp >= ", " and    (sr_look_category.show_inlist is null or sr_look_category.show_inlist = '' or sr_look_category.show_inlist = 'Y'))   order by isnull (sr_look_category.order_no,999)asc " }, new IPBValue[]{category_group, timestamp}, c__traveller.GetCurrentApplication().sqlca);;
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, idbc_list);
			// Each pass fetches one row. The loop ends only through the SQLCode check below, so an
			// empty result set exits after one fetch with no category added.
			while( (bool) ( idl_sqldbcode == (PBLong)(new PBInt( 0 )) ) ) 
			{
				// The fourteen locals are passed in column order; the last, kb_key, is fetched as
				// a Long into l_kbase_id. The values are copied back out of the array after the
				// fetch.
				fetch_in = new IPBValue[]{l_category_id, l_category_txt, l_active_ind, l_category_desc, l_web_url, l_mandatory_fields, l_display_fields, l_default_field_names, l_bypass_alloc, l_show_inlist, l_service_code, l_request_code, l_function_code, l_kbase_id};;
				// Fetches the next row from the cursor into fetch_in. Thirteen string columns are
				// followed by one long column, matching the select list.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, idbc_list, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, fetch_in);;
				l_category_id = (PBString)fetch_in[0];
				l_category_txt = (PBString)fetch_in[1];
				l_active_ind = (PBString)fetch_in[2];
				l_category_desc = (PBString)fetch_in[3];
				l_web_url = (PBString)fetch_in[4];
				l_mandatory_fields = (PBString)fetch_in[5];
				l_display_fields = (PBString)fetch_in[6];
				l_default_field_names = (PBString)fetch_in[7];
				l_bypass_alloc = (PBString)fetch_in[8];
				l_show_inlist = (PBString)fetch_in[9];
				l_service_code = (PBString)fetch_in[10];
				l_request_code = (PBString)fetch_in[11];
				l_function_code = (PBString)fetch_in[12];
				l_kbase_id = (PBLong)fetch_in[13];
				// The fetch result is judged from sqlca.SQLCode, the transaction the cursor was
				// declared on. Any non-zero code, whether end of data or an error, stops the loop.
				// The values just copied from that failed fetch are not used.
				if( (bool) ( c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)(new PBInt( 0 )) ) ) 
				{
					idl_sqldbcode = (PBLong)(new PBInt( 1 ));;
				}
				else
				{
					// lb_found is set to true immediately before it is tested, so every successful
					// fetch goes on to build a category entry.
					lb_found = new PBBoolean( true );;
					if( (bool)( lb_found == new PBBoolean( true ) ) ) 
					{
						// i counts the categories built so far. It sets where the copied detail is
						// placed in luo_category_list.categories, so the nth fetched row ends up
						// as the nth entry.
						i++;
						luo_category_det.category_id = l_category_id;
						luo_category_det.active_ind = l_active_ind;
						// Empty or null columns get defaults before they are copied: bypass_alloc
						// becomes "N", show_inlist becomes "Y" and kb_key becomes 0.
						if( (bool)( PBSystemFunctions.IsNull( l_bypass_alloc ) || l_bypass_alloc == new PBString( "" ) ) ) 
						{
							l_bypass_alloc = new PBString( "N" );;
						}
						if( (bool)( PBSystemFunctions.IsNull( l_show_inlist ) || l_show_inlist == new PBString( "" ) ) ) 
						{
							l_show_inlist = new PBString( "Y" );;
						}
						if( (bool)( PBSystemFunctions.IsNull( l_kbase_id ) ) ) 
						{
							l_kbase_id = (PBLong)(new PBInt( 0 ));;
						}
						luo_category_det.category = l_category_txt;
						luo_category_det.category_desc = l_category_desc;
						luo_category_det.category_url = l_web_url;
						luo_category_det.bypass = l_bypass_alloc;
						luo_category_det.show_ind = l_show_inlist;
						luo_category_det.kbase_id = l_kbase_id;
						// payment_amt is reset to 0 for every row. Without this reset, a value of
						// 100 from an earlier category would carry over on the reused detail
						// object.
						l_payment_amt = (PBLong)(new PBInt( 0 ));;
						luo_category_det.payment_amt = (PBLong)(new PBInt( 0 ));;
						// The payment lookup runs only when both service_code and request_code are
						// non-empty. function_code is passed as it is, even if null or empty.
						if( ( !(bool) ( PBSystemFunctions.IsNull( l_service_code ) || l_service_code == new PBString( "" ) ) && !(bool) ( PBSystemFunctions.IsNull( l_request_code ) || l_request_code == new PBString( "" ) ) ) ) 
						{
							select_out = new IPBValue[]{l_payment_amt};;
							// Counts active user-defined fields named "PAYMENT AMOUNT" (compared
							// in upper case) for this service, request and function code, using
							// ltr_sql.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select count (*)    from sr_serv_udf    where service_code = ", "    and request_code = ", "    and function_code = ", "    and active_ind = 'Y'    and upper (udf_name)= 'PAYMENT AMOUNT' "}, new IPBValue[]{l_service_code, l_request_code, l_function_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{l_service_code, l_request_code, l_function_code}, select_out, new PBDataType[]{PBDataType.Long}, ltr_sql);;
							l_payment_amt =(PBLong) select_out[0];
							// Any positive count sets payment_amt to 100. For example, a count of
							// 2 still gives 100, and a count of 0 leaves it at 0.
							if( (bool)( l_payment_amt > (PBLong)(new PBInt( 0 )) ) ) 
							{
								luo_category_det.payment_amt = (PBLong)(new PBInt( 100 ));;
							}
						}
						// Defaults for the three layout columns when they are empty or null: 25
						// mandatory flags, 16 display flags, and three heading names separated by
						// "|".
						if( (bool)( PBSystemFunctions.IsNull( l_mandatory_fields ) || l_mandatory_fields == new PBString( "" ) ) ) 
						{
							l_mandatory_fields = new PBString( "YNNNNNYYYNNNNNNNNNNNNNYNN" );;
						}
						if( (bool)( PBSystemFunctions.IsNull( l_display_fields ) || l_display_fields == new PBString( "" ) ) ) 
						{
							l_display_fields = new PBString( "YYYYYYYYYYYYYYYY" );;
						}
						if( (bool)( PBSystemFunctions.IsNull( l_default_field_names ) || l_default_field_names == new PBString( "" ) ) ) 
						{
							l_default_field_names = new PBString( "Describe your Request/Concern|Customer Details|Address of Issue" );;
						}
						// Reads the mandatory-flag string one character at a time for positions 1
						// to 25. Each position is tied to one mand_* property of
						// category_field_opt in the chain below.
						for( l_pos = (PBLong)(new PBInt( 1 )); (bool)( l_pos <= (PBLong)(new PBInt( 25 )) ); l_pos += (PBLong)(new PBInt( 1 )) ) 
						{
							// Mid returns an empty string past the end of the text, so a shorter
							// string is padded with "N". For example, "YY" makes positions 1 and 2
							// "Y" and positions 3 to 25 "N". Characters after position 25 are
							// ignored.
							l_token =PBSystemFunctions.Mid( l_mandatory_fields, l_pos, (PBLong)(new PBInt( 1 )) );
							if( (bool)( PBSystemFunctions.IsNull( l_token ) || l_token == new PBString( "" ) ) ) 
							{
								l_token = new PBString( "N" );;
							}
							l_field = l_pos;
							// Position 1 is the description and position 2 is the attachment.
							// Positions 3–9 cover the location address fields, 10–19 the customer
							// address and name fields, 20–24 the phone, work, mobile, contact and
							// email numbers, and 25 the company. Reordering these branches changes
							// what existing database strings mean.
							if( (bool)( l_field == (PBLong)(new PBInt( 1 ))) ) 
							{
								luo_category_det.category_field_opt.mand_description = l_token;;
							}
							else
							{
								if( (bool)( l_field == (PBLong)(new PBInt( 2 ))) ) 
								{
									luo_category_det.category_field_opt.mand_attach = l_token;;
								}
								else
								{
									if( (bool)( l_field == (PBLong)(new PBInt( 3 ))) ) 
									{
										luo_category_det.category_field_opt.mand_loc_unit_no = l_token;;
									}
									else
									{
										if( (bool)( l_field == (PBLong)(new PBInt( 4 ))) ) 
										{
											luo_category_det.category_field_opt.mand_loc_street_no = l_token;;
										}
										else
										{
											if( (bool)( l_field == (PBLong)(new PBInt( 5 ))) ) 
											{
												luo_category_det.category_field_opt.mand_loc_street_name = l_token;;
											}
											else
											{
												if( (bool)( l_field == (PBLong)(new PBInt( 6 ))) ) 
												{
													luo_category_det.category_field_opt.mand_loc_type_name = l_token;;
												}
												else
												{
													if( (bool)( l_field == (PBLong)(new PBInt( 7 ))) ) 
													{
														luo_category_det.category_field_opt.mand_loc_suburb = l_token;;
													}
													else
													{
														if( (bool)( l_field == (PBLong)(new PBInt( 8 ))) ) 
														{
															luo_category_det.category_field_opt.mand_loc_postcode = l_token;;
														}
														else
														{
															if( (bool)( l_field == (PBLong)(new PBInt( 9 ))) ) 
															{
																luo_category_det.category_field_opt.mand_loc_additional_desc = l_token;;
															}
															else
															{
																if( (bool)( l_field == (PBLong)(new PBInt( 10 ))) ) 
																{
																	luo_category_det.category_field_opt.mand_cust_unit_no = l_token;;
																}
																else
																{
																	if( (bool)( l_field == (PBLong)(new PBInt( 11 ))) ) 
																	{
																		luo_category_det.category_field_opt.mand_cust_street_no = l_token;;
																	}
																	else
																	{
																		if( (bool)( l_field == (PBLong)(new PBInt( 12 ))) ) 
																		{
																			luo_category_det.category_field_opt.mand_cust_street_name = l_token;;
																		}
																		else
																		{
																			if( (bool)( l_field == (PBLong)(new PBInt( 13 ))) ) 
																			{
																				luo_category_det.category_field_opt.mand_cust_type_name = l_token;;
																			}
																			else
																			{
																				if( (bool)( l_field == (PBLong)(new PBInt( 14 ))) ) 
																				{
																					luo_category_det.category_field_opt.mand_cust_suburb = l_token;;
																				}
																				else
																				{
																					if( (bool)( l_field == (PBLong)(new PBInt( 15 ))) ) 
																					{
																						luo_category_det.category_field_opt.mand_cust_postcode = l_token;;
																					}
																					else
																					{
																						if( (bool)( l_field == (PBLong)(new PBInt( 16 ))) ) 
																						{
																							luo_category_det.category_field_opt.mand_cust_additional_desc = l_token;;
																						}
																						else
																						{
																							if( (bool)( l_field == (PBLong)(new PBInt( 17 ))) ) 
																							{
																								luo_category_det.category_field_opt.mand_cust_title = l_token;;
																							}
																							else
																							{
																								if( (bool)( l_field == (PBLong)(new PBInt( 18 ))) ) 
																								{
																									luo_category_det.category_field_opt.mand_cust_surname = l_token;;
																								}
																								else
																								{
																									if( (bool)( l_field == (PBLong)(new PBInt( 19 ))) ) 
																									{
																										luo_category_det.category_field_opt.mand_cust_givenname = l_token;;
																									}
																									else
																									{
																										if( (bool)( l_field == (PBLong)(new PBInt( 20 ))) ) 
																										{
																											luo_category_det.category_field_opt.mand_phone_no = l_token;;
																										}
																										else
																										{
																											if( (bool)( l_field == (PBLong)(new PBInt( 21 ))) ) 
																											{
																												luo_category_det.category_field_opt.mand_work_no = l_token;;
																											}
																											else
																											{
																												if( (bool)( l_field == (PBLong)(new PBInt( 22 ))) ) 
																												{
																													luo_category_det.category_field_opt.mand_mobile_no = l_token;;
																												}
																												else
																												{
																													if( (bool)( l_field == (PBLong)(new PBInt( 23 ))) ) 
																													{
																														luo_category_det.category_field_opt.mand_contact_no = l_token;;
																													}
																													else
																													{
																														if( (bool)( l_field == (PBLong)(new PBInt( 24 ))) ) 
																														{
																															luo_category_det.category_field_opt.mand_email_address = l_token;;
																														}
																														else
																														{
																															if( (bool)( l_field == (PBLong)(new PBInt( 25 ))) ) 
																															{
																																luo_category_det.category_field_opt.mand_company = l_token;;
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
							}
						}
						// Same scheme for the display flags over positions 1 to 16, but a missing
						// character defaults to "Y". For example, "N" alone hides the attachment
						// (position 1) and shows everything else.
						for( l_pos = (PBLong)(new PBInt( 1 )); (bool)( l_pos <= (PBLong)(new PBInt( 16 )) ); l_pos += (PBLong)(new PBInt( 1 )) ) 
						{
							l_token =PBSystemFunctions.Mid( l_display_fields, l_pos, (PBLong)(new PBInt( 1 )) );
							if( (bool)( PBSystemFunctions.IsNull( l_token ) || l_token == new PBString( "" ) ) ) 
							{
								l_token = new PBString( "Y" );;
							}
							l_field = l_pos;
							// Display order: 1 is attachment, 2 description, 3 customer address, 4
							// customer name, 5 location address, 6 and 7 the two address
							// descriptions, 8–10 title, given name and surname, and 11–16 phone,
							// work, mobile, email, company and notify.
							if( (bool)( l_field == (PBLong)(new PBInt( 1 ))) ) 
							{
								luo_category_det.category_field_opt.show_attachment = l_token;;
							}
							else
							{
								if( (bool)( l_field == (PBLong)(new PBInt( 2 ))) ) 
								{
									luo_category_det.category_field_opt.show_description = l_token;;
								}
								else
								{
									if( (bool)( l_field == (PBLong)(new PBInt( 3 ))) ) 
									{
										luo_category_det.category_field_opt.show_cust_address = l_token;;
									}
									else
									{
										if( (bool)( l_field == (PBLong)(new PBInt( 4 ))) ) 
										{
											luo_category_det.category_field_opt.show_cust_name = l_token;;
										}
										else
										{
											if( (bool)( l_field == (PBLong)(new PBInt( 5 ))) ) 
											{
												luo_category_det.category_field_opt.show_loc_address = l_token;;
											}
											else
											{
												if( (bool)( l_field == (PBLong)(new PBInt( 6 ))) ) 
												{
													luo_category_det.category_field_opt.show_cust_addr_desc = l_token;;
												}
												else
												{
													if( (bool)( l_field == (PBLong)(new PBInt( 7 ))) ) 
													{
														luo_category_det.category_field_opt.show_loc_addr_desc = l_token;;
													}
													else
													{
														if( (bool)( l_field == (PBLong)(new PBInt( 8 ))) ) 
														{
															luo_category_det.category_field_opt.show_cust_title = l_token;;
														}
														else
														{
															if( (bool)( l_field == (PBLong)(new PBInt( 9 ))) ) 
															{
																luo_category_det.category_field_opt.show_cust_given = l_token;;
															}
															else
															{
																if( (bool)( l_field == (PBLong)(new PBInt( 10 ))) ) 
																{
																	luo_category_det.category_field_opt.show_cust_surname = l_token;;
																}
																else
																{
																	if( (bool)( l_field == (PBLong)(new PBInt( 11 ))) ) 
																	{
																		luo_category_det.category_field_opt.show_cust_phone = l_token;;
																	}
																	else
																	{
																		if( (bool)( l_field == (PBLong)(new PBInt( 12 ))) ) 
																		{
																			luo_category_det.category_field_opt.show_cust_work = l_token;;
																		}
																		else
																		{
																			if( (bool)( l_field == (PBLong)(new PBInt( 13 ))) ) 
																			{
																				luo_category_det.category_field_opt.show_cust_mobile = l_token;;
																			}
																			else
																			{
																				if( (bool)( l_field == (PBLong)(new PBInt( 14 ))) ) 
																				{
																					luo_category_det.category_field_opt.show_cust_email = l_token;;
																				}
																				else
																				{
																					if( (bool)( l_field == (PBLong)(new PBInt( 15 ))) ) 
																					{
																						luo_category_det.category_field_opt.show_cust_company = l_token;;
																					}
																					else
																					{
																						if( (bool)( l_field == (PBLong)(new PBInt( 16 ))) ) 
																						{
																							luo_category_det.category_field_opt.show_cust_notify = l_token;;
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
										}
									}
								}
							}
						}
						// The heading names are split on "|". l_pos counts only non-empty tokens
						// and names the target property: 1 for the description field, 2 for the
						// customer address heading, 3 for the location address heading. Any token
						// after the third is dropped.
						l_pos = (PBLong)(new PBInt( 0 ));;
						l_string =l_default_field_names;
						do
						{
							// f_get_token takes l_string by reference. The loop runs until
							// l_string is left empty, so the do-while always makes at least one
							// call, even for an input with a single token.
							l_token =c__f_get_token.f_get_token( ref l_string, new PBString( "|" ) );
							// An empty token does not advance l_pos but is still assigned at the
							// current position. So "A||B" gives description "A", then an empty
							// description, then customer heading "B". A leading empty token leaves
							// l_pos at 0 and assigns nothing. Headings not reached keep the value
							// left on the reused detail object by the previous row.
							if( (bool)( l_token != new PBString( "" ) ) ) 
							{
								l_pos++;
							}
							if( (bool)( l_pos == (PBLong)(new PBInt( 1 )) ) ) 
							{
								luo_category_det.category_field_opt.description_fld_name = l_token;;
							}
							else
							{
								if( (bool)( l_pos == (PBLong)(new PBInt( 2 )) ) ) 
								{
									luo_category_det.category_field_opt.cust_addr_head_name = l_token;;
								}
								else
								{
									if( (bool)( l_pos == (PBLong)(new PBInt( 3 )) ) ) 
									{
										luo_category_det.category_field_opt.loc_addr_head_name = l_token;;
									}
								}
							}
						}
						while( (bool)( l_string != new PBString( "" ) ) );
						((PBArray)luo_category_list.categories)[luo_category_list.categories.Extend((int)(i))] = PBSystemFunctions.PBClone(luo_category_det);;
					}
				}
			}
			// Closes the cursor and then disconnects ltr_sql. This happens only after the loop, so
			// the payment lookups for every row have finished first.
			PBSQL.Close(PBSession.CurrentSession.rtthis, idbc_list);
			PBSQL.Stop(PBSession.CurrentSession.rtthis, ltr_sql);;
			// On this path the status is always 11 with an empty message, whether or not any
			// categories were found.
			luo_category_list.ws_status = (PBLong)(new PBInt( 11 ));;
			luo_category_list.ws_message = new PBString( "" );
		}
		// Searches the login message for "database". On the success path l_message still holds the
		// login's message, not anything set on the result list.
		l_pos =PBSystemFunctions.Pos( l_message, new PBString( "database" ) );
		if( (bool) ( l_pos == (PBLong)(new PBInt( 0 )) ) ) 
		{
			// When "database" does not appear in the message (Pos returns 0), the application's
			// sqlca is disconnected. This runs on both the failed and the successful login paths.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);;
		}
		// A failed login returns an empty categories array with the login status. A successful one
		// returns one entry per fetched row, in cursor order.
		return luo_category_list;

	}

#endregion

}
