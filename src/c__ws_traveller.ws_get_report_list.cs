/*
 * Builds the list of reports a caller may run, after checking their login. A failed login returns
 * only a status and a message. A valid login gets four fixed report entries, followed by the
 * general views from sr_mview_general, which are read through a cursor on a separately connected
 * transaction. The MVIEW admin capability decides whether every view is listed or whether each one
 * is filtered by its private or group access against the caller's responsible code. Accepted views
 * are staged in a datastore, sorted by name and copied after the fixed entries, each with an
 * access description, a date range label and its next scheduled run.
 */
using System;
using System.Collections.Generic;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// user_id feeds the login check, the responsible-code lookup and each scheduled-report lookup.
	/// password goes only to the login check. def_role is used only for the two capability checks
	/// that choose between the admin listing and the filtered listing.
	/// </summary>
	[PBFunctionAttribute("ws_get_report_list", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__report_list ws_get_report_list(PBString user_id, PBString password, PBString def_role )
	{
		// Start of PowerBuilder variable declarations
		PBLong ll_status = PBLong.DefaultValue;
		// row counts the rows inserted into the datastore by the fetch loops, and is then reused
		// as the 1-based loop index when the sorted rows are copied out.
		PBLong row = PBLong.DefaultValue;
		PBLong ll_report_no = PBLong.DefaultValue;
		// ll_pos is the report_dets position written for each copied view; it starts past the four
		// fixed entries.
		PBLong ll_pos = PBLong.DefaultValue;
		// ll_count holds the position of "database" in the login message, or 0 when the word is
		// absent.
		PBLong ll_count = PBLong.DefaultValue;
		PBString ls_message = PBString.DefaultValue;
		// ls_responsible_id is the caller's responsible code. It is compared with each view's
		// owner code and passed to the group-membership check.
		PBString ls_responsible_id = PBString.DefaultValue;
		PBString ls_type = PBString.DefaultValue;
		PBString ls_userid = PBString.DefaultValue;
		PBString ls_group = PBString.DefaultValue;
		PBString ls_scheduled_report = PBString.DefaultValue;
		PBString ls_report_no = PBString.DefaultValue;
		PBString ls_report_name = PBString.DefaultValue;
		PBString ls_listed = PBString.DefaultValue;
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_date_range_type = PBString.DefaultValue;
		PBString ls_title2 = PBString.DefaultValue;
		PBString ls_access = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given = PBString.DefaultValue;
		PBString ls_group_name = PBString.DefaultValue;
		// ls_date_range is the upper-cased date range code that selects the label stored in
		// ls_title2.
		PBString ls_date_range = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		// When true, a caller on the filtered listing sees every group view without a membership
		// check.
		PBBoolean admin_om_create = PBBoolean.DefaultValue;
		// When true, the unfiltered cursor lists every view regardless of its access flag.
		PBBoolean admin_gen_view = PBBoolean.DefaultValue;
		// process_admin is reset for each fetched row in the filtered branch and decides whether
		// that row is added.
		PBBoolean process_admin = PBBoolean.DefaultValue;
		PBBoolean in_grp = PBBoolean.DefaultValue;
		// ds_report_list stages accepted views so they can be sorted by name before being copied
		// into report_list.
		PBDataStore ds_report_list = null;
		// End of PowerBuilder variable declarations

		c__report_list report_list = (c__report_list)this.CreateInstance(typeof(c__report_list));
		c__login_result login_result_st = (c__login_result)this.CreateInstance(typeof(c__login_result));
		// lt_sqlca carries the view cursors. c1 is used only when admin_gen_view is true, and c2
		// otherwise.
		PBTransaction lt_sqlca = null;
		DBCursor c1 = null;
		DBCursor c2 = null;

		login_result_st =  (c__login_result)PBSystemFunctions.PBClone( (PBPowerObject)(c__f_check_login.f_check_login(user_id, password)) );
		//-----Validate Login
		validated = login_result_st.validated;
		ll_status = login_result_st.ws_status;
		ls_message = login_result_st.ws_message;
		if (validated == false)
		{
			// On this path report_dets is left empty and only these two fields are set.
			report_list.ws_status = ll_status;
			report_list.ws_message = ls_message;
		}
		else
		{
			
			//-----Get Default Responsible
			IPBValue[] responsible_values = new IPBValue[]{ls_responsible_id};
			// Looks up the caller's responsible code on the application transaction, matching
			// user_id case-insensitively by upper-casing both sides. The value returned is the
			// owner compared against private views and the member checked against group views.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code " +
			"    from sr_responsible " +
			"   where upper (user_id)= upper (", ")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, responsible_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_responsible_id = (PBString)responsible_values[0];
			
			//-----Add the base REPORTS to the drop down list i.e. Historical, Organisation, RequestVolume and Service as these are hard coded in Programs
			{
				// The four fixed reports take positions 1 to 4, each with report_no 0 and
				// "Everyone" access. This is why the copy loop later starts writing at position 5.
				// They are added before any view, so the later sort never moves them.
				PBLong idx = report_list.report_dets.Extend(1);
				((c__report_details)report_list.report_dets[idx]).report_no = 0;
				((c__report_details)report_list.report_dets[idx]).report_name = "Historical Trend";
				((c__report_details)report_list.report_dets[idx]).report_type = "HISTORICAL";
				((c__report_details)report_list.report_dets[idx]).access_type = "Everyone";
				((c__report_details)report_list.report_dets[idx]).access_for = "Everyone";
			}
			{
				PBLong idx = report_list.report_dets.Extend(2);
				((c__report_details)report_list.report_dets[idx]).report_no = 0;
				((c__report_details)report_list.report_dets[idx]).report_name = "Organisation";
				((c__report_details)report_list.report_dets[idx]).report_type = "ORGANISATION";
				((c__report_details)report_list.report_dets[idx]).access_type = "Everyone";
				((c__report_details)report_list.report_dets[idx]).access_for = "Everyone";
			}
			{
				PBLong idx = report_list.report_dets.Extend(3);
				((c__report_details)report_list.report_dets[idx]).report_no = 0;
				((c__report_details)report_list.report_dets[idx]).report_name = "Request Volume";
				((c__report_details)report_list.report_dets[idx]).report_type = "REQUESTVOLUME";
				((c__report_details)report_list.report_dets[idx]).access_type = "Everyone";
				((c__report_details)report_list.report_dets[idx]).access_for = "Everyone";
			}
			{
				PBLong idx = report_list.report_dets.Extend(4);
				((c__report_details)report_list.report_dets[idx]).report_no = 0;
				((c__report_details)report_list.report_dets[idx]).report_name = "Service Standard";
				((c__report_details)report_list.report_dets[idx]).report_type = "SERVICE";
				((c__report_details)report_list.report_dets[idx]).access_type = "Everyone";
				((c__report_details)report_list.report_dets[idx]).access_for = "Everyone";
			}
			
			//-----Check if has ADMIN capabilities in Report
			admin_om_create = c__f_rs_chk_if_able.f_rs_chk_if_able("REPORT", "CREATE1", "ADMIN", def_role);
			
			//-----Check if has ADMIN capabilities in MView
			admin_gen_view = c__f_rs_chk_if_able.f_rs_chk_if_able("MVIEW", "GEN", "ADMIN", def_role);
			// A new transaction is given the connection settings of the application transaction.
			// The cursors run on it, while the name and group lookups inside the loops use the
			// application transaction, so an open cursor never shares a connection with those
			// singleton selects.
			lt_sqlca = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
			lt_sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			lt_sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			lt_sqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
			lt_sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// PBSQL.Start connects lt_sqlca. It must run before either cursor is opened, and it is
			// paired with PBSQL.Stop once both loops are done.
			PBSQL.Start(PBSession.CurrentSession.rtthis, lt_sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
			//-----Datastore for List of Reports Retrieval
			ds_report_list = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
			// The DataObject supplies the columns written below. Nothing here retrieves into the
			// datastore; rows are only added with InsertRow.
			ds_report_list.DataObject = "d_rs_report_list";
			ds_report_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
			
			//-----Construct List of MViews for Retrieval
			row = 0;
			// Callers with the MVIEW GEN admin capability get every view with no access filter;
			// everyone else goes through the filtered cursor below. Both cursors read the same
			// table in view_name order, but they place officer_code, officer_group and date_range
			// in different column positions.
			if (admin_gen_view == true)//-----ADMIN Gen View
			{
				c1 = new DBCursor("__DBVARPrefix_c3", new string[]{"   select view_id,view_name,access,description,title,date_range," +
				"officer_group,officer_code " +
				"   from sr_mview_general " +
				"   order by view_name asc "}, null, lt_sqlca);
				if (c1 == null)
				{
					c1 = new DBCursor("__DBVARPrefix_c3", new string[]{"   select view_id,view_name,access,description,title,date_range," +
					"officer_group,officer_code " +
					"   from sr_mview_general " +
					"   order by view_name asc "}, null, lt_sqlca);
				}
				
				PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
				// The fetch runs before SQLCode is tested, so the loop ends on the first fetch
				// that returns no row. For an empty table, that first fetch ends it with nothing
				// inserted.
				do
				{
					
					// The variables in fetch_values must line up with the cursor's column order.
					// Here view_id goes to ls_report_no, access to ls_listed, date_range to
					// ls_date_range_type, officer_group to ls_group and officer_code to ls_userid.
					// Changing the select list means reordering this array and the reads below.
					IPBValue[] fetch_values = new IPBValue[]{ls_report_no, ls_report_name, ls_listed, ls_desc, ls_title, ls_date_range_type, ls_group, ls_userid};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
					ls_report_no =  (PBString)fetch_values[0] ;
					ls_report_name =  (PBString)fetch_values[1] ;
					ls_listed =  (PBString)fetch_values[2] ;
					ls_desc =  (PBString)fetch_values[3] ;
					ls_title =  (PBString)fetch_values[4] ;
					ls_date_range_type =  (PBString)fetch_values[5] ;
					ls_group =  (PBString)fetch_values[6] ;
					ls_userid =  (PBString)fetch_values[7] ;
					// SQLCode 0 means a row was fetched. Any other value, such as 100 at the end
					// of the cursor or a negative value on a database error, skips the body and
					// also stops the loop.
					if (lt_sqlca.SQLCode == 0)//-----Datawindow since there is no return record
					{
						
						row = ( row + 1 );
						// InsertRow(0) appends at the end, so the values set next go to the row
						// numbered by row. For the third view fetched, row is 3 and the datastore
						// holds three rows.
						ds_report_list.InsertRow(0);
						ds_report_list.Object[new PBString("report_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_report_no;
						ds_report_list.Object[new PBString("report_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_report_name;
						ds_report_list.Object[new PBString("report_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "MERIT VIEW";
						ds_report_list.Object[new PBString("report_type_code"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "MVIEW";
						ds_report_list.Object[new PBString("date_range_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_date_range_type;
						ds_report_list.Object[new PBString("description"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_desc;
						// Upper-casing makes the letter codes case-insensitive, so a stored "w" or
						// "W" both give "Next Week". Numeric codes such as "10" pass through
						// unchanged and must match exactly.
						ls_date_range = PBSystemFunctions.Upper(ls_date_range_type);
						// Each test compares the whole string, so "10", "11" and "12" reach their
						// own labels and are not taken as "1".
						if (ls_date_range == "1")
						{
							ls_title2 = "This Week";
						}
						else
						{
							if (ls_date_range == "2")
							{
								ls_title2 = "Last Week";
							}
							else
							{
								if (ls_date_range == "W")
								{
									ls_title2 = "Next Week";
								}
								else
								{
									if (ls_date_range == "F")
									{
										ls_title2 = "Fortnight";
									}
									else
									{
										if (ls_date_range == "3")
										{
											ls_title2 = "This Month";
										}
										else
										{
											if (ls_date_range == "4")
											{
												ls_title2 = "Last Month";
											}
											else
											{
												if (ls_date_range == "M")
												{
													ls_title2 = "Next Month";
												}
												else
												{
													if (ls_date_range == "5")
													{
														ls_title2 = "Year to Date";
													}
													else
													{
														if (ls_date_range == "6")
														{
															ls_title2 = "This Quarter";
														}
														else
														{
															if (ls_date_range == "7")
															{
																ls_title2 = "Last Quarter";
															}
															else
															{
																if (ls_date_range == "8")
																{
																	ls_title2 = "Current Reporting Year";
																}
																else
																{
																	if (ls_date_range == "9")
																	{
																		ls_title2 = "Last Reporting Year";
																	}
																	else
																	{
																		if (ls_date_range == "10")
																		{
																			ls_title2 = "Current Financial Year";
																		}
																		else
																		{
																			if (ls_date_range == "11")
																			{
																				ls_title2 = "Last Financial Year";
																			}
																			else
																			{
																				if (ls_date_range == "12")
																				{
																					ls_title2 = "Past 13Months";
																				}
																				else
																				{
																					if (ls_date_range == "N")
																					{
																						ls_title2 = "Not Used";
																					}
																					else
																					{
																						if (ls_date_range == "R")
																						{
																							ls_title2 = "At RunTime";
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
						// date_range_name gets the label chosen above, while date_range_type keeps
						// the raw code as fetched.
						ds_report_list.Object[new PBString("date_range_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_title2;
						//-----Access Type
						if (PBSystemFunctions.Upper(ls_listed) == "P")
						{
							
							ls_access = "";
							ds_report_list.Object[new PBString("access_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "Private";
							IPBValue[] name_values = new IPBValue[]{ls_surname, ls_given};
							// For a private view, the owner's name is read from sr_responsible by
							// the view's officer_code, on the application transaction.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,given_name " +
							"    from sr_responsible " +
							"   where responsible_code = ", " "}, new IPBValue[]{ls_userid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_userid}, name_values, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							ls_surname = (PBString)name_values[0];
							ls_given = (PBString)name_values[1];
							{
								// Null name parts become empty strings, because in PowerBuilder
								// concatenating a null string yields null.
								if (PBSystemFunctions.IsNull(ls_surname) == true)
								{
									ls_surname = "";
								}
								if (PBSystemFunctions.IsNull(ls_given) == true)
								{
									ls_given = "";
								}
							}
							// Trim removes the separator when one part is empty. For example,
							// given "Ann" and a null surname give "Ann " and then "Ann".
							ls_access = (PBSystemFunctions.Trim((ls_given + " " + ls_surname)));
							ds_report_list.Object[new PBString("access_for"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_access;
						}
						else
						{
							if (PBSystemFunctions.Upper(ls_listed) == "G")
							{
								ds_report_list.Object[new PBString("access_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "Group";
								// Clearing ls_group_name makes each lookup start from an empty
								// value rather than from the previous row's group name.
								ls_group_name = "";
								IPBValue[] group_values = new IPBValue[]{ls_group_name};
								// The group's display name is read from sr_officer_groups by the
								// view's officer_group code.
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select group_name " +
								"    from sr_officer_groups " +
								"   Where group_code = ", " "}, new IPBValue[]{ls_group}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_group}, group_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								ls_group_name = (PBString)group_values[0];
								ds_report_list.Object[new PBString("access_for"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_group_name;
							}
							else
							{
								// Any access flag other than P or G, after upper-casing, is listed
								// for everyone.
								ds_report_list.Object[new PBString("access_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "Everyone";
								ds_report_list.Object[new PBString("access_for"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "Everyone";
							}
							
						}
						//-----Get Next Scheduled report
						ls_scheduled_report = c__f_rs_chk_if_scheduled.f_rs_chk_if_scheduled("MVIEW", ls_report_no, user_id);
						// The schedule lookup takes the login user_id, not the responsible code. A
						// null answer is stored as an empty string, so next_scheduled_report is
						// never null.
						if (PBSystemFunctions.IsNull(ls_scheduled_report) == true)
						{
							ls_scheduled_report = "";
						}
						ds_report_list.Object[new PBString("next_scheduled_report"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_scheduled_report;
					}
				} while (lt_sqlca.SQLCode == 0);
				// The cursor is closed before lt_sqlca is disconnected further down.
				PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
			}
			else//-----Normal Gen View
			{
				// This cursor also reads every view. Access is decided row by row below, not in
				// the query.
				c2 = new DBCursor("__DBVARPrefix_c7", new string[]{"   select view_id,view_name,access,description,title,officer_code," +
				"officer_group,date_range " +
				"   from sr_mview_general " +
				"   order by view_name asc "}, null, lt_sqlca);
				if (c2 == null)
				{
					c2 = new DBCursor("__DBVARPrefix_c7", new string[]{"   select view_id,view_name,access,description,title,officer_code," +
					"officer_group,date_range " +
					"   from sr_mview_general " +
					"   order by view_name asc "}, null, lt_sqlca);
				}
				
				PBSQL.Open(PBSession.CurrentSession.rtthis, c2);
				do
				{
					
					// Here the sixth to eighth columns are officer_code, officer_group and
					// date_range, so ls_userid, ls_group and ls_date_range_type sit in those
					// positions. This order differs from the admin cursor's array.
					IPBValue[] fetch_values = new IPBValue[]{ls_report_no, ls_report_name, ls_listed, ls_desc, ls_title, ls_userid, ls_group, ls_date_range_type};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, fetch_values);
					ls_report_no =  (PBString)fetch_values[0] ;
					ls_report_name =  (PBString)fetch_values[1] ;
					ls_listed =  (PBString)fetch_values[2] ;
					ls_desc =  (PBString)fetch_values[3] ;
					ls_title =  (PBString)fetch_values[4] ;
					ls_userid =  (PBString)fetch_values[5] ;
					ls_group =  (PBString)fetch_values[6] ;
					ls_date_range_type =  (PBString)fetch_values[7] ;
					// This is the same end-of-data test as the admin loop: only SQLCode 0
					// processes a row, and the loop condition stops on anything else.
					if (lt_sqlca.SQLCode == 0)//-----Datawindow since there is no return record
					{
						//-----Determines if the report is private and belongs to others other than the user
						//-----Determines if the report is group and belongs to others other than the same group	
						process_admin = false;
						// A private view reaches a non-admin only when its owner code equals the
						// user's responsible code, exactly and with case. The display code further down
						// upper-cases the access flag, but this test does not, so only an
						// upper-case P is restricted here.
						if (ls_listed == "P" & ls_userid != ls_responsible_id)
						{
							
							//-----Restricted due to PRIVATE 
						}
						else
						{
							// Group views need a membership check only when the caller lacks the
							// REPORT CREATE1 admin capability. As with the private test, only an
							// upper-case G counts as a group here. Group views for a caller with
							// that capability, private views owned by the caller and all other
							// flags reach the final else and are shown.
							if (ls_listed == "G" & admin_om_create == false)
							{
								
								//-----Check if Officer belongs to group
								in_grp = c__f_rs_chk_in_group.f_rs_chk_in_group(ls_group, ls_responsible_id);
								// A false answer leaves process_admin false, so the view is
								// skipped without a row being inserted.
								if (in_grp == true)
								{
									
									//-----Ok to display report
									process_admin = true;
								}
							}
							else
							{
								
								// Reached for group views when the caller holds the REPORT CREATE1
								// capability, and for every view that is neither a restricted
								// private view nor a group view.
								process_admin = true;
							}
							
						}
						// row is incremented only for accepted views, so it stays equal to the
						// datastore's row count even when views are skipped. If the second of
						// three fetched views is rejected, the third becomes row 2.
						if (process_admin == true)
						{
							row = ( row + 1 );
							ds_report_list.InsertRow(0);
							ds_report_list.Object[new PBString("report_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_report_no;
							ds_report_list.Object[new PBString("report_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_report_name;
							ds_report_list.Object[new PBString("report_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "MERIT VIEW";
							ds_report_list.Object[new PBString("report_type_code"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "MVIEW";
							ds_report_list.Object[new PBString("description"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_desc;
							ds_report_list.Object[new PBString("date_range_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_date_range_type;
							// This is the same code-to-label mapping as the admin branch, so a
							// change to one list needs the matching change in the other.
							ls_date_range = PBSystemFunctions.Upper(ls_date_range_type);
							if (ls_date_range == "1")
							{
								ls_title2 = "This Week";
							}
							else
							{
								if (ls_date_range == "2")
								{
									ls_title2 = "Last Week";
								}
								else
								{
									if (ls_date_range == "W")
									{
										ls_title2 = "Next Week";
									}
									else
									{
										if (ls_date_range == "F")
										{
											ls_title2 = "Fortnight";
										}
										else
										{
											if (ls_date_range == "3")
											{
												ls_title2 = "This Month";
											}
											else
											{
												if (ls_date_range == "4")
												{
													ls_title2 = "Last Month";
												}
												else
												{
													if (ls_date_range == "M")
													{
														ls_title2 = "Next Month";
													}
													else
													{
														if (ls_date_range == "5")
														{
															ls_title2 = "Year to Date";
														}
														else
														{
															if (ls_date_range == "6")
															{
																ls_title2 = "This Quarter";
															}
															else
															{
																if (ls_date_range == "7")
																{
																	ls_title2 = "Last Quarter";
																}
																else
																{
																	if (ls_date_range == "8")
																	{
																		ls_title2 = "Current Reporting Year";
																	}
																	else
																	{
																		if (ls_date_range == "9")
																		{
																			ls_title2 = "Last Reporting Year";
																		}
																		else
																		{
																			if (ls_date_range == "10")
																			{
																				ls_title2 = "Current Financial Year";
																			}
																			else
																			{
																				if (ls_date_range == "11")
																				{
																					ls_title2 = "Last Financial Year";
																				}
																				else
																				{
																					if (ls_date_range == "12")
																					{
																						ls_title2 = "Past 13Months";
																					}
																					else
																					{
																						if (ls_date_range == "N")
																						{
																							ls_title2 = "Not Used";
																						}
																						else
																						{
																							if (ls_date_range == "R")
																							{
																								ls_title2 = "At RunTime";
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
							ds_report_list.Object[new PBString("date_range_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_title2;
							//-----Access Type
							if (PBSystemFunctions.Upper(ls_listed) == "P")
							{
								
								ls_access = "";
								ds_report_list.Object[new PBString("access_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "Private";
								// This is the same owner-name lookup as the admin branch, keyed by
								// the fetched officer_code and run on the application transaction.
								IPBValue[] name_values = new IPBValue[]{ls_surname, ls_given};
								PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,given_name " +
								"    from sr_responsible " +
								"   where responsible_code = ", " "}, new IPBValue[]{ls_userid}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_userid}, name_values, new PBDataType[]{PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
								ls_surname = (PBString)name_values[0];
								ls_given = (PBString)name_values[1];
								{
									if (PBSystemFunctions.IsNull(ls_surname) == true)
									{
										ls_surname = "";
									}
									if (PBSystemFunctions.IsNull(ls_given) == true)
									{
										ls_given = "";
									}
								}
								ls_access = (PBSystemFunctions.Trim((ls_given + " " + ls_surname)));
								ds_report_list.Object[new PBString("access_for"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_access;
							}
							else
							{
								if (PBSystemFunctions.Upper(ls_listed) == "G")
								{
									ds_report_list.Object[new PBString("access_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "Group";
									ls_group_name = "";
									IPBValue[] group_values = new IPBValue[]{ls_group_name};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select group_name " +
									"    from sr_officer_groups " +
									"   Where group_code = ", " "}, new IPBValue[]{ls_group}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_group}, group_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
									ls_group_name = (PBString)group_values[0];
									ds_report_list.Object[new PBString("access_for"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_group_name;
								}
								else
								{
									ds_report_list.Object[new PBString("access_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "Everyone";
									ds_report_list.Object[new PBString("access_for"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = "Everyone";
								}
								
							}
							//-----Get Next Scheduled report
							ls_scheduled_report = c__f_rs_chk_if_scheduled.f_rs_chk_if_scheduled("MVIEW", ls_report_no, user_id);
							// As in the admin branch, a null schedule becomes an empty string
							// before it is stored.
							if (PBSystemFunctions.IsNull(ls_scheduled_report) == true)
							{
								ls_scheduled_report = "";
							}
							ds_report_list.Object[new PBString("next_scheduled_report"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row})] = ls_scheduled_report;
						}
					}
				} while (lt_sqlca.SQLCode == 0);
				PBSQL.Close(PBSession.CurrentSession.rtthis, c2);
			}
			// Disconnects the cursor transaction once a loop has finished. The staged rows are
			// already in the datastore, so the sort and copy below do not use lt_sqlca.
			PBSQL.Stop(PBSession.CurrentSession.rtthis, lt_sqlca);
			// With no accepted views, report_dets keeps only the four fixed entries.
			if (ds_report_list.RowCount() > 0)
			{
				// Sorting reorders only the staged view rows by report_name; the four fixed
				// entries already in report_dets stay first.
				ds_report_list.SetSort("report_name asc");
				ds_report_list.Sort();
				// ll_pos starts at 4 and is incremented before use, so the first sorted view goes
				// to position 5. With three accepted views, they fill positions 5, 6 and 7 and
				// report_dets holds seven entries.
				ll_pos = 4;
				// RowCount is checked on each pass. The loop neither inserts nor deletes rows, so
				// it runs once per staged view.
				for (row = 1; row <= ds_report_list.RowCount(); row = ( row + 1 ))
				{
					ll_pos = ( ll_pos + 1 );
					// Extend to the same ll_pos returns the same element each time, so every field
					// below lands on one entry.
					// view_id was fetched as a string and is converted to a number here.
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).report_no = PBSystemFunctions.Long(ds_report_list.Object[new PBString("report_no"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)]);
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).report_name = (PBString)ds_report_list.Object[new PBString("report_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).report_type = (PBString)ds_report_list.Object[new PBString("report_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).report_type_code = (PBString)ds_report_list.Object[new PBString("report_type_code"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).access_type = (PBString)ds_report_list.Object[new PBString("access_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).next_scheduled_report = (PBString)ds_report_list.Object[new PBString("next_scheduled_report"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).report_data = (PBString)ds_report_list.Object[new PBString("report_data"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).description = (PBString)ds_report_list.Object[new PBString("description"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).date_range_type = (PBString)ds_report_list.Object[new PBString("date_range_type"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).date_range_name = (PBString)ds_report_list.Object[new PBString("date_range_name"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
					((c__report_details)report_list.report_dets[report_list.report_dets.Extend((int)ll_pos)]).access_for = (PBString)ds_report_list.Object[new PBString("access_for"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row}), new PBBoolean(true)];
				}
			}
			// Pos returns the 1-based position of the first "database" in the login message, or 0
			// when it is absent. A non-zero result disconnects the application transaction after
			// all the lookups have finished.
			ll_count = PBSystemFunctions.Pos(ls_message, "database");
			if (ll_count != 0)
			{
				PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// After a successful login, only report_dets is written, and ws_status and ws_message keep
		// whatever the created instance holds. After a failed login, report_dets is empty.
		return report_list;
	}
}
