using System;
using Sybase.PowerBuilder;

public partial class c__nvo_trim : PBNonVisualObject
{
	/// <summary>
	/// Runs one search against Trim for the given search type and returns every found record's
	/// details and metadata. Failures are reported through ws_status = -1 and ws_message rather
	/// than thrown.
	/// </summary>
	[PBFunction("of_search", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__document_list of_search(PBString user_id, PBString search_param, PBString search_type)

	{
		
		PBLong item_cnt = PBLong.DefaultValue;
		PBUnboundedLongArray docid = new PBUnboundedLongArray();
		PBLong errcount = PBLong.DefaultValue;
		PBLong i = PBLong.DefaultValue;
		PBLong doc_uri = PBLong.DefaultValue;
		PBInt i_cnt = PBInt.DefaultValue;
		PBInt itemindex = PBInt.DefaultValue;
		PBInt docs_count = PBInt.DefaultValue;
		PBInt i3 = PBInt.DefaultValue;
		PBString name = PBString.DefaultValue;
		PBString keywords = PBString.DefaultValue;
		PBString lastname = PBString.DefaultValue;
		PBString firstname = PBString.DefaultValue;
		PBString ws_type = PBString.DefaultValue;
		PBString exc_meta = PBString.DefaultValue;
		PBString login_message = PBString.DefaultValue;
		PBString errormessage = PBString.DefaultValue;
		PBUnboundedStringArray doc_number = new PBUnboundedStringArray();
		PBUnboundedStringArray doc_title = new PBUnboundedStringArray();
		PBString doc_num = PBString.DefaultValue;
		PBString doc_ttl = PBString.DefaultValue;
		PBString doc_rtype = PBString.DefaultValue;
		PBUnboundedStringArray doc_rectype = new PBUnboundedStringArray();
		PBBoolean sel_success = PBBoolean.DefaultValue;
		PBBoolean success = PBBoolean.DefaultValue;
		PBOleObject ole_locations = null;
		PBOleObject item_li = null;
		PBOleObject conqry_recs = null;
		PBOleObject conqry = null;
		PBOleObject item_rec = null;
		c__document_list doc_list = (c__document_list)PBSessionBase.CurrentSession.CreateInstance(typeof(c__document_list));
		c__ws_result ws_login = (c__ws_result)PBSessionBase.CurrentSession.CreateInstance(typeof(c__ws_result));
		
		PBRuntimeError re_corr = null;
		PBOLERuntimeError ore_corr = null;
		PBRuntimeError re_name = null;
		PBOLERuntimeError ore_name = null;
		PBRuntimeError re_id = null;
		PBOLERuntimeError ore_id = null;
		PBRuntimeError re_comp = null;
		PBOLERuntimeError ore_comp = null;
		
		// Searches through Trim and gets the record data
		ws_login = PBSystemFunctions.PBClone(of_chk_available());
		// Searching goes ahead only when the availability check reports status 0. Any other status
		// skips every search and returns an empty list with the login message.
		if (true == (ws_login.ws_status == 0))
		{
			
			name = c__f_rs_get_ini_value.f_rs_get_ini_value(PBString.Create("DocMgmt"), PBString.Create("AttributeLink"), PBString.Create("None"));
			// This setting defaults to an empty string when the key is absent. It is passed
			// unchanged to of_get_metadata for every record found.
			exc_meta = c__f_rs_get_ini_value.f_rs_get_ini_value(PBString.Create("DocMgmt"), PBString.Create("TrimExcludeMetadata"), PBString.Create(""));
			
			// Upper-casing makes the search type case-insensitive. A type that matches none of the
			// branches returns an empty list with no error status set.
			ws_type = PBSystemFunctions.Upper(search_type);
			
			if (true == (ws_type == PBString.Create("CORRESPONDENT")))
			{
				
				// f_get_token takes search_param by ref, so each call consumes the next
				// comma-separated token. The second call therefore gets the text after the first
				// comma. For example, "Smith, John" yields "Smith" and then the remainder.
				lastname = c__f_get_token.f_get_token(ref search_param, PBString.Create(","));
				firstname = c__f_get_token.f_get_token(ref search_param, PBString.Create(","));
				if (true == (firstname != PBString.Create("")))
				{
					// Both parts are trimmed and wildcarded. "Smith" and " John" become "Smith*,
					// *John*", which matches locations whose names start with those prefixes.
					keywords = PBSystemFunctions.Trim(lastname) + PBString.Create("*, *") + PBSystemFunctions.Trim(firstname) + PBString.Create("*");
				}
				else
				{
					// With no first name only the surname prefix is used, for example "Smith*".
					keywords = PBSystemFunctions.Trim(lastname) + PBString.Create("*");
				}
				try
				{
					// Call makelocations method in record class
					// This retrieves all locations
					ole_locations = (PBOleObject)((PBPowerObject)(gobj_trim).__invoke_method(PBString.Create("makelocations"), 0U, new PBUnboundedAnyArray(), true));
					
					// Call selectbyprefix method in Locations class
					ole_locations.__invoke_method(PBString.Create("selectbyprefix"), 1U, new PBUnboundedAnyArray((PBAny)keywords), true);
					
					// Get selection count attribute
					i_cnt = (PBInt)((PBExtObject)ole_locations)[PBString.Create("count"), true];
					
					// A prefix that matches no location leaves the result list empty without
					// setting an error status.
					if (true == (i_cnt > 0))
					{
						
						// Call start method in Locations class
						ole_locations.__invoke_method(PBString.Create("start"), 0U, new PBUnboundedAnyArray(), true);
						
						//Loop through selected items
						itemindex = 0;
						// Locations are read by zero-based index, so valid indexes run from 0 to
						// i_cnt - 1.
						while (true != (itemindex > i_cnt - 1))
						{
							// Get location item
							item_li = (PBOleObject)((PBPowerObject)((PBExtObject)ole_locations)[PBString.Create("item"), 1U, new PBUnboundedLongArray((PBLong)itemindex), true]);
							
							if (true == (PBSystemFunctions.IsValid(item_li) | !PBSystemFunctions.IsNull((PBAny)item_li)))
							{
								// Call newrecordsearch method in record manager class
								conqry = (PBOleObject)((PBPowerObject)(gobj_trim).__invoke_method(PBString.Create("newrecordsearch"), 0U, new PBUnboundedAnyArray(), true));
								
								// Call addcontactclause method in Record search class
								conqry.__invoke_method(PBString.Create("addcontactclause"), 1U, new PBUnboundedAnyArray((PBAny)item_li), true);
								
								// Call getrecords method in Record search class
								// This retrieves all matching records
								conqry_recs = (PBOleObject)((PBPowerObject)(conqry).__invoke_method(PBString.Create("getrecords"), 0U, new PBUnboundedAnyArray(), true));
								// Each matching location gets its own fresh record search. Records
								// linked to several matched locations can therefore appear more
								// than once in the results.
								docs_count = (PBInt)((PBExtObject)conqry_recs)[PBString.Create("count"), true];
								if (true == (docs_count > 0))
								{
									
									// Call start method in Records class
									conqry_recs.__invoke_method(PBString.Create("start"), 0U, new PBUnboundedAnyArray(), true);
									i3 = 0;
									while (true != (i3 > docs_count - 1))
									{
										
										item_rec = (PBOleObject)((PBPowerObject)((PBExtObject)conqry_recs)[PBString.Create("item"), 1U, new PBUnboundedLongArray((PBLong)i3), true]);
										
										try
										{
											if (true == (PBSystemFunctions.IsValid(item_rec) | !PBSystemFunctions.IsNull((PBAny)item_rec)))
											{
												// item_cnt is incremented before use, so the four
												// result arrays are 1-based. They stay parallel: the
												// same index refers to the same record in each
												// array.
												item_cnt++;
												docid[docid.Extend((int)item_cnt)] = (PBLong)((PBExtObject)item_rec)[PBString.Create("uri"), true];
												doc_number[doc_number.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("number"), true];
												doc_title[doc_title.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("title"), true];
												doc_rectype[doc_rectype.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("recordtype"), true];
											}
											
										}
										
										
										// Capture any exceptions that occur while running the above code in the associated property
										catch (PBRuntimeErrorE caughtErr_list)
										{
											re_corr = caughtErr_list.E;
											// errcount is never reset. It is shared by every
											// record loop in this call, so errors from earlier
											// locations count toward the limit of 20.
											errcount = (errcount + 1);
											// The break exits only the inner record loop. The
											// location loop carries on, and because errcount stays
											// above 20, the next record error also stops that
											// location's loop.
											if (true == (errcount > 20))
											{
												// Too many errors break
												break;
											}
											
										}
										i3 = i3 + 1;
									}
									
								}
								
							}
							itemindex = itemindex + 1;
						}
					}
					
				}
				
				
				// Capture any exceptions that occur while running the above code in the associated property
				catch (PBOLERuntimeErrorE caughtErr_orecs)
				{
					ore_corr = caughtErr_orecs.E;
					// An OLE error ends the whole branch. Records already gathered stay in the
					// arrays and still get their metadata fetched below, but the returned status
					// is -1.
					errormessage = PBString.Create("Trim Integration Error. Trim Error: ") + ore_corr.Description + PBString.Create(" /Powerbuilder Error: ") + ore_corr.GetMessage();
					doc_list.ws_status = (PBLong)PBInt.Create(-1);
					doc_list.ws_message = errormessage;
				}
			}
			else if (true == (ws_type == PBString.Create("DOCNAME")))
			{
				
				// The title word is passed as given, with no trimming or wildcard added.
				keywords = search_param;
				try
				{
					
					// Call newrecordsearch method in record manager class
					conqry = (PBOleObject)((PBPowerObject)(gobj_trim).__invoke_method(PBString.Create("newrecordsearch"), 0U, new PBUnboundedAnyArray(), true));
					
					// Call addtitlewordclause method in Record search class
					success = (PBBoolean)(conqry).__invoke_method(PBString.Create("addtitlewordclause"), 1U, new PBUnboundedAnyArray((PBAny)keywords), true);
					// Call getrecords method in Record search class
					// This retrieves all matching records
					conqry_recs = (PBOleObject)((PBPowerObject)(conqry).__invoke_method(PBString.Create("getrecords"), 0U, new PBUnboundedAnyArray(), true));
					// A search with no matches leaves the list empty and the status untouched.
					docs_count = (PBInt)((PBExtObject)conqry_recs)[PBString.Create("count"), true];
					if (true == (docs_count > 0))
					{
						
						// Call start method in Records class
						conqry_recs.__invoke_method(PBString.Create("start"), 0U, new PBUnboundedAnyArray(), true);
						i3 = 0;
						// Records are read by zero-based index, from 0 to docs_count - 1.
						while (true != (i3 > docs_count - 1))
						{
							
							item_rec = (PBOleObject)((PBPowerObject)((PBExtObject)conqry_recs)[PBString.Create("item"), 1U, new PBUnboundedLongArray((PBLong)i3), true]);
							try
							{
								if (true == (PBSystemFunctions.IsValid(item_rec) | !PBSystemFunctions.IsNull((PBAny)item_rec)))
								{
									item_cnt++;
									docid[docid.Extend((int)item_cnt)] = (PBLong)((PBExtObject)item_rec)[PBString.Create("uri"), true];
									doc_number[doc_number.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("number"), true];
									doc_title[doc_title.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("title"), true];
									doc_rectype[doc_rectype.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("recordtype"), true];
								}
								
							}
							
							
							// Capture any exceptions that occur while running the above code in the associated property
							catch (PBRuntimeErrorE caughtErr_list)
							{
								re_name = caughtErr_list.E;
								// errcount counts per-record errors. Once it exceeds 20, the
								// record loop stops and the records read so far are kept.
								errcount = (errcount + 1);
								if (true == (errcount > 20))
								{
									// Too many errors break
									break;
								}
								
							}
							i3 = i3 + 1;
						}
						
					}
					
				}
				
				
				// Capture any exceptions that occur while running the above code in the associated property
				catch (PBOLERuntimeErrorE caughtErr_orecs)
				{
					ore_name = caughtErr_orecs.E;
					// The message combines the Trim description with the PowerBuilder message so
					// both sides of the failure are reported.
					errormessage = PBString.Create("Trim Integration Error. Trim Error: ") + ore_name.Description + PBString.Create(" /Powerbuilder Error: ") + ore_name.GetMessage();
					doc_list.ws_status = (PBLong)PBInt.Create(-1);
					doc_list.ws_message = errormessage;
				}
			}
			else if (true == (ws_type == PBString.Create("DOCID")))
			{
				
				// The record number is passed as given, so the number clause decides whether it
				// must match exactly.
				keywords = search_param;
				try
				{
					
					// Call newrecordsearch method in record manager class
					conqry = (PBOleObject)((PBPowerObject)(gobj_trim).__invoke_method(PBString.Create("newrecordsearch"), 0U, new PBUnboundedAnyArray(), true));
					
					// Call addrecordnumberclause method in Record search class
					success = (PBBoolean)(conqry).__invoke_method(PBString.Create("addrecordnumberclause"), 1U, new PBUnboundedAnyArray((PBAny)keywords), true);
					// Call getrecords method in Record search class
					// This retrieves all matching records
					conqry_recs = (PBOleObject)((PBPowerObject)(conqry).__invoke_method(PBString.Create("getrecords"), 0U, new PBUnboundedAnyArray(), true));
					// Zero matches return an empty list with no error status.
					docs_count = (PBInt)((PBExtObject)conqry_recs)[PBString.Create("count"), true];
					if (true == (docs_count > 0))
					{
						
						// Call start method in Records class
						conqry_recs.__invoke_method(PBString.Create("start"), 0U, new PBUnboundedAnyArray(), true);
						i3 = 0;
						while (true != (i3 > docs_count - 1))
						{
							
							item_rec = (PBOleObject)((PBPowerObject)((PBExtObject)conqry_recs)[PBString.Create("item"), 1U, new PBUnboundedLongArray((PBLong)i3), true]);
							try
							{
								if (true == (PBSystemFunctions.IsValid(item_rec) | !PBSystemFunctions.IsNull((PBAny)item_rec)))
								{
									// Items are appended at item_cnt after the increment, keeping
									// all four arrays the same length.
									item_cnt++;
									docid[docid.Extend((int)item_cnt)] = (PBLong)((PBExtObject)item_rec)[PBString.Create("uri"), true];
									doc_number[doc_number.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("number"), true];
									doc_title[doc_title.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("title"), true];
									doc_rectype[doc_rectype.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("recordtype"), true];
								}
								
							}
							
							
							// Capture any exceptions that occur while running the above code in the associated property
							catch (PBRuntimeErrorE caughtErr_list)
							{
								re_id = caughtErr_list.E;
								// Once errcount exceeds 20, this loop stops and the records
								// already collected are returned.
								errcount = (errcount + 1);
								if (true == (errcount > 20))
								{
									// Too many errors break
									break;
								}
								
							}
							i3 = i3 + 1;
						}
						
					}
					
				}
				
				
				// Capture any exceptions that occur while running the above code in the associated property
				catch (PBOLERuntimeErrorE caughtErr_orecs)
				{
					ore_id = caughtErr_orecs.E;
					errormessage = PBString.Create("Trim Integration Error. Trim Error: ") + ore_id.Description + PBString.Create(" /Powerbuilder Error: ") + ore_id.GetMessage();
					doc_list.ws_status = (PBLong)PBInt.Create(-1);
					doc_list.ws_message = errormessage;
				}
			}
			else if (true == (ws_type == PBString.Create("COMPANY")))
			{
				
				// Only the text before the first comma is used as the company name. Anything after
				// it is ignored.
				lastname = c__f_get_token.f_get_token(ref search_param, PBString.Create(","));
				// The trimmed name becomes a prefix pattern, for example "Acme" becomes "Acme*".
				keywords = PBSystemFunctions.Trim(lastname) + PBString.Create("*");
				try
				{
					// Call makelocations method in record class
					// This retrieves all locations
					ole_locations = (PBOleObject)((PBPowerObject)(gobj_trim).__invoke_method(PBString.Create("makelocations"), 0U, new PBUnboundedAnyArray(), true));
					
					// Call selectbyprefix method in Locations class
					ole_locations.__invoke_method(PBString.Create("selectbyprefix"), 1U, new PBUnboundedAnyArray((PBAny)keywords), true);
					
					// Get selection count attribute
					i_cnt = (PBInt)((PBExtObject)ole_locations)[PBString.Create("count"), true];
					
					if (true == (i_cnt > 0))
					{
						
						// Call start method in Locations class
						ole_locations.__invoke_method(PBString.Create("start"), 0U, new PBUnboundedAnyArray(), true);
						
						//Loop through selected items
						itemindex = 0;
						// Locations are read by zero-based index, up to i_cnt - 1.
						while (true != (itemindex > i_cnt - 1))
						{
							// Get location item
							item_li = (PBOleObject)((PBPowerObject)((PBExtObject)ole_locations)[PBString.Create("item"), 1U, new PBUnboundedLongArray((PBLong)itemindex), true]);

							if (true == (PBSystemFunctions.IsValid(item_li) | !PBSystemFunctions.IsNull((PBAny)item_li)))
							{
								// Call newrecordsearch method in record manager class
								conqry = (PBOleObject)((PBPowerObject)(gobj_trim).__invoke_method(PBString.Create("newrecordsearch"), 0U, new PBUnboundedAnyArray(), true));
								
								// Call addcontactclause method in Record search class
								conqry.__invoke_method(PBString.Create("addcontactclause"), 1U, new PBUnboundedAnyArray((PBAny)item_li), true);
								
								// Call getrecords method in Record search class
								// This retrieves all matching records
								conqry_recs = (PBOleObject)((PBPowerObject)(conqry).__invoke_method(PBString.Create("getrecords"), 0U, new PBUnboundedAnyArray(), true));
								
								// A fresh record search is run per matched location, so one record
								// can appear under several locations.
								docs_count = (PBInt)((PBExtObject)conqry_recs)[PBString.Create("count"), true];
								if (true == (docs_count > 0))
								{
									
									// Call start method in Records class
									conqry_recs.__invoke_method(PBString.Create("start"), 0U, new PBUnboundedAnyArray(), true);
									i3 = 0;
									while (true != (i3 > docs_count - 1))
									{
										
										item_rec = (PBOleObject)((PBPowerObject)((PBExtObject)conqry_recs)[PBString.Create("item"), 1U, new PBUnboundedLongArray((PBLong)i3), true]);
										try
										{
											if (true == (PBSystemFunctions.IsValid(item_rec) | !PBSystemFunctions.IsNull((PBAny)item_rec)))
											{
												// Incrementing first keeps the parallel result
												// arrays 1-based.
												item_cnt++;
												docid[docid.Extend((int)item_cnt)] = (PBLong)((PBExtObject)item_rec)[PBString.Create("uri"), true];
												doc_number[doc_number.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("number"), true];
												doc_title[doc_title.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("title"), true];
												doc_rectype[doc_rectype.Extend((int)item_cnt)] = (PBString)((PBExtObject)item_rec)[PBString.Create("recordtype"), true];
											}
											
										}
										
										
										// Capture any exceptions that occur while running the above code in the associated property
										catch (PBRuntimeErrorE caughtErr_list)
										{
											re_comp = caughtErr_list.E;
											// errcount is shared with all earlier record loops in
											// this call, so errors from earlier locations count
											// toward the limit of 20.
											errcount = (errcount + 1);
											if (true == (errcount > 20))
											{
												// Too many errors break
												break;
											}
											
										}
										i3 = i3 + 1;
									}
									
								}
								
							}
							itemindex = itemindex + 1;
						}
					}
					
				}
				
				
				// Capture any exceptions that occur while running the above code in the associated property
				catch (PBOLERuntimeErrorE caughtErr_orecs)
				{
					// An OLE error stops the branch and sets status -1. Records gathered before
					// the error are still returned with metadata.
					ore_comp = caughtErr_orecs.E;
					errormessage = PBString.Create("Trim Integration Error. Trim Error: ") + ore_comp.Description + PBString.Create(" /Powerbuilder Error: ") + ore_comp.GetMessage();
					doc_list.ws_status = (PBLong)PBInt.Create(-1);
					doc_list.ws_message = errormessage;
				}
			}
			else if (true == (ws_type == PBString.Create("KEYWORD")))
			{
				
				keywords = PBString.Create("<SEARCH><ITEM NAME=\"KEYWORDS\" VALUE=\"") + search_param + PBString.Create("\"></ITEM></SEARCH>");

			}
			

			// This runs for every search type. Any branch that collected at least one record goes
			// on to fetch metadata.
			if (true == (PBSystemFunctions.UpperBound(docid) > 0))
			{
				// item_cnt is reused here as a 1-based read index over the parallel arrays filled
				// above.
				item_cnt = 1;
				while (true != (item_cnt > PBSystemFunctions.UpperBound(docid)))
				{
					// This assignment leaves i at zero for every record.
					i = 0;
					doc_uri = (PBLong)docid[item_cnt];
					doc_num = (PBString)doc_number[item_cnt];
					doc_ttl = (PBString)doc_title[item_cnt];
					doc_rtype = (PBString)doc_rectype[item_cnt];
					((PBArray)doc_list.doc_dets)[doc_list.doc_dets.Extend((int)item_cnt)] = PBSystemFunctions.PBClone(of_get_metadata(doc_uri, exc_meta, doc_num, doc_ttl, doc_rtype));
					item_cnt = item_cnt + 1;
				}
				
			}
			
		}
		else
		{
			
			// This branch is reached whenever the availability check returned a status other than
			// 0.
			login_message = ws_login.ws_message;
			
			// A null message is replaced with an empty string because concatenating a PowerBuilder
			// null yields null, which would blank the whole ws_message.
			if (true == PBSystemFunctions.IsNull(login_message))
			{
				login_message = PBString.Create("");
			}
			
			doc_list.ws_status = (PBLong)PBInt.Create(-1);
			doc_list.ws_message = (PBString)("Trim Login message: ") + login_message;
			sel_success = (PBBoolean)(false /* FALSE */);
		}
		// On success, ws_status and ws_message keep the defaults of the newly created list. Only
		// error paths set them.
		return doc_list;
	}
}
