/*
 * Searches a remote document service for documents that match a numeric key and returns them as a
 * c__document_list. After an availability check passes, it maps the search type to an entity type
 * and sends a search request that yields a search id and a result count. It then sends a fetch
 * request for that range and scans the returned XML as plain text with Pos/Mid, cutting the
 * working string forward as each element is consumed. Each object becomes a document detail with
 * its id and name, and its other properties and accessors are added as tag/value metadata entries.
 * A failed availability check, or an error marker in either response, sets ws_status to -1 with a
 * message.
 */
using System;
using Sybase.PowerBuilder;


public partial class c__nvo_objective : PBNonVisualObject
{
	[Sybase.PowerBuilder.PBFunctionAttribute("of_search", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__document_list of_search(PBString user_id, PBString search_param, PBString search_type)
	{
		// user_id - NOTE: Not used for Objective.

		PBLong count=new PBLong();
		PBLong i=new PBLong();
		PBLong j=new PBLong();
		PBLong docs=new PBLong();
		PBLong start = new PBLong();
		PBLong end=new PBLong();
		PBLong meta=new PBLong();
		PBLong pipe_pos = new PBLong();
		PBLong accessor_pos = new PBLong();
		PBLong accessor_end = new PBLong();
	
		PBString service_url=new PBString();
		PBString additional_head=new PBString();
		PBString response=new PBString();
		PBString xml=new PBString();
		PBString xml2=new PBString();
		PBString meta_tag=new PBString();
		PBString meta_data=new PBString();
		PBString substring=new PBString();
		PBString body=new PBString();
		PBString accessors=new PBString();
		PBString description=new PBString();
		PBString search_key=new PBString();
		PBString search_attrib=new PBString();
		PBString dummyVal=new PBString();

		// The list is created before any check, so every return path hands back this same object,
		// including the error paths.
		c__document_list doc_list = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		c__ws_result lu_result;
		c__document_details doc_det;
		c__doc_meta_data meta_det;

		// Only a status of 0 lets the search run; any other status goes to the else branch at the
		// end, which reports the check's message.
		lu_result = PBSystemFunctions.PBClone(this.of_chk_available());
		if(lu_result.ws_status == 0)
		{
			search_key = search_param;
			search_attrib = new PBString("");
			
			// A key that is not numeric skips all requests and returns the empty list without
			// setting an error status.
			if(PBSystemFunctions.IsNumber(search_key))
			{

			    // The base URL comes from the DocMgmt section, WebServer key, of the ini settings,
			    // with a fallback value when the key is absent.
			    service_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebServer"), new PBString("docserver.example"));
                dummyVal = PBSystemFunctions.String(PBSystemFunctions.Rand(32700));

                // The comparison is case-insensitive because of Upper. Any type other than these
                // three leaves search_attrib empty, so no request is sent.
                if(PBSystemFunctions.Upper(search_type) == new PBString("CORRESPONDENT"))
                {
                    search_attrib = new PBString("customer");
                }
                else if(PBSystemFunctions.Upper(search_type) == new PBString("DOCNAME"))
                {
                    search_attrib = new PBString("address");
				}
				else if(PBSystemFunctions.Upper(search_type) == new PBString("DOCID"))
				{
					search_attrib = new PBString("request");
				}
				if(search_attrib != new PBString(""))
				{
					service_url = service_url + new PBString("/search?");
			  		// For example, type "docid" with key 12345 gives
			  		// "objecttypes=document&entitytype=request&entitykey=12345".
			  		additional_head=new PBString("objecttypes=document&entitytype=") + search_attrib + new PBString("&entitykey=") + search_key;
                    // This value is appended to both the search and the fetch query strings, so
                    // both calls of one search carry the same number.
                    dummyVal = PBSystemFunctions.String(PBSystemFunctions.Rand(32700));
                    if(!(PBSystemFunctions.IsNull(dummyVal) || dummyVal == new PBString("")))
                    {
                        additional_head = additional_head + new PBString("&dummyVal=") + dummyVal;
                    }

					// xml is still empty at this point, so the request carries no body content.
					response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"),service_url,additional_head,xml,new PBString("DOCUMENT"), new PBString(""));
					// Either marker counts as a failure, and the whole raw response is put into
					// the message.
					pipe_pos = PBSystemFunctions.Pos(response,new PBString("<urn:failure"));
					if(pipe_pos == 0)
					{
						pipe_pos = PBSystemFunctions.Pos(response,new PBString("<tns:errorResult"));
					}
					if(pipe_pos > 0)
					{
						doc_list.ws_status = -1;
						doc_list.ws_message = new PBString("Error searching for document in Objective: ") + response;
						return doc_list;
					}
					start = PBSystemFunctions.Pos(response,new PBString("<urn:searchId>"));
					end = PBSystemFunctions.Pos(response,new PBString("</urn:searchId>"));
					// Text between an opening and closing tag is taken by starting just past the
					// opening tag. For example, if "<urn:searchId>" (14 characters) is at position
					// 10 and the closing tag is at 30, Mid starts at 24 and takes 6 characters.
					xml2 = PBSystemFunctions.Mid(response,start + PBSystemFunctions.Len(new PBString("<urn:searchId>")), end - (start + PBSystemFunctions.Len(new PBString("<urn:searchId>"))));
					start = (PBLong)0;
					end = (PBLong)0;
                    start = PBSystemFunctions.Pos(response, new PBString("<urn:numresults>"));
					end = PBSystemFunctions.Pos(response,new PBString("</urn:numresults>"));
					substring = PBSystemFunctions.Mid(response,start + PBSystemFunctions.Len(new PBString("<urn:numresults>")), end - (start + PBSystemFunctions.Len(new PBString("<urn:numresults>"))));

					// The count is compared as text, so only the exact string "0" stops the fetch.
					if(substring != new PBString("0"))
					{
						// The trailing "/search?" (8 characters) is trimmed and replaced, so
						// "base/search?" becomes "base/fetchsearch?".
						service_url = PBSystemFunctions.Left(service_url, PBSystemFunctions.Len(service_url) - PBSystemFunctions.Len(new PBString("/search?"))) + new PBString("/fetchsearch?");
						additional_head = new PBString("");
						
						// The fetch asks for results from 0 up to the reported count and asks the
						// server to close the result set.
						additional_head=new PBString("searchId=") + xml2 + new PBString("&rangestart=0&rangeend=") + substring + new PBString("&closeresultset=true");
                        if (!(PBSystemFunctions.IsNull(dummyVal) || dummyVal == new PBString("")))
                        {
                            additional_head = additional_head + new PBString("&dummyVal=") + dummyVal;
                        }

						// The first argument here is "GET", as in the search call.
						response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"),service_url,additional_head,xml,new PBString("DOCUMENT"), new PBString(""));
						
						pipe_pos = PBSystemFunctions.Pos(response,new PBString("<tns:errorResult"));
						if(pipe_pos == 0)
						{
							pipe_pos = PBSystemFunctions.Pos(response,new PBString("<urn:failure"));
						}
						if(pipe_pos > 0)
						{
							doc_list.ws_status  = -1;
							doc_list.ws_message  = new PBString("Error searching for document in Objective: ") + response;
							return doc_list;
						}
						
						// pipe_pos is always 0 here, because any positive value has already
						// returned.
						if(pipe_pos == 0)
						{
							xml = response;
							start = (PBLong)1;
							docs = (PBLong)1;

							// Each pass finds the next object marker and cuts xml past it, and the
							// loop ends when no marker is left.
							while(start != 0)
							{
								start = PBSystemFunctions.Pos(xml, new PBString("urn:object idObject="));
								if(start > 0)
								{
									xml = PBSystemFunctions.Mid(xml, start + PBSystemFunctions.Len(new PBString("urn:object idObject=")));
									end = PBSystemFunctions.Pos(xml, new PBString(">"));
									// The id is read between the opening quote and '>', and then
									// its closing quote is dropped. For example, xml starting with
									// "42"> has '>' at 5, so Mid gives 42" and the trim leaves 42.
									meta_tag = PBSystemFunctions.Mid(xml, 2, end - 2);
									meta_tag = PBSystemFunctions.Mid(meta_tag,1,PBSystemFunctions.Len(meta_tag)-1);
									docs = PBSystemFunctions.Pos(xml, new PBString("<urn:properties>"));
									i = PBSystemFunctions.Pos(xml, new PBString("urn:object idObject="));
									// An object counts as a document only if its properties come
									// before the next object marker. Otherwise it is skipped, and
									// the next pass picks up the following marker.
									if(i > 0 && i < docs)
									{
										docs = (PBLong)0;
									}
									if(docs > 0)
									{
										substring = new PBString("");
										
										// The current object, up to and including its closing tag,
										// goes into substring, and xml continues after it.
										end = PBSystemFunctions.Pos(xml, new PBString("</urn:object>"));
										substring = PBSystemFunctions.Left(xml, end + PBSystemFunctions.Len(new PBString("</urn:object>")));
										xml = PBSystemFunctions.Mid(xml, end + PBSystemFunctions.Len(new PBString("</urn:object>")));
										// The first value of the "name" property becomes the
										// description.
										docs = PBSystemFunctions.Pos(substring, new PBString("<urn:property name=\"name\">"));
										substring = PBSystemFunctions.Mid(substring, docs + PBSystemFunctions.Len(new PBString("<urn:property name=\"name\">")));
										docs = PBSystemFunctions.Pos(substring, new PBString("<urn:value>"));
										substring = PBSystemFunctions.Mid(substring, docs + PBSystemFunctions.Len(new PBString("<urn:value>")));
										end = PBSystemFunctions.Pos(substring, new PBString("</urn:value>"));
										description = PBSystemFunctions.Mid(substring, 1,end - 1);
										
										// count rises only for a non-empty id. Every later
										// metadata entry extends doc_dets at index count, so it
										// attaches to the most recently added document.
										if(meta_tag != new PBString(""))
										{
											count++;
											// Metadata numbering restarts at 1 for each document.
											meta = (PBLong)0;
											doc_det = (c__document_details)doc_list.doc_dets[doc_list.doc_dets.Extend((int)count)];
											doc_det.document_id = meta_tag;
											doc_det.document_desc = description;
										}
										substring = PBSystemFunctions.Mid(substring, end + PBSystemFunctions.Len(new PBString("</urn:value>")));
										j = (PBLong)1;
										while(j != 0)
										{
											j = PBSystemFunctions.Pos(substring, new PBString("<urn:property name="));
											if(j > 0)
											{
												substring = PBSystemFunctions.Mid(substring, j + PBSystemFunctions.Len(new PBString("<urn:property name=")));

												end = PBSystemFunctions.Pos(substring, new PBString(">"));
												meta_tag = PBSystemFunctions.Mid(substring, 2, end - 2);
												// A self-closing property tag yields no entry. The
												// search has already moved past its name marker, so
												// the loop goes on to the next property.
												if(PBSystemFunctions.Pos(meta_tag, new PBString("\"/")) > 0)
												{
													meta_tag = new PBString("");
												}
												else
												{
													// This drops the closing quote of the property name,
													// as was done for the id.
													meta_tag = PBSystemFunctions.Mid(meta_tag, 1, PBSystemFunctions.Len(meta_tag) - 1);
													i = PBSystemFunctions.Pos(substring, new PBString("</urn:property>"));
													meta_data = new PBString("");
													if(i > 0)
													{
														body = PBSystemFunctions.Mid(substring, 1, i - 1);
														substring = PBSystemFunctions.Mid(substring, i + PBSystemFunctions.Len(new PBString("</urn:property>")));

														// An empty value element gives one entry with empty
														// data. Otherwise each value in the property becomes
														// its own entry under the same tag, so a
														// multi-valued property yields several entries.
														i = PBSystemFunctions.Pos(body, new PBString("<urn:value/>"));
														if(i == 0)
														{
															i = (PBLong)1;
															while(i != 0)
															{
																meta_data = new PBString("");
																i = PBSystemFunctions.Pos(body, new PBString("<urn:value>"));
																if(i != 0)
																{
																	end = PBSystemFunctions.Pos(body, new PBString("</urn:value>"));
																	meta_data = PBSystemFunctions.Mid(body, i + PBSystemFunctions.Len(new PBString("<urn:value>")), end - (i + PBSystemFunctions.Len(new PBString("<urn:value>"))));
																	body = PBSystemFunctions.Mid(body, end + PBSystemFunctions.Len(new PBString("</urn:value>")));
																	meta++;
																	doc_det = (c__document_details)doc_list.doc_dets[doc_list.doc_dets.Extend((int)count)];
																	meta_det = (c__doc_meta_data)doc_det.document_metadata[doc_det.document_metadata.Extend((int)meta)];
																	meta_det.meta_tag = meta_tag;
																	meta_det.meta_data = meta_data;
																}
															}
														}
														else
														{
															meta++;
															doc_det = (c__document_details)doc_list.doc_dets[doc_list.doc_dets.Extend((int)count)];
															meta_det = (c__doc_meta_data)doc_det.document_metadata[doc_det.document_metadata.Extend((int)meta)];
															meta_det.meta_tag = meta_tag;
															meta_det.meta_data = meta_data;
														}
													}
												}
											}
										}

										// Accessors are read from the part of the object left over
										// after the property loop.
										accessor_pos = PBSystemFunctions.Pos(substring, new PBString("<urn:accessors>"));
										accessors = PBSystemFunctions.Mid(substring, accessor_pos + PBSystemFunctions.Len(new PBString("<urn:accessors>")));
										accessor_end = (PBLong)0;
										accessor_pos = (PBLong)1;
										
										while(accessor_pos != 0)
										{
											meta_data = new PBString("");
											meta_tag = new PBString("");
											accessor_pos = PBSystemFunctions.Pos(accessors, new PBString("name="));
											accessor_end = PBSystemFunctions.Pos(accessors, new PBString(">"));
											if(accessor_pos > 0)
											{
												meta_tag = PBSystemFunctions.Mid(accessors, accessor_pos + PBSystemFunctions.Len(new PBString("name=")), accessor_end - (accessor_pos + PBSystemFunctions.Len(new PBString("name="))));
												// The text between "name=" and '>' still has both
												// quotes, so Mid from 2 with length minus 2 strips
												// them. For example, "owner" becomes owner.
												meta_tag = PBSystemFunctions.Mid(meta_tag, 2, PBSystemFunctions.Len(meta_tag) - 2);
												pipe_pos = PBSystemFunctions.Pos(accessors, new PBString("</urn:accessor>"));
												// The accessor's data is the text between its '>'
												// and the closing accessor tag, and the working
												// string then moves past that tag.
												meta_data = PBSystemFunctions.Mid(accessors, accessor_end + 1, pipe_pos - accessor_end - 1);
												accessors = PBSystemFunctions.Mid(accessors, pipe_pos + PBSystemFunctions.Len(new PBString("</urn:accessor>")));
												meta++;
												doc_det = (c__document_details)doc_list.doc_dets[doc_list.doc_dets.Extend((int)count)];
												meta_det = (c__doc_meta_data)doc_det.document_metadata[doc_det.document_metadata.Extend((int)meta)];
												meta_det.meta_tag = meta_tag;
												meta_det.meta_data = meta_data;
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
		else
		{
			meta_tag = lu_result.ws_message;
			// In PowerBuilder, concatenating a null string gives null, so a null message is
			// replaced with an empty one to keep the prefix readable.
			if(PBSystemFunctions.IsNull(meta_tag))
			{
				meta_tag = new PBString("");
			}

			doc_list.ws_status = -1;
			doc_list.ws_message = new PBString("Objective Login message: ") + meta_tag;
		}
		
		// On success, or when the key or type is not usable, the list is returned without any
		// status change by this method.
		return doc_list;
	}

}
