/*
 * Uploads a base64 document for a service request to an external document-management web service,
 * then tags it with the request's contacts, property numbers and request id. An availability check
 * first supplies an authentication ticket. Database reads through the application's sqlca then
 * gather the request codes, the save folder, and the names and addresses into parallel structure
 * arrays. A fixed chain of web calls through f_rs_web_service follows: resolve the folder, check
 * whether the document exists and lock it, do a SOAP upload, write properties, optionally set the
 * type and publish, then unlock. Failures of the later calls are collected into one error string,
 * and the result carries that string with status -1, a success text, or the new document's URL.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_dorsarix : PBNonVisualObject
{
	/// <summary>
	/// ws_status is set to -1 on every failure path, while a success writes only ws_message,
	/// leaving ws_status as the new instance holds it. file_name may contain a path with either
	/// kind of slash. It is reassigned twice inside the method: cut to its last segment, then
	/// possibly prefixed with the request id.
	/// </summary>
	[PBFunction("of_link_new_document", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result of_link_new_document(PBString user_id, PBLong request_id, PBString base64_document, PBString file_name)
	{
		#region PowerBuilder generated Local Variables

		PBLong l_pos = PBLong.DefaultValue;
		PBLong l_name_id = PBLong.DefaultValue;
		PBUnboundedLongArray la_name_id = new PBUnboundedLongArray();
		PBLong l_name_ctr = PBLong.DefaultValue;
		PBLong l_address_id = PBLong.DefaultValue;
		PBUnboundedLongArray la_address_id = new PBUnboundedLongArray();
		PBLong l_req_name_id = PBLong.DefaultValue;
		PBLong l_location_id = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBLong ll_pos2 = PBLong.DefaultValue;
		PBInt l_count = PBInt.DefaultValue;
		PBInt l_ctr = PBInt.DefaultValue;
		PBInt ll_cnt = PBInt.DefaultValue;
		PBString ls_string = PBString.DefaultValue;
		PBString ls_file_name = PBString.DefaultValue;
		PBString l_file_ext = PBString.DefaultValue;
		PBUnboundedStringArray la_officer_ind = new PBUnboundedStringArray();
		PBString l_officer_ind = PBString.DefaultValue;
		PBString l_surname = PBString.DefaultValue;
		PBString l_givennames = PBString.DefaultValue;
		PBString l_initials = PBString.DefaultValue;
		PBString l_title = PBString.DefaultValue;
		PBString l_wb_atype = PBString.DefaultValue;
		PBString l_phone = PBString.DefaultValue;
		PBString l_work_phone = PBString.DefaultValue;
		PBString l_mobile = PBString.DefaultValue;
		PBString l_fax = PBString.DefaultValue;
		PBString l_email = PBString.DefaultValue;
		PBString l_company = PBString.DefaultValue;
		PBString l_suffix = PBString.DefaultValue;
		PBString l_street = PBString.DefaultValue;
		PBString l_street_type = PBString.DefaultValue;
		PBString ls_postcode = PBString.DefaultValue;
		PBString l_locality = PBString.DefaultValue;
		PBString ls_property_no = PBString.DefaultValue;
		PBUnboundedStringArray la_property_no = new PBUnboundedStringArray();
		PBString l_service_code = PBString.DefaultValue;
		PBString l_request_code = PBString.DefaultValue;
		PBString l_function_code = PBString.DefaultValue;
		PBString ls_function_code = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_rwb_attach_save = PBString.DefaultValue;
		PBString ls_user_def_dtype = PBString.DefaultValue;
		PBString ls_edms_srf_link = PBString.DefaultValue;
		PBString ls_doc_title = PBString.DefaultValue;
		PBString ls_doc_reg_success = PBString.DefaultValue;
		PBString ls_DorsaRixPS = PBString.DefaultValue;
		PBString ls_DorsaRixPSFld = PBString.DefaultValue;
		PBString ls_DorsaRixDocumentType = PBString.DefaultValue;
		PBString ls_title_incl_ext = PBString.DefaultValue;
		PBString ls_requester_name = PBString.DefaultValue;
		PBString ls_req_given = PBString.DefaultValue;
		PBString ls_req_title = PBString.DefaultValue;
		PBString ls_req_surname = PBString.DefaultValue;
		PBString ls_file_folder = PBString.DefaultValue;
		PBString ls_url = PBString.DefaultValue;
		PBString ls_params = PBString.DefaultValue;
		PBString ls_response = PBString.DefaultValue;
		PBString ls_doc_fname = PBString.DefaultValue;
		PBString ls_DorsaRixWSURL = PBString.DefaultValue;
		PBString ls_ixtoken = PBString.DefaultValue;
		PBString ls_error_msg = PBString.DefaultValue;
		PBString new_version_comment = PBString.DefaultValue;
		PBString ls_pset_xml = PBString.DefaultValue;
		PBString ls_path = PBString.DefaultValue;
		PBString ls_post_string = PBString.DefaultValue;
		PBString ls_SOAPaction = PBString.DefaultValue;
		PBString ls_doc_id = PBString.DefaultValue;
		PBString ls_errors = PBString.DefaultValue;
		PBString ls_document_url = PBString.DefaultValue;
		PBString ls_address_line = PBString.DefaultValue;
		// Set true only when a document already existed at the target path and the lock call did
		// not report success="false". It decides whether properties are written after upload and
		// whether the unlock call is made at the end.
		PBBoolean lb_locked = PBBoolean.DefaultValue;
		c__st_rs_set_ret lst_rs_set_ret = (c__st_rs_set_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
		PBUnboundedArray lpa_rs_chk_name = new PBUnboundedArray(typeof(c__st_rs_chk_name));
		PBUnboundedArray lpa_rs_chk_addr = new PBUnboundedArray(typeof(c__st_rs_chk_addr));
		c__document_list lst_document_details = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		c__ws_result lst_ws_available = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__ws_result lst_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		DBCursor c_c1 = null;
		DBCursor c_c2 = null;
		// Shared output buffer for every SELECT and FETCH. Each statement fills the array, and the
		// casts that follow copy the values back into the named locals. The array is therefore
		// rebuilt before each statement, holding the target variables in the same order as the
		// selected columns.
		IPBValue[] lva_into;

		#endregion PowerBuilder generated Local Variables

		// The ticket returned here is sent as AuthenticationTicket on every later web call. A
		// nonzero ws_status skips all the work and returns that check's own message with status
		// -1.
		lst_ws_available = PBSystemFunctions.PBClone(this.of_chk_available(user_id));

		if ((bool)(lst_ws_available.ws_status == new PBInt(0)))
		{
			ls_ixtoken = lst_ws_available.dorsarix_ticket;

			// keep only the last segment of the supplied file name
			ls_string = PBSystemFunctions.Reverse(file_name);

			// Pos finds only the first occurrence, so searching the reversed name finds the last
			// separator in the real name.
			l_pos = PBSystemFunctions.Pos(ls_string, new PBString("\\"));

			ll_pos = PBSystemFunctions.Pos(ls_string, new PBString("/"));

			if ((bool)(ll_pos > new PBInt(0) & (l_pos == new PBInt(0) | ll_pos < l_pos)))
			{
				l_pos = ll_pos;
			}

			if ((bool)(l_pos > new PBInt(0)))
			{
				// Copies the reversed characters before the separator and reverses them back.
				// Example: C:\docs\report.v2.pdf reverses to fdp.2v.troper\scod\:C, which has its
				// backslash at 14. Mid(1, 13) reversed gives report.v2.pdf.
				file_name = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_string, new PBInt(1), l_pos - new PBInt(1)));
			}

			ls_string = PBSystemFunctions.Reverse(file_name);

			// The first dot in the reversed text is the last dot in the real name, so only the
			// final extension is split off. A name without a dot leaves ls_file_name and
			// l_file_ext at their declared defaults.
			l_pos = PBSystemFunctions.Pos(ls_string, new PBString("."));

			if ((bool)(l_pos > new PBInt(0)))
			{// remove file type

				// For report.v2.pdf the reversed dot is at 4, so ls_file_name becomes report.v2
				// and l_file_ext becomes pdf.
				ls_file_name = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_string, l_pos + new PBInt(1)));

				l_file_ext = PBSystemFunctions.Reverse(PBSystemFunctions.Mid(ls_string, new PBInt(1), l_pos - new PBInt(1)));
			}

			lva_into = new IPBValue[] { l_service_code, l_request_code, l_function_code, l_req_name_id, l_location_id };

			// Reads the service, request and function codes plus the requester name id and
			// location id of the request. The three codes key the configuration lookups that
			// follow, and the ids feed the title structure.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code,name_id,location_id " +
				"    from sr_requests    where request_id = ", " " }, new IPBValue[] { request_id }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
				new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				new IPBValue[] { request_id }, lva_into,
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long },
				c__traveller.GetCurrentApplication().sqlca);

			l_service_code = (PBString)lva_into[0];
			l_request_code = (PBString)lva_into[1];
			l_function_code = (PBString)lva_into[2];
			l_req_name_id = (PBLong)lva_into[3];
			l_location_id = (PBLong)lva_into[4];

			// With no function code on the request, the doc-save setting is looked up with an
			// empty function code, so the request-level row applies.
			if ((bool)(PBSystemFunctions.IsNull(l_function_code) | l_function_code == new PBString("")))
			{
				ls_function_code = new PBString("");
			}
			else
			{
				lva_into = new IPBValue[] { ls_oride_ind };

				// sr_request_fncts decides whether the function code takes part in the doc-save
				// lookup.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select oride_ind     from sr_request_fncts    where service_code = ",
					"    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { l_service_code, l_request_code, l_function_code }),
					new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					new IPBValue[] { l_service_code, l_request_code, l_function_code }, lva_into,
					new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);

				ls_oride_ind = (PBString)lva_into[0];

				// Only an oride_ind of Y keeps the function code. Any other value, null included,
				// falls back to the empty code so the request-level row is used.
				if ((bool)(ls_oride_ind == new PBString("Y")))
				{
					ls_function_code = l_function_code;
				}
				else
				{
					ls_function_code = new PBString("");
				}
			}

			lva_into = new IPBValue[] { ls_rwb_attach_save, ls_user_def_dtype, ls_edms_srf_link };

			// Reads the doc-save row for the chosen service, request and function code triple.
			// edms_srf_link from that row becomes the target folder for the upload.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select rwb_attach_save,user_def_dtype,edms_srf_link     from sr_request_doc_save    where service_code = ",
				"    and request_code = ", "    and function_code = ", " " }, new IPBValue[] { l_service_code, l_request_code, ls_function_code }),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
				new IPBValue[] { l_service_code, l_request_code, ls_function_code }, lva_into,
				new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);

			ls_rwb_attach_save = (PBString)lva_into[0];
			ls_user_def_dtype = (PBString)lva_into[1];
			ls_edms_srf_link = (PBString)lva_into[2];

			// A null or blank folder link means no integration exists for this request. The branch
			// at the bottom then returns status -1 without any web call.
			if (!(bool)(PBSystemFunctions.IsNull(ls_edms_srf_link) | ls_edms_srf_link == new PBString("")))
			{
				ls_file_folder = ls_edms_srf_link;

				// All settings come from the DocMgmt section and fall back to the defaults shown.
				// The doc-type default is empty, which later skips the type update and publish
				// calls.
				ls_title_incl_ext = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("EDMSDocTitleIncludeFileExtension"), new PBString("Y"));
				ls_doc_reg_success = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("SuccessMsgt"), new PBString("Registration of Document Successful."));
				ls_DorsaRixPS = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DorsaRixPS"), new PBString("XI_INTEGRATION"));
				ls_DorsaRixPSFld = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DorsaRixPSFld"), new PBString("CRM_ID"));
				ls_DorsaRixDocumentType = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DorsaRixDefaultDocTypeID"), new PBString(""));
				ls_DorsaRixWSURL = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DorsaRixWSURL"), new PBString(""));

				// The requester name is built only for a positive name id. Otherwise
				// ls_requester_name keeps its declared default when it is placed in the title
				// structure.
				if ((bool)(l_req_name_id > new PBInt(0)))
				{
					lva_into = new IPBValue[] { ls_req_surname, ls_req_given, ls_req_title };

					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname,given_names,pref_title     from sr_new_name    where name_id = ", " " },
						new IPBValue[] { l_req_name_id }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
						new IPBValue[] { l_req_name_id }, lva_into,
						new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);

					ls_req_surname = (PBString)lva_into[0];
					ls_req_given = (PBString)lva_into[1];
					ls_req_title = (PBString)lva_into[2];

					// Each part is blanked if null, because concatenating a null in PowerBuilder
					// makes the whole expression null.
					if ((bool)PBSystemFunctions.IsNull(ls_req_surname))
					{
						ls_req_surname = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(ls_req_given))
					{
						ls_req_given = new PBString("");
					}

					if ((bool)PBSystemFunctions.IsNull(ls_req_title))
					{
						ls_req_title = new PBString("");
					}

					// Trim strips only the ends. Example: title Mr, empty given names and surname
					// Lee give Mr, two spaces, then Lee. Title empty, given Ann and surname Lee
					// give Ann Lee.
					ls_requester_name = PBSystemFunctions.Trim(ls_req_title + new PBString(" ") + ls_req_given + new PBString(" ") + ls_req_surname);
				}

				// The structure carries the request details into f_rs_get_formatted_doc_title.
				// s_other2_ind holds the requester name.
				lst_rs_set_ret.s_request_id.AssignFrom((PBDecimal)request_id);
				lst_rs_set_ret.s_address_id.AssignFrom((PBDecimal)l_location_id);
				lst_rs_set_ret.s_other2_ind = ls_requester_name;
				lst_rs_set_ret.s_service = l_service_code;
				lst_rs_set_ret.s_request = l_request_code;
				lst_rs_set_ret.s_function = l_function_code;

				// EDMSDocTitleIncludeFileExtension, default Y, chooses between the full file name
				// and the name without extension for the title.
				if ((bool)(ls_title_incl_ext == new PBString("Y")))
				{
					lst_rs_set_ret.s_other1_ind = file_name;
				}
				else
				{
					lst_rs_set_ret.s_other1_ind = ls_file_name;
				}

				ls_doc_title = c__f_rs_get_formatted_doc_title.f_rs_get_formatted_doc_title(lst_rs_set_ret);

				// An empty formatted title falls back to the chosen file name, a fixed phrase and
				// the request id.
				if ((bool)(ls_doc_title == new PBString("")))
				{
					if ((bool)(ls_title_incl_ext == new PBString("Y")))
					{
						ls_doc_title = file_name + new PBString(" for Merit CRM Request: ") + PBSystemFunctions.String(request_id);
					}
					else
					{
						ls_doc_title = ls_file_name + new PBString(" for Merit CRM Request: ") + PBSystemFunctions.String(request_id);
					}
				}

				// Prefixes the request id unless its digits already appear anywhere in the name.
				// Example: request 1234 with report.pdf gives 1234_report.pdf, while x1234y.pdf is
				// left unchanged. The prefixed name is used both in the upload path and as the new
				// document name.
				if ((bool)(PBSystemFunctions.Pos(file_name, PBSystemFunctions.String(request_id)) == new PBInt(0)))
				{
					file_name = PBSystemFunctions.String(request_id) + new PBString("_") + file_name;
				}

				// l_count indexes la_name_id and la_officer_ind together while the cursor is read.
				l_count = new PBInt(0);

				// Use dynamic SQL to get a single instance name_ids.
				c_c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select distinct (name_id),sr_name_type.officer_ind " +
					"from sr_req_names,sr_name_type where request_id = ", " and sr_req_names.name_type = sr_name_type.name_type " },
					new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);

				if (c_c1 == null)
				{
					c_c1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select distinct (name_id),sr_name_type.officer_ind " +
						"from sr_req_names,sr_name_type where request_id = ", " and sr_req_names.name_type = sr_name_type.name_type " },
						new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
				}

				// The cursor runs on the same sqlca as the selects, so the SQLCode left by each
				// fetch drives the loop below.
				PBSQL.Open(PBSession.CurrentSession.rtthis, c_c1);

				// Fetches until SQLCode is nonzero and appends only rows returned with code 0.
				// Both arrays grow under the same l_count, so index n in each refers to the same
				// distinct name and officer flag pair.
				do
				{
					lva_into = new IPBValue[] { l_name_id, l_officer_ind };

					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_c1, new DBStatement(new DBOutputVarInfo[] {
						new DBOutputVarInfo(false),
						new DBOutputVarInfo(false)},
						DBFetchDirection.Next), new PBDataType[] { PBDataType.Long,
						PBDataType.String }, lva_into);

					l_name_id = (PBLong)lva_into[0];
					l_officer_ind = (PBString)lva_into[1];

					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
					{
						l_count++;
						((PBArray)la_name_id)[la_name_id.Extend((int)(PBLong)l_count)] = l_name_id;
						((PBArray)la_officer_ind)[la_officer_ind.Extend((int)(PBLong)l_count)] = l_officer_ind;
					}
				}
				while (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));

				// The cursor is closed before the per-name queries run.
				PBSQL.Close(PBSession.CurrentSession.rtthis, c_c1);

				// wb_atype from sr_parameters is the address type used to pick each name's
				// address. It is read only when the cursor returned at least one name.
				if ((bool)(PBSystemFunctions.UpperBound(la_name_id) > new PBInt(0)))
				{
					lva_into = new IPBValue[] { l_wb_atype };

					PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select wb_atype     from sr_parameters " },
						null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null,
						lva_into, new PBDataType[] { PBDataType.String },
						c__traveller.GetCurrentApplication().sqlca);

					l_wb_atype = (PBString)lva_into[0];

					// The details of a name and its address are stored at the same index l_ctr in
					// lpa_rs_chk_name and lpa_rs_chk_addr. The property loop after upload reads
					// them back as pairs by that index.
					for (l_ctr = new PBInt(1); (bool)(l_ctr <= (PBInt)PBSystemFunctions.UpperBound(la_name_id)); l_ctr++)
					{
						l_name_id = (PBLong)((PBArray)la_name_id)[(PBLong)l_ctr];

						lva_into = new IPBValue[] { l_surname, l_givennames, l_initials, l_title, l_phone, l_work_phone,
							l_mobile, l_fax, l_email, l_company, l_name_ctr };

						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname," +
							"given_names,initials,pref_title," +
							"telephone,work_phone,   mobile_no," + "fax_no,email_address," +
							"company_name,name_ctr " + "    from sr_new_name " +
							"   where name_id = ", " " }, new IPBValue[] { l_name_id }),
							new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
							new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
							new IPBValue[] { l_name_id }, lva_into,
							new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
							PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);

						l_surname = (PBString)lva_into[0];
						l_givennames = (PBString)lva_into[1];
						l_initials = (PBString)lva_into[2];
						l_title = (PBString)lva_into[3];
						l_phone = (PBString)lva_into[4];
						l_work_phone = (PBString)lva_into[5];
						l_mobile = (PBString)lva_into[6];
						l_fax = (PBString)lva_into[7];
						l_email = (PBString)lva_into[8];
						l_company = (PBString)lva_into[9];
						l_name_ctr = (PBLong)lva_into[10];

						// Only a name row that was found is copied. Its officer flag comes from
						// the parallel array filled by the cursor at the same index.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
						{
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_surname = l_surname;
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_given = l_givennames;
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_title = l_title;
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_phone = l_phone;
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_mobile = l_mobile;
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_fax = l_fax;
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_email = l_email;
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_company = l_company;
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_officer = (PBString)((PBArray)la_officer_ind)[(PBLong)l_ctr];
							((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[lpa_rs_chk_name.Extend((int)(PBLong)l_ctr)]).s_name_ctr = l_name_ctr;

							lva_into = new IPBValue[] { l_suffix, l_street, l_street_type, l_locality, ls_postcode };

							// Finds the name's address that is also attached to this request with
							// the wb_atype address type, by joining the name-address and
							// request-address links.
							PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select house_no_suffix,street_name," +
								"type_name,locality_name,postcode " +
								"    from sr_new_address " + "   left outer join sr_name_addrs na on sr_new_address.address_id = na.address_id " +
								"   left outer join sr_req_addrs ra on sr_new_address.address_id = ra.address_id " +
								"   where na.name_id = ", " and ra.request_id = ", " and ra.address_type = ", " " }, new IPBValue[] {
								l_name_id, request_id, l_wb_atype }),
								new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
								new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
								new IPBValue[] { l_name_id, request_id, l_wb_atype }, lva_into,
								new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String,
								PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);

							l_suffix = (PBString)lva_into[0];
							l_street = (PBString)lva_into[1];
							l_street_type = (PBString)lva_into[2];
							l_locality = (PBString)lva_into[3];
							ls_postcode = (PBString)lva_into[4];

							// Any nonzero SQLCode, whether no row or another error, blanks every
							// address field. The null checks then turn remaining nulls into empty
							// strings, so the later non-empty tests and concatenations behave
							// predictably.
							if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
							{
								l_suffix = new PBString("");
								l_street = new PBString("");
								l_street_type = new PBString("");
								l_locality = new PBString("");
								ls_postcode = new PBString("");
							}

							if ((bool)PBSystemFunctions.IsNull(l_suffix))
							{
								l_suffix = new PBString("");
							}

							if ((bool)PBSystemFunctions.IsNull(l_street))
							{
								l_street = new PBString("");
							}

							if ((bool)PBSystemFunctions.IsNull(l_street_type))
							{
								l_street_type = new PBString("");
							}

							if ((bool)PBSystemFunctions.IsNull(l_locality))
							{
								l_locality = new PBString("");
							}

							if ((bool)PBSystemFunctions.IsNull(ls_postcode))
							{
								ls_postcode = new PBString("");
							}

							((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[lpa_rs_chk_addr.Extend((int)(PBLong)l_ctr)]).s_suffix = l_suffix;
							((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[lpa_rs_chk_addr.Extend((int)(PBLong)l_ctr)]).s_street = l_street;
							((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[lpa_rs_chk_addr.Extend((int)(PBLong)l_ctr)]).s_street_type = l_street_type;
							((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[lpa_rs_chk_addr.Extend((int)(PBLong)l_ctr)]).s_locality = l_locality;
							((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[lpa_rs_chk_addr.Extend((int)(PBLong)l_ctr)]).s_pcode = ls_postcode;
						}
					}
				}

				// ll_cnt counts kept property numbers, while l_count counts fetched address ids,
				// so the two arrays can differ in length.
				l_count = new PBInt(0);
				ll_cnt = new PBInt(0);

				// Use dynamic SQL to get a single instance address ids.
				c_c2 = new DBCursor("__DBVARPrefix_c2", new string[] { "select distinct (address_id)" +
					"from sr_req_addrs where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);

				if (c_c2 == null)
				{
					c_c2 = new DBCursor("__DBVARPrefix_c2", new string[] { "select distinct (address_id)" +
						"from sr_req_addrs where request_id = ", " " }, new IPBValue[] { request_id }, c__traveller.GetCurrentApplication().sqlca);
				}

				// Uses the same fetch-until-nonzero pattern as the name cursor to collect the
				// distinct address ids of the request.
				PBSQL.Open(PBSession.CurrentSession.rtthis, c_c2);

				do
				{
					lva_into = new IPBValue[] { l_address_id };

					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_c2, new DBStatement(new DBOutputVarInfo[] {
					new DBOutputVarInfo(false)},
					DBFetchDirection.Next), new PBDataType[] { PBDataType.Long },
					lva_into);

					l_address_id = (PBLong)lva_into[0];

					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
					{
						l_count++;
						((PBArray)la_address_id)[la_address_id.Extend((int)(PBLong)l_count)] = l_address_id;
					}
				}
				while (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));

				PBSQL.Close(PBSession.CurrentSession.rtthis, c_c2);

				if ((bool)(PBSystemFunctions.UpperBound(la_address_id) > new PBInt(0)))
				{
					for (l_ctr = new PBInt(1); (bool)(l_ctr <= (PBInt)PBSystemFunctions.UpperBound(la_address_id)); l_ctr++)
					{
						l_address_id = (PBLong)((PBArray)la_address_id)[(PBLong)l_ctr];

						lva_into = new IPBValue[] { ls_property_no };

						PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select property_no " +
							"    from sr_new_address " + "   where address_id = ", " " }, new IPBValue[] {
							l_address_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
							new IPBValue[] { l_address_id }, lva_into, new PBDataType[] { PBDataType.String },
							c__traveller.GetCurrentApplication().sqlca);

						ls_property_no = (PBString)lva_into[0];

						// Only found, non-null, non-blank property numbers are kept. Example:
						// three addresses, one with a blank property number, yield two entries in
						// la_property_no.
						if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)))
						{
							if (!(bool)(PBSystemFunctions.IsNull(ls_property_no) | ls_property_no == new PBString("")))
							{
								ll_cnt++;
								((PBArray)la_property_no)[la_property_no.Extend((int)(PBLong)ll_cnt)] = ls_property_no;
							}
						}
					}
				}

				// Collects a message from each failing web call from here on. Whether it ends up
				// empty decides the final status.
				ls_errors = new PBString("");

				ls_url = ls_DorsaRixWSURL + new PBString("/GetFolder");

				// Asks GetFolder to resolve the configured folder link, sent with a ~F prefix and
				// with rules, property sets, security and owner switched off. Success on this and
				// every later call is judged only by finding success="true" or success="false"
				// anywhere in the response text.
				ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=~F") + ls_file_folder + new PBString("&WithRules=false&withPropertySets=false&withSecurity=false&withOwner=false");

				ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

				if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"true\"")) > new PBInt(0)))
				{
					// Skips the 6 characters of Path=" and ends at the next quote. Example: if
					// Path=" starts at 10, the value starts at 16, and a closing quote at 25 gives
					// Mid(16, 9). The upload path is that folder, a backslash and file_name.
					ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("Path=\"")) + new PBInt(6);

					ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

					ls_doc_fname = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos) + new PBString("\\") + file_name;
				}
				else
				{
					// Get error

					lst_ws_result.ws_status = new PBInt(-1);

					lst_ws_result.ws_message = new PBString("Error: Document Save Folder is invalid or missing, unable to save the document for Request id: ") + PBSystemFunctions.String(request_id);

					return lst_ws_result;
				}

				ls_url = ls_DorsaRixWSURL + new PBString("/DocumentExists");

				// DocumentExists checks the full target path. A success leads to locking the
				// existing document before overwriting it, while any other response sets lb_locked
				// false.
				ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=") + ls_doc_fname;

				ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

				if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"true\"")) > new PBInt(0)))
				{
					ls_url = ls_DorsaRixWSURL + new PBString("/Lock");

					ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=") + ls_doc_fname;

					ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

					// lb_locked becomes true only when the lock response lacks success="false".
					if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
					{
						// error=" is 7 characters long, so the value starts right after it. The
						// same Pos and Mid extraction recurs for every error response below.
						ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

						ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

						ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);
					}
					else
						lb_locked = new PBBoolean(true);
				}
				else
					lb_locked = new PBBoolean(false);

				// The version comment stamps the current date and time, built from Today and Now.
				new_version_comment = new PBString("New file version, added via Merit CRM on ") + PBSystemFunctions.String(PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now()));

				// Builds a SOAP 1.1 envelope holding the ticket, the target path, the document
				// content and the version comment.
				ls_pset_xml = new PBString("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
					"<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" " +
					"xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
					"xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");

				ls_pset_xml = ls_pset_xml + new PBString("<soap:Body><UploadDocument1 xmlns=\"http://tempuri.org/\"><AuthenticationTicket>") + ls_ixtoken + new PBString("</AuthenticationTicket>");

				// SecurityElement.Escape replaces the XML special characters in the path. The
				// base64 content is inserted as received.
				ls_pset_xml = ls_pset_xml + new PBString("<Path>") + new PBString(System.Security.SecurityElement.Escape(ls_doc_fname.ToString())) + new PBString("</Path><FileContent>") + base64_document +
					new PBString("</FileContent><VersionComment>") + new_version_comment +
					new PBString("</VersionComment></UploadDocument1></soap:Body></soap:Envelope>");

				ls_path = ls_DorsaRixWSURL;

				ls_post_string = ls_pset_xml;

				if ((bool)PBSystemFunctions.IsNull(ls_post_string))
				{
					ls_post_string = new PBString("");
				}

				ls_SOAPaction = new PBString("http://tempuri.org/UploadDocument1");

				// The upload is posted to the base service URL itself, with the UploadDocument1
				// SOAP action and a different mode argument than the GET calls use.
				ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), ls_path, new PBString(""), ls_pset_xml, new PBString("DORSARIX"), ls_SOAPaction);

				ls_SOAPaction = new PBString("");

				if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"true\"")) > new PBInt(0)))
				{
					// DocumentID=" is 12 characters long. The id between the quotes, prefixed with
					// ~D, addresses the document in every following call.
					ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("DocumentID=\"")) + new PBInt(12);

					ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

					ls_doc_id = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

					// Properties, type and publishing are handled only while lb_locked is false,
					// as it is set when no document existed at the path. An overwritten locked
					// document keeps its existing properties.
					if ((bool)(lb_locked == new PBBoolean(false)))
					{
						// Update the doc properties
						ls_url = ls_DorsaRixWSURL + new PBString("/UpdateDocumentProperties");

						// Renames the document to file_name and sets its description to the title.
						// The values are concatenated into the query string directly in this
						// method.
						ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=~D") + ls_doc_id
						+
						new PBString("&NewDocumentName=") + file_name
						+
						new PBString("&NewDescription=") + ls_doc_title
						+
						new PBString("&NewUpdateInstructions=Document added via MeritCRM");

						ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

						if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
						{
							ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

							ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

							ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

							// Each collected error ends with a CRLF, so the final message lists
							// one failure per line.
							ls_errors += new PBString("updateDocumentProperties failed ' ") + ls_error_msg + new PBString("\r\n");
						}

						// Adds one IX_CORRESPONDENT row for each name entry, paired with the
						// address entry at the same index.
						for (l_ctr = new PBInt(1); (bool)(l_ctr <= (PBInt)PBSystemFunctions.UpperBound(lpa_rs_chk_name)); l_ctr++)
						{
							// Change the name structure so we can update DorsaRix

							l_surname = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_surname;
							l_givennames = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_given;
							l_title = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_title;
							l_phone = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_phone;
							l_mobile = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_mobile;
							l_fax = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_fax;
							l_email = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_email;
							l_company = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_company;
							l_officer_ind = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_officer;
							l_name_ctr = ((c__st_rs_chk_name)((PBArray)lpa_rs_chk_name)[(PBLong)l_ctr]).s_name_ctr;
							l_suffix = ((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[(PBLong)l_ctr]).s_suffix;
							l_street = ((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[(PBLong)l_ctr]).s_street;
							l_street_type = ((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[(PBLong)l_ctr]).s_street_type;
							l_locality = ((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[(PBLong)l_ctr]).s_locality;
							ls_postcode = ((c__st_rs_chk_addr)((PBArray)lpa_rs_chk_addr)[(PBLong)l_ctr]).s_pcode;

							ls_pset_xml = new PBString("<Propertysets><propertyset NAME=\"IX_CORRESPONDENT\"><propertyrow ");

							// Attributes are emitted only for non-empty values. Company, surname,
							// given names and title pass through of_encode_criteria_value. Email,
							// phone numbers, the staff flag and the address parts are appended
							// unchanged.
							if ((bool)(l_company != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("ORGANISATION=\"") + this.of_encode_criteria_value(l_company) + new PBString("\" ");
							}

							if ((bool)(l_surname != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("SURNAME=\"") + this.of_encode_criteria_value(l_surname) + new PBString("\" ");
							}

							if ((bool)(l_givennames != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("GIVEN_NAME=\"") + this.of_encode_criteria_value(l_givennames) + new PBString("\" ");
							}

							if ((bool)(l_title != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("TITLE=\"") + this.of_encode_criteria_value(l_title) + new PBString("\" ");
							}

							if ((bool)(l_email != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("EMAIL=\"") + l_email + new PBString("\" ");
							}

							if ((bool)(l_phone != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("PHONE=\"") + l_phone + new PBString("\" ");
							}

							if ((bool)(l_mobile != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("MOBILE=\"") + l_mobile + new PBString("\" ");
							}

							if ((bool)(l_fax != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("FAX=\"") + l_fax + new PBString("\" ");
							}

							if ((bool)(l_officer_ind != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("STAFF_FLAG=\"") + l_officer_ind + new PBString("\" ");
							}

							// ADDRESS_LINE1 is added only when suffix, street and type are all
							// non-empty. Example: 12A, High and Street give 12A High Street.
							if ((bool)(l_suffix != new PBString("") & l_street != new PBString("") & l_street_type != new PBString("")))
							{
								ls_address_line = PBSystemFunctions.Trim(l_suffix + new PBString(" ") + l_street + new PBString(" ") + l_street_type);

								ls_pset_xml = ls_pset_xml + new PBString("ADDRESS_LINE1=\"") + ls_address_line + new PBString("\" ");
							}

							if ((bool)(l_locality != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("ADDRESS_CITY=\"") + l_locality + new PBString("\" ");
							}

							if ((bool)(ls_postcode != new PBString("")))
							{
								ls_pset_xml = ls_pset_xml + new PBString("ADDRESS_POSTCODE=\"") + ls_postcode + new PBString("\" ");
							}

							// A null or zero name counter sends a fixed EXTERNAL_ID value.
							// Otherwise the counter itself, such as 57, is sent.
							if ((bool)(PBSystemFunctions.IsNull(l_name_ctr) | l_name_ctr == new PBInt(0)))
							{
								ls_pset_xml += new PBString("EXTERNAL_ID=\"MERIT\" ");
							}
							else
							{
								ls_pset_xml = ls_pset_xml + new PBString("EXTERNAL_ID=\"") + PBSystemFunctions.String(l_name_ctr) + new PBString("\" ");
							}

							// Every correspondent row is typed Addressee, and the closing tags
							// complete the property-set XML passed as xmlpset.
							ls_pset_xml += new PBString("TYPE=\"Addressee\"  /></propertyset></Propertysets>");

							ls_url = ls_DorsaRixWSURL + new PBString("/AddPropertySetRow");

							ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=~D") + ls_doc_id + new PBString("&xmlpset=") + ls_pset_xml;

							ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

							if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
							{
								ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

								ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

								ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

								ls_errors += new PBString("AddPropertySetRow failed on name - ") + ls_error_msg + new PBString("\r\n");
							}
						}

						// Adds one IX_INTEGRATION row per kept property number. The loop is
						// skipped when none were collected.
						if ((bool)(PBSystemFunctions.UpperBound(la_property_no) > new PBInt(0)))
						{
							for (l_ctr = new PBInt(1); (bool)(l_ctr <= (PBInt)PBSystemFunctions.UpperBound(la_property_no)); l_ctr++)
							{
								ls_property_no = (PBString)((PBArray)la_property_no)[(PBLong)l_ctr];

								ls_pset_xml = new PBString("<Propertysets><propertyset NAME=\"IX_INTEGRATION\"><propertyrow PROPERTY_ID=\"") + ls_property_no + new PBString("\" /></propertyset></Propertysets>");

								ls_url = ls_DorsaRixWSURL + new PBString("/AddPropertySetRow");

								ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=~D") + ls_doc_id + new PBString("&xmlpset=") + ls_pset_xml;

								ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

								if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
								{
									ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

									ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

									ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

									ls_errors += new PBString("AddpropertySetRow failed on property - ") + ls_error_msg + new PBString("\r\n");
								}
							}
						}

						// Update the request ID

						ls_pset_xml = new PBString("<Propertysets><propertyset NAME=\"") + ls_DorsaRixPS + new PBString("\"><propertyrow ") + ls_DorsaRixPSFld + new PBString("=\"") + PBSystemFunctions.String(request_id) + new PBString("\" /></propertyset></Propertysets>");

						// Writes the request id into the property set and field read from the ini
						// file, whose defaults are XI_INTEGRATION and CRM_ID.
						ls_url = ls_DorsaRixWSURL + new PBString("/AddPropertySetRow");

						ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=~D") + ls_doc_id + new PBString("&xmlpset=") + ls_pset_xml;

						ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

						if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
						{
							ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

							ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

							ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

							ls_errors += new PBString("AddPropertySetRow failed on Request ID - ") + ls_error_msg + new PBString("\r\n");
						}

						// If default doc type set then use it

						if ((bool)(ls_DorsaRixDocumentType != new PBString("")))
						{
							// The type update and publishing of version 0 run only when a default
							// type id is configured. Publishing is attempted even if the type
							// update reported an error.
							ls_url = ls_DorsaRixWSURL + new PBString("/UpdateDocumentType");

							ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=~D") + ls_doc_id + new PBString("&DocumentTypeID=") + ls_DorsaRixDocumentType;

							ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

							if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
							{
								ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

								ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

								ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

								ls_errors += new PBString("UpdateDocumentType failed - ") + ls_error_msg + new PBString("\r\n");
							}

							ls_url = ls_DorsaRixWSURL + new PBString("/PublishDocument");

							ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&DocumentPath=~D") + ls_doc_id + new PBString("&VersionNumber=0");

							ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

							if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
							{
								ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

								ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

								ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

								ls_errors += new PBString("PublishDocument failed - ") + ls_error_msg + new PBString("\r\n");
							}
						}
					}

					// The success text is set as soon as the upload succeeds. If any later call
					// added to ls_errors, the error list replaces this text below.
					lst_ws_result.ws_message = new PBString("Success - ") + ls_doc_reg_success;
				}
				else
				{
					// A failed upload records the service's error text, or a fixed note when the
					// response contains neither success marker.
					if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
					{
						ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

						ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

						ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

						ls_errors += new PBString("UploadDocument failed -") + ls_error_msg + new PBString("\r\n");
					}
					else
					{
						ls_errors += new PBString("UploadDocument failed - unrecognised response\r\n");
					}
				}

				if ((bool)(lb_locked == new PBBoolean(true)))
				{
					// Unlock is called whenever this method locked the document, whether or not
					// the upload succeeded. It addresses the document by folder path rather than
					// by id and passes force=false.
					ls_url = ls_DorsaRixWSURL + new PBString("/UnLock");

					ls_params = new PBString("?AuthenticationTicket=") + ls_ixtoken + new PBString("&Path=") + ls_doc_fname + new PBString("&force=false");

					ls_response = c__f_rs_web_service.f_rs_web_service(new PBString("GET"), ls_url, ls_params, new PBString(""), new PBString("DOCUMENT"), new PBString(""));

					if ((bool)(PBSystemFunctions.Pos(ls_response, new PBString("success=\"false\"")) > new PBInt(0)))
					{
						ll_pos = PBSystemFunctions.Pos(ls_response, new PBString("error=\"")) + new PBInt(7);

						ll_pos2 = PBSystemFunctions.Pos(ls_response, new PBString("\""), ll_pos + new PBInt(1));

						ls_error_msg = PBSystemFunctions.Mid(ls_response, ll_pos, ll_pos2 - ll_pos);

						// Unlike the other collected errors, this message has no CRLF appended.
						ls_errors += new PBString("Unlock failed - ") + ls_error_msg;
					}
				}

				// Any accumulated error makes the result fail, with the whole list as its message.
				if ((bool)(ls_errors != new PBString("")))
				{
					lst_ws_result.ws_status = new PBInt(-1);

					lst_ws_result.ws_message = ls_errors;
				}
				else
				{
					// Get document properties to provide Link
					lst_document_details = PBSystemFunctions.PBClone(this.of_search(user_id, ls_doc_id, new PBString("DOCID")));

					// A search by document id supplies the link. If it returns at least one entry,
					// the first entry's URL replaces the success text; otherwise the success text
					// stays.
					if ((bool)(PBSystemFunctions.UpperBound(lst_document_details.doc_dets) > new PBInt(0)))
					{
						ls_document_url = ((c__document_details)((PBArray)lst_document_details.doc_dets)[(PBLong)new PBInt(1)]).document_url;

						lst_ws_result.ws_message = ls_document_url;
					}
				}
			}
			else
			{
				// Reached when the request has no folder link configured.
				lst_ws_result.ws_status = new PBInt(-1);

				lst_ws_result.ws_message = new PBString("There is no integration configured for this SRF, please contact Merit Administrator.");
			}
		}
		else
		{
			lst_ws_result.ws_status = new PBInt(-1);

			// Passes on the availability check's message.
			lst_ws_result.ws_message = lst_ws_available.ws_message;
		}

		// Early return happens only on the folder failure. Every other path ends here with the
		// result built above.
		return lst_ws_result;
	}
}
