/*
 * Stores an incoming base64 document in the TRIM records system and links it to a CRM service
 * request. The document is decoded and written to a temporary file under c:\ with a random suffix.
 * The same file name, under a configured view path, is handed to the TRIM SDK. The request's
 * service, request and function codes come from sr_requests. With those codes, sr_request_doc_save
 * says whether an integration exists and which TRIM container record to use. After the TRIM record
 * is saved, its uri goes to of_link_document. Every failure comes back as a c__ws_result with
 * ws_status -1 and a message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroup("nvo_trim", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_trim : PBNonVisualObject
{
	[PBFunction("of_link_new_document", PBModifier.None, PBFunctionType.Function)]
	public virtual c__ws_result of_link_new_document(PBString user_id, PBLong request_id, PBString base64_document, PBString file_name)
	{
		PBLong rdata = PBLong.DefaultValue;
		PBLong ll_connect = PBLong.DefaultValue;
		PBLong ll_doc_offset = PBLong.DefaultValue;
		PBLong ll_rand = PBLong.DefaultValue;
		PBLong ll_edms_srf_link = PBLong.DefaultValue;
		PBLong ll_address_id = PBLong.DefaultValue;
		PBLong ll_name_id = PBLong.DefaultValue;
		PBInt li_rvalue = PBInt.DefaultValue;
		PBInt li_file = PBInt.DefaultValue;
		PBInt li_result = PBInt.DefaultValue;
		PBString ls_document = PBString.DefaultValue;
		PBString ls_trim_default_record_type = PBString.DefaultValue;
		PBString ls_trim_default_addressee = PBString.DefaultValue;
		PBString ls_temp_file_path = PBString.DefaultValue;
		PBString ls_temp_file_name = PBString.DefaultValue;
		PBString ls_temp_file_ext = PBString.DefaultValue;
		PBString ls_doc_title = PBString.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_other2_ind = PBString.DefaultValue;
		PBString ls_pref_title = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_edms_srf_link_yn = PBString.DefaultValue;
		PBString ls_edms_container = PBString.DefaultValue;
		PBString ls_rwb_attach_save = PBString.DefaultValue;
		PBString ls_user_def_dtype = PBString.DefaultValue;
		PBString ls_edms_srf_link = PBString.DefaultValue;
		PBString ls_currentuser = PBString.DefaultValue;
		PBString ls_attr_link = PBString.DefaultValue;
		PBString ls_default_container = PBString.DefaultValue;
		PBString ls_default_container_location = PBString.DefaultValue;
		PBString ls_default_container_class = PBString.DefaultValue;
		PBString ls_set_as_alt = PBString.DefaultValue;
		PBString ls_traveller_trim_view_path = PBString.DefaultValue;
		PBString ls_log = PBString.DefaultValue;
		PBString ls_file_name = PBString.DefaultValue;
		PBString ls_inc_file_ext = PBString.DefaultValue;
		PBString ls_system = PBString.DefaultValue;
		PBBoolean lb_result = PBBoolean.DefaultValue;
		PBBlob blob_document = PBBlob.DefaultValue;
		PBOleObject local_doc_out = null;
		PBOleObject record_type = null;
		PBOleObject loc_data = null;
		PBOleObject local_doc_in = null;
		PBOleObject loc_ordinary_file = null;
		c__st_rs_set_ret lstr_set = (c__st_rs_set_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_set_ret));
		c__ws_result lstr_tmp = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
		c__ws_result lstr_results = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
		PBOLERuntimeError loe_ole = null;

		li_rvalue.Assign(0);
		// A ws_status of 0 from of_chk_available is the only path that does any work; any other
		// status is passed straight back to the caller with its message at the end of the method.
		lstr_tmp = PBSystemFunctions.PBClone(of_chk_available());
		if ((lstr_tmp.ws_status == (PBLong) 0))
		{
			ib_connected.Assign(true);
			// Mode "D" decodes base64_document into blob_document. A negative result returns at
			// once with the converter's log text, before any temporary file is written.
			li_result.Assign(c__f_rs_base64_converter.f_rs_base64_converter((PBString) "D", ref base64_document, ref blob_document, ref ls_log));
			if (((PBLong) li_result < (PBLong) 0))
			{
				lstr_results.ws_status = (PBLong) (-1);
				lstr_results.ws_message = ls_log;
				return lstr_results;
			}
			// The name is reversed so that Pos finds the last separator or dot of the original
			// name. For example, "C:\docs\report.pdf" becomes "fdp.troper\scod\:C".
			ls_file_name.Assign(PBSystemFunctions.Reverse(file_name));
			foreach (string ls_separator in new string[] { "\\", "/", ":" })
			{
				// Each separator is searched in the string already cut by the previous one. For
				// the example, "\" is at 11, so Mid(1, 10) keeps "fdp.troper"; "/" and ":" are
				// then not found.
				rdata.Assign(PBSystemFunctions.Pos(ls_file_name, (PBString) ls_separator));
				if ((rdata > (PBLong) 0))
				{
					ls_file_name.Assign(PBSystemFunctions.Mid(ls_file_name, (PBLong) 1, rdata - (PBLong) 1));
				}
			}
			// The first dot in the reversed name is the last dot of the real name. With
			// "fdp.troper" it is at 4, giving name "report" and extension "pdf". A name with no
			// dot leaves both empty.
			rdata.Assign(PBSystemFunctions.Pos(ls_file_name, (PBString) "."));
			if ((rdata > (PBLong) 0))
			{
				ls_temp_file_name.Assign(PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_file_name, rdata + (PBLong) 1)));
				ls_temp_file_ext.Assign(PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_file_name, (PBLong) 1, rdata - (PBLong) 1)));
			}
			PBSystemFunctions.Randomize((PBLong) 0);
			// Rand(10000) gives a value from 1 to 10000. It makes the temp file name unique, for
			// example c:\report1234.pdf, and the same number is reused below to build the path
			// given to TRIM.
			ll_rand.Assign(PBSystemFunctions.Rand((PBLong) 10000));
			ls_temp_file_path.Assign("c:\\" + ls_temp_file_name + PBSystemFunctions.String(ll_rand) + "." + ls_temp_file_ext);
			// The file is opened in stream mode with Replace, so a name that collides with an
			// earlier temp file overwrites it rather than appending.
			li_file.Assign(Sybase.PowerBuilder.Web.PBSystemFunctions.FileOpen(ls_temp_file_path, new PBFileModeValue(PBFileMode.StreamMode), new PBFileAccessValue(PBFileAccess.Write), new PBFileLockValue(PBFileLock.LockWrite), new PBWriteModeValue(PBWriteMode.Replace)));
			li_rvalue.Assign(Sybase.PowerBuilder.Web.PBSystemFunctions.FileWrite(li_file, blob_document));
			Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_file);
			// A FileWrite result of -1 routes to the "File not found" error branch near the end
			// instead of the TRIM save.
			if ((li_rvalue == -1 | PBSystemFunctions.IsNull(ll_doc_offset)))
			{
				lb_result.Assign(false);
			}
			else
			{
				lb_result.Assign(true);
			}
			if ((lb_result == true))
			{
				// Reads the DocMgmt and APPLICATION settings used for this save. Only the
				// traveller view path is checked here; an empty value stops the method before any
				// database or TRIM call.
				ls_attr_link.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "AttributeLink", (PBString) "None"));
				ls_system.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "System", (PBString) "None"));
				ls_default_container.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "TrimDefaultContainer", (PBString) "File Folder"));
				ls_default_container_location.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "TrimDefaultContainerLocation", (PBString) ""));
				ls_default_container_class.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "TrimDefaultContainerClassification", (PBString) ""));
				ls_set_as_alt.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "TrimSetAsAlternateContainer", (PBString) "Y"));
				ls_traveller_trim_view_path.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "APPLICATION", (PBString) "TRAVELLERTRIMVIEWPATH", (PBString) ""));
				ls_inc_file_ext.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "EDMSDocTitleIncludeFileExtension", (PBString) "Y"));
				if ((ls_traveller_trim_view_path == ""))
				{
					lstr_results.ws_status = (PBLong) (-1);
					lstr_results.ws_message = (PBString) "TravellerTrimViewPath is not set. Please contact your System Administrator";
					return lstr_results;
				}
				// The search starts at the last character, so rdata is nonzero only when the path
				// already ends in "\". For example, "\\srv\view" gets "\ralririx_root..."
				// appended, while "\\srv\view\" gets "ralririx_root..." without doubling the
				// backslash.
				rdata.Assign(PBSystemFunctions.Pos(ls_traveller_trim_view_path, (PBString) "\\", PBSystemFunctions.Len(ls_traveller_trim_view_path)));
				if ((rdata == 0))
				{
					ls_traveller_trim_view_path += "\\ralririx_root\\file\\session\\__webservice__\\c\\";
				}
				else
				{
					ls_traveller_trim_view_path += "ralririx_root\\file\\session\\__webservice__\\c\\";
				}
				// This is the path TRIM is given for the file. It keeps the same name, random
				// number and extension as the temp file written to c:\ above.
				ls_document.Assign(ls_traveller_trim_view_path + ls_temp_file_name + PBSystemFunctions.String(ll_rand) + "." + ls_temp_file_ext);

				//get srf data info
				IPBValue[] lv_request_data = new IPBValue[5];
				lv_request_data[0] = ls_service;
				lv_request_data[1] = ls_request;
				lv_request_data[2] = ls_function;
				lv_request_data[3] = ll_address_id;
				lv_request_data[4] = ll_name_id;
				IntPtr lp_request = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				DBStatement lst_request = new DBStatement(new string[] {
					"select service_code,request_code,function_code,location_id,name_id     from sr_requests    where request_id = ",
					" "}, new IPBValue[] { request_id });
				DBStatement lst_request_out = new DBStatement(lst_request, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				// location_id from sr_requests is stored in ll_address_id and later passed on as
				// the request's address.
				PBSQL.Select(lp_request, lst_request_out, new IPBValue[] { request_id }, lv_request_data, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
				ls_service = (PBString) lv_request_data[0];
				ls_request = (PBString) lv_request_data[1];
				ls_function = (PBString) lv_request_data[2];
				ll_address_id = (PBLong) lv_request_data[3];
				ll_name_id = (PBLong) lv_request_data[4];
				// Name details are looked up only for a positive name_id. Otherwise ls_other2_ind
				// stays at its default and may also serve as the default addressee below.
				if ((ll_name_id > (PBLong) 0))
				{
					IPBValue[] lv_name_data = new IPBValue[3];
					lv_name_data[0] = ls_surname;
					lv_name_data[1] = ls_given_names;
					lv_name_data[2] = ls_pref_title;
					IntPtr lp_name = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					DBStatement lst_name = new DBStatement(new string[] {
						"select surname,given_names,pref_title     from sr_new_name    where name_id = ",
						" "}, new IPBValue[] { ll_name_id });
					DBStatement lst_name_out = new DBStatement(lst_name, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
					PBSQL.Select(lp_name, lst_name_out, new IPBValue[] { ll_name_id }, lv_name_data, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ls_surname = (PBString) lv_name_data[0];
					ls_given_names = (PBString) lv_name_data[1];
					ls_pref_title = (PBString) lv_name_data[2];
					// Null parts are blanked before joining, because a null operand would make the
					// whole PowerBuilder concatenation null.
					if (PBSystemFunctions.IsNull(ls_surname))
					{
						ls_surname.Assign("");
					}
					if (PBSystemFunctions.IsNull(ls_given_names))
					{
						ls_given_names.Assign("");
					}
					if (PBSystemFunctions.IsNull(ls_pref_title))
					{
						ls_pref_title.Assign("");
					}
					// Trim removes the spaces left by empty parts. For example, an empty title
					// with "Ann" and "Lee" gives "Ann Lee".
					ls_other2_ind.Assign(PBSystemFunctions.Trim(ls_pref_title + " " + ls_given_names + " " + ls_surname));
				}
				// With no function code, the doc-save lookup below searches for function_code "".
				if ((PBSystemFunctions.IsNull(ls_function) | ls_function == ""))
				{
					ls_edms_container.Assign("");
				}
				else
				{
					IPBValue[] lv_fnct_data = new IPBValue[1];
					lv_fnct_data[0] = ls_edms_srf_link_yn;
					IntPtr lp_fnct = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
					DBStatement lst_fnct = new DBStatement(new string[] {
						"select oride_ind     from sr_request_fncts    where service_code = ",
						"    and request_code = ",
						"    and function_code = ",
						" "}, new IPBValue[] { ls_service, ls_request, ls_function });
					DBStatement lst_fnct_out = new DBStatement(lst_fnct, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
					PBSQL.Select(lp_fnct, lst_fnct_out, new IPBValue[] { ls_service, ls_request, ls_function }, lv_fnct_data, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
					ls_edms_srf_link_yn = (PBString) lv_fnct_data[0];
					// Only an oride_ind of "Y" makes the function code the lookup key. Any other
					// value, including null, falls back to the empty-function row.
					if ((ls_edms_srf_link_yn == "Y"))
					{
						ls_edms_container.Assign(ls_function);
					}
					else
					{
						ls_edms_container.Assign("");
					}
				}
				IPBValue[] lv_save_data = new IPBValue[3];
				lv_save_data[0] = ls_rwb_attach_save;
				lv_save_data[1] = ls_user_def_dtype;
				lv_save_data[2] = ls_edms_srf_link;
				IntPtr lp_save = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
				DBStatement lst_save = new DBStatement(new string[] {
					"select rwb_attach_save,user_def_dtype,edms_srf_link     from sr_request_doc_save    where service_code = ",
					"    and request_code = ",
					"    and function_code = ",
					" "}, new IPBValue[] { ls_service, ls_request, ls_edms_container });
				DBStatement lst_save_out = new DBStatement(lst_save, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
				// The sr_request_doc_save row is found by service, request and the container code
				// chosen above. Its edms_srf_link decides whether the TRIM save runs at all.
				PBSQL.Select(lp_save, lst_save_out, new IPBValue[] { ls_service, ls_request, ls_edms_container }, lv_save_data, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
				ls_rwb_attach_save = (PBString) lv_save_data[0];
				ls_user_def_dtype = (PBString) lv_save_data[1];
				ls_edms_srf_link = (PBString) lv_save_data[2];
				// A null or empty edms_srf_link means no integration for this SRF, and the method
				// returns the administrator message instead.
				if ((!(PBSystemFunctions.IsNull(ls_edms_srf_link) | ls_edms_srf_link == "")))
				{
					lstr_set.s_request_id.AssignFrom((PBDecimal) request_id);
					lstr_set.s_address_id.AssignFrom((PBDecimal) ll_address_id);
					lstr_set.s_other2_ind = ls_other2_ind;
					lstr_set.s_service = ls_service;
					lstr_set.s_request = ls_request;
					lstr_set.s_function = ls_function;
					// With EDMSDocTitleIncludeFileExtension set to "Y", the title uses the full
					// incoming file_name; otherwise it uses only the base name taken from it.
					if ((ls_inc_file_ext == "Y"))
					{
						lstr_set.s_other1_ind = file_name;
					}
					else
					{
						lstr_set.s_other1_ind = ls_temp_file_name;
					}
					ls_doc_title.Assign(c__f_rs_get_formatted_doc_title.f_rs_get_formatted_doc_title(lstr_set));
					// When the formatter gives an empty title, a fixed title is built from the
					// file name and the request number.
					if ((ls_doc_title == ""))
					{
						if ((ls_inc_file_ext == "Y"))
						{
							ls_doc_title.Assign(file_name + " for Merit CRM Request: " + PBSystemFunctions.String(request_id));
						}
						else
						{
							ls_doc_title.Assign(ls_temp_file_name + " for Merit CRM Request: " + PBSystemFunctions.String(request_id));
						}
					}
					ls_trim_default_record_type.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "TrimDefaultRecordType", (PBString) "Document"));
					ls_trim_default_addressee.Assign(c__f_rs_get_ini_value.f_rs_get_ini_value((PBString) "DocMgmt", (PBString) "TrimDefaultAddressee", (PBString) ""));
					// An empty configured addressee falls back to the person's name built above,
					// which may itself be empty; then no addressee is set on the record.
					if ((ls_trim_default_addressee == ""))
					{
						ls_trim_default_addressee.Assign(ls_other2_ind);
					}
					// The record type is fetched by name from gobj_trim. A null result returns
					// before the try block.
					record_type = (PBOleObject) (PBPowerObject) (gobj_trim).__invoke_method((PBString) "getrecordtype", (PBUInt) 1, new PBUnboundedAnyArray(new PBAny[] {
						(PBAny) ls_trim_default_record_type
					}), true);
					if (PBSystemFunctions.IsNull((PBAny) record_type))
					{
						lstr_results.ws_status = (PBLong) (-1);
						lstr_results.ws_message = (PBString) "Error - Trim Document Save Error. Invalid Trim Default Record Type [" + ls_trim_default_record_type + "] assigned";
						return lstr_results;
					}

					try
					{
						// From here, OLE failures raised by any TRIM call are caught below and
						// turned into a "Trim Context Error" result.
						loc_data = (PBOleObject) (PBPowerObject) (gobj_trim).__invoke_method((PBString) "newrecord", (PBUInt) 1, new PBUnboundedAnyArray(new PBAny[] {
							(PBAny) record_type
						}), true);
						((PBExtObject) loc_data)[(PBString) "title"] = (PBAny) ls_doc_title;
						ls_currentuser = (PBString) ((PBExtObject) gobj_trim)[(PBString) "currentuser", PBBoolean.True];
						((PBExtObject) loc_data)[(PBString) "authorloc"] = ((PBExtObject) gobj_trim)[(PBString) "currentuser", PBBoolean.True];
						if ((ls_trim_default_addressee != ""))
						{
							local_doc_in = (PBOleObject) (PBPowerObject) (gobj_trim).__invoke_method((PBString) "getlocation", (PBUInt) 1, new PBUnboundedAnyArray(new PBAny[] {
								(PBAny) ls_trim_default_addressee
							}), true);
							((PBExtObject) loc_data)[(PBString) "addresseeloc"] = (PBAny) local_doc_in;
						}
						loc_ordinary_file = (PBOleObject) this.CreateInstance(typeof (PBOleObject));
						// connectToNewObject returns 0 on success. Any other code is reported in
						// the "Trim Document Connection Error" message.
						ll_connect = (PBLong) (loc_ordinary_file).connectToNewObject((PBString) "TRIMSDK.InputDocument");
						if ((ll_connect == 0))
						{
							// The input document points at the view-path copy of the file, not at
							// the local c:\ path.
							loc_ordinary_file.__invoke_method((PBString) "setasfile", (PBUInt) 1, new PBUnboundedAnyArray(new PBAny[] {
								(PBAny) ls_document
							}), true);
							loc_data.__invoke_method((PBString) "setdocument", (PBUInt) 4, new PBUnboundedAnyArray(new PBAny[] {
								(PBAny) loc_ordinary_file, 
								(PBAny) false, 
								(PBAny) false, 
								(PBAny) "Created Via Merit CRM"
							}), true);
							// The container is set only when edms_srf_link is numeric and resolves
							// to an existing TRIM record. A non-numeric link still saves the
							// document, without a container.
							if (PBSystemFunctions.IsNumber(ls_edms_srf_link))
							{
								ll_edms_srf_link.Assign(PBSystemFunctions.Long((PBAny) ls_edms_srf_link));
								local_doc_out = (PBOleObject) (PBPowerObject) (gobj_trim).__invoke_method((PBString) "getrecord", (PBUInt) 1, new PBUnboundedAnyArray(new PBAny[] {
									(PBAny) ll_edms_srf_link
								}), true);
								if ((!(PBSystemFunctions.IsNull((PBAny) local_doc_out))))
								{
									loc_data.__invoke_method((PBString) "setcontainer", (PBUInt) 2, new PBUnboundedAnyArray(new PBAny[] {
										(PBAny) local_doc_out, 
										(PBAny) true
									}), true);
								}
							}
							loc_data.__invoke_method((PBString) "save", (PBUInt) 0, new PBUnboundedAnyArray(new PBAny[0]), true);
							// ll_rand is reused here to hold the saved record's uri. A positive
							// uri is the only case that goes on to of_link_document.
							ll_rand = (PBLong) ((PBExtObject) loc_data)[(PBString) "uri", PBBoolean.True];
							if ((ll_rand > (PBLong) 0))
							{
								// The link call's result, success or failure, becomes this
								// method's result. The request id and uri are passed as strings.
								lstr_results = PBSystemFunctions.PBClone(of_link_document(user_id, PBSystemFunctions.String(request_id), PBSystemFunctions.String(ll_rand)));
							}
							else
							{
								lstr_results.ws_status = (PBLong) (-1);
								lstr_results.ws_message = (PBString) "Error - Trim Document Save Error. No record number returned";
							}
						}
						else
						{
							lstr_results.ws_status = (PBLong) (-1);
							lstr_results.ws_message = (PBString) "Error - Trim Document Connection Error: " + PBSystemFunctions.String(ll_connect);
						}
					}
					catch (PBOLERuntimeErrorE ex)
					{
						// The OLE error's Description is put in the message returned to the
						// caller, and ws_status is set to -1.
						loe_ole = ex.E;
						lstr_results.ws_status = (PBLong) (-1);
						lstr_results.ws_message = (PBString) "Error - Trim Context Error: " + loe_ole.Description;
					}
					finally
					{
						// Runs on both success and error paths, releasing the record, the input
						// document and the record type when they were created. local_doc_in and
						// local_doc_out are not released here.
						if ((!(PBSystemFunctions.IsNull((PBAny) loc_data))))
						{
							loc_data.disconnectObject();
						}
						if ((!(PBSystemFunctions.IsNull((PBAny) loc_ordinary_file))))
						{
							loc_ordinary_file.disconnectObject();
						}
						if ((!(PBSystemFunctions.IsNull((PBAny) record_type))))
						{
							record_type.disconnectObject();
						}
					}
				}
				else
				{
					lstr_results.ws_status = (PBLong) (-1);
					lstr_results.ws_message = (PBString) "There is no integration configured for this SRF, please contact Merit Administrator.";
				}
			}
			else
			{
				// This branch is reached only when writing the decoded blob to the temp file
				// failed.
				lstr_results.ws_status = (PBLong) (-1);
				lstr_results.ws_message = (PBString) "Error - File not found. Please check the file path.";
			}
		}
		else
		{
			lstr_results.ws_status = (PBLong) (-1);
			// The availability check's own message is returned unchanged to the caller.
			lstr_results.ws_message = lstr_tmp.ws_message;
		}
		return lstr_results;
	}
}
