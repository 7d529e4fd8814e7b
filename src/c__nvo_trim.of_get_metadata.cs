/*
 * Builds a document-details object for one record. It fetches the record through gobj_trim by its
 * uri, then copies the record's displayable properties and its record type's user fields into the
 * result's document_metadata array as tag/value pairs. Property definitions come from a
 * TRIMSDK.PropertyDefs OLE collection narrowed to view-pane set 6. Captions contained in the
 * caller's exclude string, or on a fixed skip list, are left out. User fields are read with a type
 * chosen by their format code and turned into text. The caller's number, title and uri, plus the
 * Record Type property value, are stamped on the result before it is returned.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("nvo_trim", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_trim : PBNonVisualObject
{
	/// <summary>
	/// Returns a new c__document_details whose metadata entries hold the record's properties first,
	/// then its user fields; trim_exclude is matched against captions and field names to leave
	/// entries out.
	/// </summary>
	[PBFunction("of_get_metadata", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__document_details of_get_metadata(PBLong uri, PBString trim_exclude, PBString rec_num, PBString rec_title, PBString rec_type)
	{
		// Receives the connectToNewObject results; a negative value stops the work that follows.
		PBLong ll_rc = new PBLong(0);
		// The running 1-based slot number shared by both loops, raised before each write, so user
		// fields follow the properties: 4 kept properties and then 2 kept fields fill slots 1 to
		// 6.
		PBLong ll_len = new PBLong(0);
		PBLong ll_type = new PBLong(0);
		PBInt li_ctr = new PBInt(0);
		PBInt li_ctrmax = new PBInt(0);
		PBInt li_valint = new PBInt(0);
		PBDecimal ldec_val = new PBDecimal(0);
		PBString ls_caption = new PBString("");
		PBString ls_value = new PBString("");
		PBString ls_exclude = new PBString("");
		PBString ls_string = new PBString("");
		PBString ls_recordtype = new PBString("");
		PBBoolean lb_val = PBBoolean.DefaultValue;
		PBDateTime ldt_val = PBDateTime.DefaultValue;
		c__document_details lnv_result = (c__document_details)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__document_details));
		
		PBOleObject obj_doc = null;
		PBOleObject obj_docprop = null;
		PBOleObject obj_views = null;
		PBOleObject obj_recordtype = null;
		PBOleObject obj_userfields = null;
		PBOleObject obj_field = null;
		// Holds the most recent runtime error caught in the property loop; it is only stored here,
		// not rethrown or returned.
		PBRuntimeError exception = null;
		
		ls_exclude = trim_exclude;
		
		// getrecord is called late-bound on gobj_trim with the uri; both loops read captions,
		// values and the record type from the object it returns.
		obj_doc = (PBOleObject)(PBPowerObject)(gobj_trim.__invoke_method(new PBString("getrecord"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)uri}), PBBoolean.True));
		obj_views = (PBOleObject)base.CreateInstance(typeof(PBOleObject));
		ll_rc = (PBLong)(obj_views.connectToNewObject(new PBString("TRIMSDK.PropertyDefs")));
		// If either OLE class cannot be created, both loops are skipped and the result carries
		// only the caller's values and an empty record type.
		if(!(bool)(ll_rc < (PBLong)new PBInt(0))) {
			obj_docprop = (PBOleObject)base.CreateInstance(typeof(PBOleObject));
			ll_rc = (PBLong)(obj_docprop.connectToNewObject(new PBString("TRIMSDK.PropertyDef")));
			if(!(bool)(ll_rc < (PBLong)new PBInt(0))) {
				ls_recordtype = new PBString("");
				
				// Narrows the collection to view-pane set 6 before counting, so count and item
				// below both refer to that narrowed list.
				obj_views.__invoke_method(new PBString("selectviewpaneitems"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)new PBInt(6)}), PBBoolean.True);
				// Items are addressed from 0, so the bound is count minus 1: a count of 3 visits
				// items 0, 1 and 2, and a count of 0 gives -1 so the body never runs.
				li_ctrmax = (PBInt)(((PBExtObject)obj_views)[new PBString("count"), PBBoolean.True] - (PBAny)new PBInt(1));
				for(li_ctr = new PBInt(0);(bool)(li_ctr <= li_ctrmax);li_ctr += (PBInt)((short)1))
				{
				// The PropertyDef connected above is replaced by the collection's item for this
				// index.
				obj_docprop = (PBOleObject)(PBPowerObject)(obj_views.__invoke_method(new PBString("item"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)li_ctr}), PBBoolean.True));
				// The try sits inside the loop, so a property that fails only loses its own entry
				// and the loop moves on to the next index.
				try
				{
				try
				{
					// The caption is resolved against the record's database property, and the same
					// caption is later stored as the entry's tag.
					ls_caption = (PBString)(obj_docprop.__invoke_method(new PBString("getcaption"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {((PBExtObject)obj_doc)[new PBString("database"), PBBoolean.True]}), PBBoolean.True));
					// Pos looks for the caption inside the exclude string, both upper-cased, so
					// exclusion is case-insensitive and by containment: with an exclude of
					// "Notes,Author Name", a caption of "Author" is skipped as well as "Author
					// Name".
					if(!(bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_exclude),PBSystemFunctions.Upper(ls_caption)) > (PBLong)new PBInt(0))) {
						// This chain of upper-cased equality tests is a fixed skip list; only a
						// caption matching none of them reaches the value read.
						if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Date due for interim archival")))) {
							if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Date due for local archival")))) {
								if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Date due for permanent archival")))) {
									if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("All Holds")))) {
										if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("All Jurisdictions")))) {
											if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Meetings (All)")))) {
												if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Consignment")))) {
													if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: declassify details")))) {
														if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: declassify on")))) {
															if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: downgrade details")))) {
																if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: downgrade on")))) {
																	if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: security at registration")))) {
																		if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: last reviewed by")))) {
																			if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: declassify details")))) {
																				if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: most recent update")))) {
																					if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: initial security")))) {
																						if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: security details")))) {
																							if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("CS: security guide Entries")))) {
																								if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Disposition")))) {
																									if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Disposition changes")))) {
																										if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Disposition schedule")))) {
																											if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Expanded Number")))) {
																												if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Date Due for Make Inactive")))) {
																													if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Manual destruction date")))) {
																														if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Meeting (most recent)")))) {
																															if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("SharePoint farm guid")))) {
																																if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("SharePoint guid")))) {
																																	if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Number of sharepoint list items")))) {
																																		if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Sharepoint list type")))) {
																																			if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Sharepoint element type")))) {
																																				if(!(bool)(PBSystemFunctions.Upper(ls_caption) == PBSystemFunctions.Upper(new PBString("Sharepoint url")))) {
																																					
																																					// The value is read as text from the record, passing
																																					// the property definition object itself.
																																					ls_value = (PBString)(obj_doc.__invoke_method(new PBString("getpropertyasstring"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)obj_docprop}), PBBoolean.True));
																																					// The slot is raised once, then both meta_data and
																																					// meta_tag are written to that same new entry.
																																					ll_len += (PBLong)((short)1);
																																					((c__doc_meta_data)((PBArray)lnv_result.document_metadata)[lnv_result.document_metadata.Extend((int)ll_len)]).meta_data = ls_value;
																																					((c__doc_meta_data)((PBArray)lnv_result.document_metadata)[lnv_result.document_metadata.Extend((int)ll_len)]).meta_tag = ls_caption;
																																					// Record Type is captured only while ls_recordtype
																																					// is still empty, so the first non-empty value for
																																					// that caption (in any case) is the one kept.
																																					if((bool)(ls_recordtype == new PBString(""))) {
																																						if((bool)(PBSystemFunctions.Upper(ls_caption) == new PBString("RECORD TYPE"))) {
																																							ls_recordtype = ls_value;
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
												}
											}
										}
									}
								}
							}
						}
					}
				}
				catch(System.DivideByZeroException)
				{
					// .NET faults in the body are rethrown as PowerBuilder runtime errors, so the
					// outer catch handles each of them the same way.
					PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
				}
				catch(System.NullReferenceException)
				{
					PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
				}
				catch(System.IndexOutOfRangeException)
				{
					PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
				}
				}
				catch(PBRuntimeErrorE _exception)
				{
					// The error is kept and the loop goes on with the next property.
					exception = _exception.E;
				}
				}
				
				// Both connections are released once, after the property loop; the user-field pass
				// works only through obj_doc.
				obj_views.disconnectObject();
				obj_docprop.disconnectObject();
			
				
				// The record type object comes from the record's recordtype property, and its
				// userfields collection lists the fields to append.
				obj_recordtype = (PBOleObject)(PBPowerObject)((PBExtObject)obj_doc)[new PBString("recordtype"), PBBoolean.True];
				
				obj_userfields = (PBOleObject)(PBPowerObject)(obj_recordtype.__invoke_method(new PBString("userfields"),new PBUInt(0),new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True));
				// Same 0-based bound as the property loop, so an empty collection skips the loop.
				li_ctrmax = (PBInt)(((PBExtObject)obj_userfields)[new PBString("count"), PBBoolean.True] - (PBAny)new PBInt(1));
				// Cleared once before the loop, not per field; ls_string is cleared per field, so a
				// format code outside 0 to 6 stores an empty value.
				ls_value = new PBString("");
				// Unlike the property loop, this loop has no try, so an error on any field leaves
				// the method instead of skipping that field.
				for(li_ctr = new PBInt(0);(bool)(li_ctr <= li_ctrmax);li_ctr += (PBInt)((short)1))
				{
				obj_field = (PBOleObject)(PBPowerObject)(obj_userfields.__invoke_method(new PBString("item"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)li_ctr}), PBBoolean.True));
				ls_caption = (PBString)(((PBExtObject)obj_field)[new PBString("name"), PBBoolean.True]);
				// The same containment test against the exclude string applies to field names;
				// there is no fixed skip list here.
				if(!(bool)(PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_exclude),PBSystemFunctions.Upper(ls_caption)) > (PBLong)new PBInt(0))) {
					// The format code picks the type getuserfield's result is cast to before
					// String turns it into text: codes 0 and 6 read a string directly, and 3 and 4
					// both read a date-time.
					ll_type = (PBLong)(((PBExtObject)obj_field)[new PBString("format"), PBBoolean.True]);
					ls_string = new PBString("");
					switch((int)ll_type)
					{
						case 0: 
							{
							ls_string = (PBString)(obj_doc.__invoke_method(new PBString("getuserfield"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)obj_field}), PBBoolean.True));
							break;
							}
						case 1: 
							{
							li_valint = (PBInt)(obj_doc.__invoke_method(new PBString("getuserfield"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)obj_field}), PBBoolean.True));
							ls_string = PBSystemFunctions.String((PBAny)li_valint);
							break;
							}
						case 2: 
							{
							lb_val = (PBBoolean)(obj_doc.__invoke_method(new PBString("getuserfield"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)obj_field}), PBBoolean.True));
							ls_string = PBSystemFunctions.String((PBAny)lb_val);
							break;
							}
						case 3: 
							{
							ldt_val = (PBDateTime)(obj_doc.__invoke_method(new PBString("getuserfield"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)obj_field}), PBBoolean.True));
							ls_string = PBSystemFunctions.String((PBAny)ldt_val);
							break;
							}
						case 4: 
							{
							ldt_val = (PBDateTime)(obj_doc.__invoke_method(new PBString("getuserfield"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)obj_field}), PBBoolean.True));
							ls_string = PBSystemFunctions.String((PBAny)ldt_val);
							break;
							}
						case 5: 
							{
							ldec_val = (PBDecimal)(obj_doc.__invoke_method(new PBString("getuserfield"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)obj_field}), PBBoolean.True));
							ls_string = PBSystemFunctions.String((PBAny)ldec_val);
							break;
							}
						case 6: 
							{
							ls_string = (PBString)(obj_doc.__invoke_method(new PBString("getuserfield"),new PBUInt(1),new PBUnboundedAnyArray(new PBAny[] {(PBAny)obj_field}), PBBoolean.True));
							break;
							}
					}
					// Every field that is not excluded is appended, even when its value is empty.
					ls_value = ls_string;
					ll_len += (PBLong)((short)1);
					((c__doc_meta_data)((PBArray)lnv_result.document_metadata)[lnv_result.document_metadata.Extend((int)ll_len)]).meta_tag = ls_caption;
					((c__doc_meta_data)((PBArray)lnv_result.document_metadata)[lnv_result.document_metadata.Extend((int)ll_len)]).meta_data = ls_value;
				}
				}
			}
		}
		// These values are set whether or not the OLE connections succeeded.
		lnv_result.document_id = rec_num;
		lnv_result.document_desc = rec_title;
		lnv_result.document_uri = uri;
		// Empty when no non-empty Record Type property was found or the property pass never ran.
		lnv_result.document_record_type = ls_recordtype;
		return lnv_result;
	}

}
