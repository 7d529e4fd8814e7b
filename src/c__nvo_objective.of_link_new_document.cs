/*
 * Uploads a base64-encoded file to a document management web service and links it to a service
 * request, describing it with an XML property list built from database rows about that request.
 * The method first runs an availability check and reads site settings. It splits the file name
 * into a name and an extension, then loads the request's codes, customer names, addresses,
 * application numbers and, optionally, land numbers, appending each to one growing metadata
 * string. That string goes into a contentRequest posted to the server's /content URL. Base64 text
 * within the configured size travels inline in that request; larger text is announced without
 * content and then streamed in 70000-character chunks to /writestream, using the stream id the
 * reply names.
 */
using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_objective : PBNonVisualObject
{
	/// <summary>
	/// request_id keys every database lookup and also becomes the object key and the RequestNo
	/// property. base64_document is the file content, already base64-encoded. file_name supplies
	/// the title source and the fileextension attribute. Every exit returns the same c__ws_result.
	/// Each failure path sets ws_status -1 with a message, and the chunked-upload path sets 0 with
	/// the success message.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("of_link_new_document", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__ws_result of_link_new_document(PBString user_id, PBLong request_id, PBString base64_document, PBString file_name)
	{
		// PowerBuilder locals start at their type defaults and the unbounded arrays below start
		// empty. UpperBound of an empty array is 0, and each metadata block tests for that before
		// it writes a property.
		PBLong li_Max_Document_Size_in_bytes = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_rand = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBUnboundedLongArray lua_name_list = new PBUnboundedLongArray();
		PBLong li_address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBUnboundedLongArray lua_addr_list = new PBUnboundedLongArray();
		PBLong li_prop_key = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_land_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBUnboundedLongArray lua_prop_list = new PBUnboundedLongArray();
		PBLong li_file_length = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_find = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_idx_stream = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_temp = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_file_indx = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_buffer_increment = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_file_chunks = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBLong li_sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;
		PBInt li_idx_a = Sybase.PowerBuilder.PBInt.DefaultValue;
		PBInt li_file_num = Sybase.PowerBuilder.PBInt.DefaultValue;
		PBInt li_cnt = Sybase.PowerBuilder.PBInt.DefaultValue;
		PBInt li_idx_cnt = Sybase.PowerBuilder.PBInt.DefaultValue;
		PBInt li_addr_indx = Sybase.PowerBuilder.PBInt.DefaultValue;
		PBInt li_prop_indx = Sybase.PowerBuilder.PBInt.DefaultValue;
		PBString ls_docmgmt_include_name_address_in_search = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_docmgmt_include_application_no_in_search = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString lws_successmsg = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_date = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_request_id = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_docmgmt_include_land_no_in_search = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_temp_base64_document = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_filename = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_extn = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_docmgmt_doc_title_include_file_extension = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString lws_person_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString lws_person_firstnames = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString lws_person_title = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString lws_additional_info = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_doc_function = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_option = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_rwb_attach_save = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_user_def_dtype = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_edms_srf_link = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_formatted_doc_title = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_service_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_request_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_function_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_metadata_mapping = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_ref_no = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_formatted_name = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_docmgmt_app_no_udfname = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_request = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_function = Sybase.PowerBuilder.PBString.DefaultValue;
		PBUnboundedStringArray lua_array = new PBUnboundedStringArray();
		PBString ls_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
		PBUnboundedStringArray lua_address_array = new PBUnboundedStringArray();
		PBString ls_formatted_address = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_sys_property = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_object_type = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString lws_ws_results = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_WebServer = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_url = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_random = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString lws_base64document = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_idxstr = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_url_writestream = Sybase.PowerBuilder.PBString.DefaultValue;
		PBString ls_lastChunked = Sybase.PowerBuilder.PBString.DefaultValue;
		PBDate ld_creation_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		PBTime lt_curr_time = Sybase.PowerBuilder.PBTime.DefaultValue;
		// lst_udfs carries the request id, location id, person name, service codes and chosen file
		// name into the document-title formatter further down.
		c__st_rs_set_ret lst_udfs = (c__st_rs_set_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_set_ret));
		c__db_connection_result lrslt_db_connection = (c__db_connection_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		c__ws_result lrslt_ws_result = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		// lrslt_return is the object every exit path fills and returns. lrslt_ws_result only holds
		// the outcome of the availability check.
		c__ws_result lrslt_return = (c__ws_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		// Each cursor is built just before its query runs and is closed once its fetch loop ends.
		DBCursor sqlca_n_curs = null;
		DBCursor sqlca_f_curs = null;
		DBCursor sqlca_a_curs = null;
		DBCursor sqlca_p_curs = null;
		ls_request_id = Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		li_idx_a = 0;
		// Nothing below runs unless the availability check reports status 0; otherwise its message
		// is handed back from the final else branch.
		lrslt_ws_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_chk_available());
		if (lrslt_ws_result.ws_status == 0) //then
		{
		// Each of these three flags turns on one optional block of metadata later: land numbers,
		// formatted names and addresses, and application numbers. Each block compares against an
		// uppercase "Y", and PowerBuilder string comparison is case-sensitive, so "y" or any other
		// value leaves the block off.
		ls_docmgmt_include_land_no_in_search = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ObjectiveIncludeLandNo"), new PBString("N"));
		ls_docmgmt_include_name_address_in_search = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ObjectiveIncludeNameAddress"), new PBString("N"));
		ls_docmgmt_include_application_no_in_search = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ObjectiveIncludeAppNo"), new PBString("N"));

		Sybase.PowerBuilder.IPBValue[] __PBArgs__0 = new Sybase.PowerBuilder.IPBValue[] {ls_sys_property};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select sys_property     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, __PBArgs__0, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_sys_property = (PBString)__PBArgs__0[0];

		// The limit is compared with the character length of the base64 text, not the decoded file
		// size. With a limit of 10000, text of 10000 characters still goes inline and 10001
		// characters switch to chunked streaming.
		li_Max_Document_Size_in_bytes = Sybase.PowerBuilder.PBSystemFunctions.Long(c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("MaxDocSizeinBytes"), new PBString("10000")));
		// The text passed as the last argument spans two paragraphs separated by a blank line.
		// Whatever message results is used only on the chunked-upload success path.
		lws_successmsg = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("SuccessMsgt"), new PBString("Registration of Document Successful.") + new PBString("\r\n\r\n") + new PBString("Objective may still be indexing the document. It may take a few minutes to show."));
		ld_creation_date = Sybase.PowerBuilder.PBSystemFunctions.Today();
		lt_curr_time = Sybase.PowerBuilder.PBSystemFunctions.Now();
		// CreationDate is built from the date as yyyy-mm-dd, a literal T, and then the current
		// time in PowerBuilder's default string form.
		ls_date = Sybase.PowerBuilder.PBSystemFunctions.String(ld_creation_date, new PBString("yyyy-mm-dd")) + new PBString("T") + Sybase.PowerBuilder.PBSystemFunctions.String(lt_curr_time);
		// Reversing the name lets Pos find the last dot of the original. Trace "report.final.pdf":
		// reversed it is "fdp.lanif.troper" with the dot at 4. The extension is the reverse of
		// characters 1-3, "pdf", and the name is the reverse of everything from 5 on,
		// "report.final". ls_temp_base64_document is only scratch space here and is later reloaded
		// with the document text.
		ls_temp_base64_document = Sybase.PowerBuilder.PBSystemFunctions.Reverse(file_name);
		li_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_temp_base64_document, new PBString("."));
		// Without a dot, ls_filename and ls_extn keep their initial values. The fileextension
		// attribute and the extension-less title then take nothing from file_name.
		if (li_pos > 0) //then
		{
		ls_filename = Sybase.PowerBuilder.PBSystemFunctions.Reverse(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_temp_base64_document, li_pos + 1));
		ls_extn = Sybase.PowerBuilder.PBSystemFunctions.Reverse(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_temp_base64_document, 1, li_pos - 1));
		} //end if
		// Randomize(0) seeds PowerBuilder's generator from the system clock, so the later
		// Rand(32700) values used in the URLs differ between calls.
		Sybase.PowerBuilder.PBSystemFunctions.Randomize(0);
		li_rand = Sybase.PowerBuilder.PBSystemFunctions.Rand(10000);
		// This constant becomes the requestType attribute of the contentRequest element.
		ls_object_type = new PBString("CRMDOCUMENT");
		// This setting chooses whether titles start from the full file_name or from the part
		// before the last dot. It is tested twice: once for the formatter input and once for the
		// fallback title.
		ls_docmgmt_doc_title_include_file_extension = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("EDMSDocTitleIncludeFileExtension"), new PBString("Y"));

		Sybase.PowerBuilder.IPBValue[] __PBArgs__1 = new Sybase.PowerBuilder.IPBValue[] {ls_service_code, ls_request_code, ls_function_code, li_location_id, li_name_id};
		// Embedded SQL interleaves fragment strings with bound values, placing n values between
		// n+1 fragments, so "where request_id = " is followed by request_id. Result columns land
		// in the __PBArgs array in select order and are copied back into the locals straight
		// after. Every query below follows this pattern. This single-row read supplies the codes
		// behind the later lookups, location_id for the title formatter and name_id for the
		// person's name.
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select service_code," +
    "request_code," +
    "function_code," +
    "location_id," +
    "name_id " +
    "    from sr_requests" +
    "    where request_id = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{request_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{request_id}, __PBArgs__1, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
		ls_service_code = (PBString)__PBArgs__1[0];
		ls_request_code = (PBString)__PBArgs__1[1];
		ls_function_code = (PBString)__PBArgs__1[2];
		li_location_id = (PBLong)__PBArgs__1[3];
		li_name_id = (PBLong)__PBArgs__1[4];
		// The person lookup runs only for a positive name_id. Otherwise lws_additional_info keeps
		// its initial value when it reaches the title formatter.
		if (li_name_id > 0) //then
		{
		Sybase.PowerBuilder.IPBValue[] __PBArgs__2 = new Sybase.PowerBuilder.IPBValue[] {lws_person_surname, lws_person_firstnames, lws_person_title};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname," +
    "given_names," +
    "pref_title " +
    "    from sr_new_name" +
    "    where name_id = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{li_name_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{li_name_id}, __PBArgs__2, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		lws_person_surname = (PBString)__PBArgs__2[0];
		lws_person_firstnames = (PBString)__PBArgs__2[1];
		lws_person_title = (PBString)__PBArgs__2[2];
		// Nulls are turned into empty strings because a PowerBuilder expression containing null
		// yields null, which would wipe out the whole combined name.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(lws_person_surname)) //then
		{
		lws_person_surname = new PBString("");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(lws_person_firstnames)) //then
		{
		lws_person_firstnames = new PBString("");
		}
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(lws_person_title)) //then
		{
		lws_person_title = new PBString("");
		}
		// Trim strips only the ends, so a missing middle part leaves two spaces. Title "Dr", empty
		// first names and surname "Lee" give "Dr  Lee". An empty title with "Ann" and "Lee" gives
		// "Ann Lee".
		lws_additional_info = Sybase.PowerBuilder.PBSystemFunctions.Trim(lws_person_title + new PBString(" ") + lws_person_firstnames + new PBString(" ") + lws_person_surname);
		} //end if
		// A null or empty function code gives an empty ls_doc_function. A present code is kept
		// only when sr_request_fncts marks it with oride_ind "Y"; otherwise the save-settings
		// lookup matches on an empty function code.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == (new PBString(""))) //then
		{
		ls_doc_function = new PBString("");
		}
		else
		{
		Sybase.PowerBuilder.IPBValue[] __PBArgs__3 = new Sybase.PowerBuilder.IPBValue[] {ls_option};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select oride_ind     from sr_request_fncts    where service_code = ",
    "    and request_code = ",
    "    and function_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, __PBArgs__3, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_option = (PBString)__PBArgs__3[0];
		// Only an uppercase "Y" makes the function code part of the save-settings key.
		if (ls_option == new PBString("Y")) //then
		{
		ls_doc_function = ls_function_code;
		}
		else
		{
		ls_doc_function = new PBString("");
		} //end if
		} //end if

		// This lookup is keyed on ls_doc_function, not ls_function_code, so a function without the
		// override is looked up at request level with an empty function code.
		Sybase.PowerBuilder.IPBValue[] __PBArgs__4 = new Sybase.PowerBuilder.IPBValue[] {ls_rwb_attach_save, ls_user_def_dtype, ls_edms_srf_link};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select rwb_attach_save,user_def_dtype,edms_srf_link     from sr_request_doc_save    where service_code = ",
    "    and request_code = ",
    "    and function_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_doc_function}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_doc_function}, __PBArgs__4, new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_rwb_attach_save = (PBString)__PBArgs__4[0];
		ls_user_def_dtype = (PBString)__PBArgs__4[1];
		ls_edms_srf_link = (PBString)__PBArgs__4[2];
		// The request and location ids are widened into the structure's decimal fields.
		// s_other2_ind gets the combined person name, and s_other1_ind gets the file name chosen
		// just below.
		lst_udfs.s_request_id.AssignFrom((PBDecimal)request_id);
		lst_udfs.s_address_id.AssignFrom((PBDecimal)li_location_id);
		lst_udfs.s_other2_ind = lws_additional_info;
		lst_udfs.s_service = ls_service_code;
		lst_udfs.s_request = ls_request_code;
		lst_udfs.s_function = ls_function_code;
		// With "Y" the title source keeps the extension ("plan.pdf"); otherwise it is the part
		// before the last dot ("plan").
		if (ls_docmgmt_doc_title_include_file_extension == new PBString("Y")) //then
		{
		lst_udfs.s_other1_ind = file_name;
		}
		else
		{
		lst_udfs.s_other1_ind = ls_filename;
		} //end if
		ls_formatted_doc_title = c__f_rs_get_formatted_doc_title.f_rs_get_formatted_doc_title(lst_udfs);
		// When the formatter returns an empty string, a fallback title is built from the file name
		// (with or without extension, by the same setting), a fixed phrase and the request id. For
		// "plan.pdf" and request 1234, the title is "plan.pdf", the phrase, then "1234".
		if (ls_formatted_doc_title == new PBString("")) //then
		{
		if (ls_docmgmt_doc_title_include_file_extension == new PBString("Y")) //then
		{
		ls_formatted_doc_title = file_name + new PBString(" for Merit CRM Request: ") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		}
		else
		{
		ls_formatted_doc_title = ls_filename + new PBString(" for Merit CRM Request: ") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id);
		}
		} //end if
		// The title is placed inside an XML element, so markup characters become entities. & is
		// replaced first so the & inside the newly inserted entities is not replaced again: "A&B
		// <v2>" becomes "A&amp;B &lt;v2&gt;".
		if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_formatted_doc_title)) //then
		{
		ls_formatted_doc_title = c__f_global_replace.f_global_replace(ls_formatted_doc_title, new PBString("&"), new PBString("&amp;"));
		ls_formatted_doc_title = c__f_global_replace.f_global_replace(ls_formatted_doc_title, new PBString("<"), new PBString("&lt;"));
		ls_formatted_doc_title = c__f_global_replace.f_global_replace(ls_formatted_doc_title, new PBString(">"), new PBString("&gt;"));
		ls_formatted_doc_title = c__f_global_replace.f_global_replace(ls_formatted_doc_title, new PBString("'"), new PBString("&apos;"));
		ls_formatted_doc_title = c__f_global_replace.f_global_replace(ls_formatted_doc_title, new PBString("\""), new PBString("&quot;"));
		} //end if
		// The extension ends up inside a double-quoted attribute value, which is why the double
		// quote is escaped along with the other markup characters.
		if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_extn)) //then
		{
		ls_extn = c__f_global_replace.f_global_replace(ls_extn, new PBString("&"), new PBString("&amp;"));
		ls_extn = c__f_global_replace.f_global_replace(ls_extn, new PBString("<"), new PBString("&lt;"));
		ls_extn = c__f_global_replace.f_global_replace(ls_extn, new PBString(">"), new PBString("&gt;"));
		ls_extn = c__f_global_replace.f_global_replace(ls_extn, new PBString("'"), new PBString("&apos;"));
		ls_extn = c__f_global_replace.f_global_replace(ls_extn, new PBString("\""), new PBString("&quot;"));
		} //end if

		// The service name for the Service property is read by service code. A null name becomes
		// an empty string just below, and an empty name is later written as an empty value
		// element.
		Sybase.PowerBuilder.IPBValue[] __PBArgs__5 = new Sybase.PowerBuilder.IPBValue[] {ls_service_desc};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select service_name " +
    "    from sr_service_types" +
    "    where service_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code}, __PBArgs__5, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_service_desc = (PBString)__PBArgs__5[0];
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_service_desc)) //then
		{
		ls_service_desc = new PBString("");
		}
		// Entity replacement runs only for a non-empty description; an empty one needs none.
		if (ls_service_desc != new PBString("")) //then
		{
		ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, new PBString("<"), new PBString("&lt;"));
		ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, new PBString(">"), new PBString("&gt;"));
		ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, new PBString("&"), new PBString("&amp;"));
		ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, new PBString("'"), new PBString("&apos;"));
		ls_service_desc = c__f_global_replace.f_global_replace(ls_service_desc, new PBString("\""), new PBString("&quot;"));
		} //end if

		// The request name is keyed on both service and request code and is treated the same way
		// as the service name.
		Sybase.PowerBuilder.IPBValue[] __PBArgs__6 = new Sybase.PowerBuilder.IPBValue[] {ls_request_desc};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select request_name " +
    "    from sr_request_types" +
    "    where service_code = ",
    "    and request_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code}, __PBArgs__6, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_request_desc = (PBString)__PBArgs__6[0];
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_request_desc)) //then
		{
		ls_request_desc = new PBString("");
		}
		if (ls_request_desc != new PBString("")) //then
		{
		ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, new PBString("<"), new PBString("&lt;"));
		ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, new PBString(">"), new PBString("&gt;"));
		ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, new PBString("&"), new PBString("&amp;"));
		ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, new PBString("'"), new PBString("&apos;"));
		ls_request_desc = c__f_global_replace.f_global_replace(ls_request_desc, new PBString("\""), new PBString("&quot;"));
		} //end if
		// The function name is read only when a function code is present. With an empty or null
		// code, ls_function_desc keeps its initial value, and the Function property is still
		// written further down.
		if (ls_function_code != new PBString("")) //then
		{
		Sybase.PowerBuilder.IPBValue[] __PBArgs__7 = new Sybase.PowerBuilder.IPBValue[] {ls_function_desc};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select function_name " +
    "    from sr_request_fncts" +
    "    where service_code = ",
    "    and request_code = ",
    "    and function_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, __PBArgs__7, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_function_desc = (PBString)__PBArgs__7[0];
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_function_desc)) //then
		{
		ls_function_desc = new PBString("");
		}
		if (ls_function_desc != new PBString("")) //then
		{
		ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, new PBString("<"), new PBString("&lt;"));
		ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, new PBString(">"), new PBString("&gt;"));
		ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, new PBString("&"), new PBString("&amp;"));
		ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, new PBString("'"), new PBString("&apos;"));
		ls_function_desc = c__f_global_replace.f_global_replace(ls_function_desc, new PBString("\""), new PBString("&quot;"));
		} //end if
		} //end if
		// Service, Request and Function properties are written on every run, each with its text or
		// an empty <urn:value/> element. The space after the empty element is part of the string
		// that is sent.
		if (ls_service_desc != new PBString("")) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"Service\">") + new PBString("<urn:value>") + ls_service_desc + new PBString("</urn:value>") + new PBString("</urn:property>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"Service\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
		} //end if
		if (ls_request_desc != new PBString("")) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"Request\">") + new PBString("<urn:value>") + ls_request_desc + new PBString("</urn:value>") + new PBString("</urn:property>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"Request\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
		} //end if
		if (ls_function_desc != new PBString("")) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"Function\">") + new PBString("<urn:value>") + ls_function_desc + new PBString("</urn:value>") + new PBString("</urn:property>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"Function\">") + new PBString("<urn:value/> ") + new PBString("</urn:property>");
		} //end if

		// Each fetch loop in this method follows one pattern: fetch a row, keep it only when
		// SQLCode is 0, and stop on the first non-zero code. That code is 100 when rows run out or
		// negative on a database error, so an error just ends the list early. li_name_id is reused
		// here, so the value read from sr_requests is overwritten.
		li_cnt = 0;
		sqlca_n_curs = new DBCursor("__DBVARPrefix_c1", new string[]{"select distinct (name_id)" +
    "from sr_req_names where request_id = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_n_curs);
		do
		{
			Sybase.PowerBuilder.IPBValue[] __PBArgs__8 = new Sybase.PowerBuilder.IPBValue[] {li_name_id};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_n_curs, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, __PBArgs__8);
			li_name_id = (PBLong)__PBArgs__8[0];
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) //then
		{
		li_cnt++;
		// Extend grows the 1-based array to li_cnt before the write so that index li_cnt exists.
		// li_cnt counts kept rows and is also the new size.
		lua_name_list.Extend((int)li_cnt);
		lua_name_list[li_cnt] = li_name_id;
		} //end if
		} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_n_curs);
		// Multi-valued properties open the property element with the first value, append bare
		// value elements for the rest, and close once after the loop. Name ids 12 and 40 give a
		// CustomerNo property holding values "12" and "40". With no names, the property is left
		// out entirely.
		if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_name_list) > 0) //then
		{
		for (li_idx_cnt = 1; li_idx_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_name_list); li_idx_cnt++)
		{
		li_name_id = lua_name_list[li_idx_cnt];
		if (li_idx_cnt == 1) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"CustomerNo\">") + new PBString("<urn:value>") + Sybase.PowerBuilder.PBSystemFunctions.String(li_name_id) + new PBString("</urn:value>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:value>") + Sybase.PowerBuilder.PBSystemFunctions.String(li_name_id) + new PBString("</urn:value>");
		} //end if
		ls_ref_no = Sybase.PowerBuilder.PBSystemFunctions.String(li_name_id);
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_ref_no)) //then
		{
		ls_ref_no = new PBString("");
		}
		}
		// The closing tag is added after the loop so that one property element holds all the
		// values.
		ls_metadata_mapping = ls_metadata_mapping + new PBString("</urn:property>");
		// CustomerFull walks the same name ids in the same order, so its nth formatted name
		// belongs to the nth CustomerNo value.
		if (ls_docmgmt_include_name_address_in_search == new PBString("Y")) //then
		{
		for (li_idx_cnt = 1; li_idx_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_name_list); li_idx_cnt++)
		{
		li_name_id = lua_name_list[li_idx_cnt];
		// Each name is formatted by f_rs_get_formatted_name_address in "name" mode and passed
		// through the entity replacements before it is placed in a value element.
		ls_formatted_name = c__f_rs_get_formatted_name_address.f_rs_get_formatted_name_address(li_name_id, new PBString("name"));
		ls_formatted_name = c__f_global_replace.f_global_replace(ls_formatted_name, new PBString("<"), new PBString("&lt;"));
		ls_formatted_name = c__f_global_replace.f_global_replace(ls_formatted_name, new PBString(">"), new PBString("&gt;"));
		ls_formatted_name = c__f_global_replace.f_global_replace(ls_formatted_name, new PBString("&"), new PBString("&amp;"));
		ls_formatted_name = c__f_global_replace.f_global_replace(ls_formatted_name, new PBString("'"), new PBString("&apos;"));
		ls_formatted_name = c__f_global_replace.f_global_replace(ls_formatted_name, new PBString("\""), new PBString("&quot;"));
		if (li_idx_cnt == 1) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"CustomerFull\">") + new PBString("<urn:value>") + ls_formatted_name + new PBString("</urn:value>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:value>") + ls_formatted_name + new PBString("</urn:value>");
		} //end if
		ls_ref_no = ls_formatted_name;
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_ref_no)) //then
		{
		ls_ref_no = new PBString("");
		}
		}
		ls_metadata_mapping = ls_metadata_mapping + new PBString("</urn:property>");
		} //end if
		} //end if
		// With this flag on, an empty UDF-name setting aborts the whole link with status -1 before
		// any web request is sent, instead of just leaving out the application number.
		if (ls_docmgmt_include_application_no_in_search == new PBString("Y")) //then
		{
		ls_docmgmt_app_no_udfname = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("ObjectiveAppNoUdfName"), new PBString(""));
		if (ls_docmgmt_app_no_udfname != new PBString("")) //then
		{
		li_cnt = 0;
		// A missing request or function code is replaced by "*ALL*", so the query matches service
		// UDF definitions stored under that value instead of comparing with an empty code.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_request_code) | ls_request_code == (new PBString(""))) //then
		{
		ls_request = new PBString("*ALL*");
		}
		else
		{
		ls_request = ls_request_code;
		} //end if
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_function_code) | ls_function_code == (new PBString(""))) //then
		{
		ls_function = new PBString("*ALL*");
		}
		else
		{
		ls_function = ls_function_code;
		} //end if
		// Each request UDF value is joined to its service definition on udf_no, udf_type and
		// order_no. The definition's name is matched case-insensitively against the configured
		// name, so "appno" and "APPNO" select the same field.
		sqlca_f_curs = new DBCursor("__DBVARPrefix_c4", new string[]{"select data_value from sr_req_udf,sr_serv_udf" +
    "    where sr_req_udf.udf_no = sr_serv_udf.udf_no" +
    "    and sr_req_udf.udf_type = sr_serv_udf.udf_type" +
    "    and sr_req_udf.order_no = sr_serv_udf.order_no" +
    "    and sr_req_udf.request_id = ",
    "    and upper (sr_serv_udf.udf_name)= upper (",
    ")" +
    "   and sr_serv_udf.service_code = ",
    "    and sr_serv_udf.request_code = ",
    "    and sr_serv_udf.function_code = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{request_id, ls_docmgmt_app_no_udfname, ls_service_code, ls_request, ls_function}, c__traveller.GetCurrentApplication().sqlca);
		// Opening the cursor runs the query with its five bound values. The loop below mirrors the
		// name loop but collects data_value strings into lua_array.
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_f_curs);
		do
		{
			Sybase.PowerBuilder.IPBValue[] __PBArgs__9 = new Sybase.PowerBuilder.IPBValue[] {ls_ref_no};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_f_curs, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, __PBArgs__9);
			ls_ref_no = (PBString)__PBArgs__9[0];
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) //then
		{
		li_cnt++;
		lua_array.Extend((int)li_cnt);
		lua_array[li_cnt] = ls_ref_no;
		} //end if
		} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_f_curs);
		// ApplicationNo uses the same open-first, close-after layout. When no UDF rows exist, the
		// property is left out.
		if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_array) > 0) //then
		{
		for (li_cnt = 1; li_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_array); li_cnt++)
		{
		ls_ref_no = lua_array[li_cnt];
		if (li_cnt == 1) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"ApplicationNo\">") + new PBString("<urn:value>") + ls_ref_no + new PBString("</urn:value>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:value>") + ls_ref_no + new PBString("</urn:value>");
		} //end if
		}
		ls_metadata_mapping = ls_metadata_mapping + new PBString("</urn:property>");
		} //end if
		}
		else
		{
		lrslt_return.ws_status = -1;
		lrslt_return.ws_message = new PBString("Error - Site parameter ObjectiveAppNoUdfName is not set. Please contact your System Administrator");
		return lrslt_return;
		} //end if
		} //end if
		// The counters are reset for the address pass. li_prop_indx starts at 0 here because land
		// numbers from every property number are appended to one shared list later.
		li_cnt = 0;
		li_idx_cnt = 0;
		li_addr_indx = 0;
		li_prop_indx = 0;
		// Distinct address ids from sr_req_addrs become the AddressNo property and also seed the
		// property-number lookup.
		sqlca_a_curs = new DBCursor("__DBVARPrefix_c2", new string[]{"select distinct (address_id)" +
    "from sr_req_addrs where request_id = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_a_curs);
		do
		{
			Sybase.PowerBuilder.IPBValue[] __PBArgs__10 = new Sybase.PowerBuilder.IPBValue[] {li_address_id};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_a_curs, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, __PBArgs__10);
			li_address_id = (PBLong)__PBArgs__10[0];
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) //then
		{
		li_cnt++;
		lua_addr_list.Extend((int)li_cnt);
		lua_addr_list[li_cnt] = li_address_id;
		} //end if
		} while (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0);
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_a_curs);
		// Everything address-related, including the land-number lookup, runs only when the request
		// has at least one address id.
		if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_addr_list) > 0) //then
		{
		for (li_idx_cnt = 1; li_idx_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_addr_list); li_idx_cnt++)
		{
		li_address_id = lua_addr_list[li_idx_cnt];
		if (li_idx_cnt == 1) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"AddressNo\">") + new PBString("<urn:value>") + Sybase.PowerBuilder.PBSystemFunctions.String(li_address_id) + new PBString("</urn:value>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:value>") + Sybase.PowerBuilder.PBSystemFunctions.String(li_address_id) + new PBString("</urn:value>");
		} //end if
		ls_ref_no = Sybase.PowerBuilder.PBSystemFunctions.String(li_address_id);
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_ref_no)) //then
		{
		ls_ref_no = new PBString("");
		}

		// For each address, property_no is read from sr_new_address. Only a read with SQLCode 0
		// and a non-null, non-empty value is kept, so lua_address_array can be shorter than
		// lua_addr_list and its positions need not match.
		Sybase.PowerBuilder.IPBValue[] __PBArgs__11 = new Sybase.PowerBuilder.IPBValue[] {ls_property_no};
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select property_no " +
    "    from sr_new_address" +
    "    where address_id = ",
    " "}, new Sybase.PowerBuilder.IPBValue[]{li_address_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{li_address_id}, __PBArgs__11, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
		ls_property_no = (PBString)__PBArgs__11[0];
		if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0) //then
		{
		if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_property_no) | ls_property_no == (new PBString("")))) //then
		{
		li_addr_indx++;
		lua_address_array.Extend((int)li_addr_indx);
		lua_address_array[li_addr_indx] = ls_property_no;
		} //end if
		} //end if
		}
		ls_metadata_mapping = ls_metadata_mapping + new PBString("</urn:property>");
		// PropertyNo is written only when some property number was found. The AddressFull block
		// sits inside this check, so addresses without any property number produce AddressNo but
		// no AddressFull.
		if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_address_array) > 0) //then
		{
		for (li_idx_cnt = 1; li_idx_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_address_array); li_idx_cnt++)
		{
		ls_property_no = lua_address_array[li_idx_cnt];
		if (li_idx_cnt == 1) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"PropertyNo\">") + new PBString("<urn:value>") + ls_property_no + new PBString("</urn:value>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:value>") + ls_property_no + new PBString("</urn:value>");
		} //end if
		ls_ref_no = ls_property_no;
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_ref_no)) //then
		{
		ls_ref_no = new PBString("");
		}
		}
		ls_metadata_mapping = ls_metadata_mapping + new PBString("</urn:property>");
		// AddressFull walks lua_addr_list, not the property list, giving one formatted address per
		// AddressNo value in the same order.
		if (ls_docmgmt_include_name_address_in_search == new PBString("Y")) //then
		{
		for (li_idx_cnt = 1; li_idx_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_addr_list); li_idx_cnt++)
		{
		li_address_id = lua_addr_list[li_idx_cnt];
		// Addresses are formatted in "address" mode and escaped with & first, so the inserted
		// entities are not altered again.
		ls_formatted_address = c__f_rs_get_formatted_name_address.f_rs_get_formatted_name_address(li_address_id, new PBString("address"));
		ls_formatted_address = c__f_global_replace.f_global_replace(ls_formatted_address, new PBString("&"), new PBString("&amp;"));
		ls_formatted_address = c__f_global_replace.f_global_replace(ls_formatted_address, new PBString("<"), new PBString("&lt;"));
		ls_formatted_address = c__f_global_replace.f_global_replace(ls_formatted_address, new PBString(">"), new PBString("&gt;"));
		ls_formatted_address = c__f_global_replace.f_global_replace(ls_formatted_address, new PBString("'"), new PBString("&apos;"));
		ls_formatted_address = c__f_global_replace.f_global_replace(ls_formatted_address, new PBString("\""), new PBString("&quot;"));
		if (li_idx_cnt == 1) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"AddressFull\">") + new PBString("<urn:value>") + ls_formatted_address + new PBString("</urn:value>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:value>") + ls_formatted_address + new PBString("</urn:value>");
		} //end if
		ls_ref_no = ls_formatted_address;
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_ref_no)) //then
		{
		ls_ref_no = new PBString("");
		}
		}
		ls_metadata_mapping = ls_metadata_mapping + new PBString("</urn:property>");
		} //end if
		} //end if
		// Land numbers come from a second database reached through of_connect_prop_sys. A non-zero
		// ws_status from that call skips the step without an error, and then no LandNo property is
		// written.
		if (ls_docmgmt_include_land_no_in_search == new PBString("Y")) //then
		{
		lrslt_db_connection = Sybase.PowerBuilder.PBSystemFunctions.PBClone(of_connect_prop_sys());
		li_sqlcode = lrslt_db_connection.ws_status;
		if (li_sqlcode == 0) //then
		{
		li_idx_cnt = 0;
		// Land numbers are looked up per property number, so without any property number the land
		// list stays empty.
		if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_address_array) > 0) //then
		{
		for (li_idx_cnt = 1; li_idx_cnt <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_address_array); li_idx_cnt++)
		{
		// The property number string is converted with Long to key the association query. The
		// cursor runs on proptransobj, so its SQLCode, not sqlca's, controls the fetch loop.
		li_prop_key = Sybase.PowerBuilder.PBSystemFunctions.Long(lua_address_array[li_idx_cnt]);
		// The query returns only associations of type 'PropLand' whose land row has status 'c'.
		// DISTINCT applies within one property, so a land number shared by two properties is
		// appended twice to lua_prop_list.
		sqlca_p_curs = new DBCursor("__DBVARPrefix_c3", new string[]{"select distinct a.key2 as land_no" +
    "    from nucAssociation a,nucLand l" +
    "    where a.key1 = ",
    "    and a.association_type = 'PropLand'" +
    "    and a.key2 = l.land_no" +
    "    and l.status = 'c' "}, new Sybase.PowerBuilder.IPBValue[]{li_prop_key}, proptransobj);
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_p_curs);
		do
		{
			Sybase.PowerBuilder.IPBValue[] __PBArgs__12 = new Sybase.PowerBuilder.IPBValue[] {li_land_no};
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_p_curs, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, __PBArgs__12);
			li_land_no = (PBLong)__PBArgs__12[0];
		if (proptransobj.SQLCode == 0) //then
		{
		li_prop_indx++;
		lua_prop_list.Extend((int)li_prop_indx);
		lua_prop_list[li_prop_indx] = li_land_no;
		} //end if
		} while (proptransobj.SQLCode == 0);
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca_p_curs);
		}
		} //end if
		} //end if
		} //end if
		// lua_prop_list is filled only inside the land branch. This check therefore also covers a
		// flag that is off, a failed connection and a request without property numbers.
		if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_prop_list) > 0) //then
		{
		// LandNo uses the same open-first, close-after layout as the other multi-valued
		// properties.
		for (li_prop_indx = 1; li_prop_indx <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(lua_prop_list); li_prop_indx++)
		{
		li_land_no = lua_prop_list[li_prop_indx];
		if (li_prop_indx == 1) //then
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:property name=\"LandNo\">") + new PBString("<urn:value>") + Sybase.PowerBuilder.PBSystemFunctions.String(li_land_no) + new PBString("</urn:value>");
		}
		else
		{
		ls_metadata_mapping = ls_metadata_mapping + new PBString("<urn:value>") + Sybase.PowerBuilder.PBSystemFunctions.String(li_land_no) + new PBString("</urn:value>");
		} //end if
		ls_ref_no = Sybase.PowerBuilder.PBSystemFunctions.String(li_land_no);
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_ref_no)) //then
		{
		ls_ref_no = new PBString("");
		}
		}
		ls_metadata_mapping = ls_metadata_mapping + new PBString("</urn:property>");
		} //end if
		} //end if

		// Both upload URLs, /content and /writestream, are built from this one WebServer setting.
		ls_WebServer = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("WebServer"), new PBString("docserver.example"));
		ls_url = ls_WebServer + new PBString("/content");
		// A random number from 1 to 32700 is added as a dummyVal query parameter so consecutive
		// requests use different URLs. The guard skips the parameter only if the number string
		// comes back null or empty.
		ls_random = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Rand(32700));
		if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_random) | ls_random == (new PBString("")))) //then
		{
		ls_url = ls_url + new PBString("?dummyVal=") + ls_random;
		} //end if
		// A null document leaves li_file_length at its initial value, and that value is what the
		// size test then compares.
		if (!Sybase.PowerBuilder.PBSystemFunctions.IsNull(base64_document)) //then
		{
		li_file_length = Sybase.PowerBuilder.PBSystemFunctions.Len(base64_document);
		} //end if
		// On the inline path, the whole base64 text goes into the urn:content element of a single
		// request.
		if (li_file_length <= li_Max_Document_Size_in_bytes) //then
		{
		// Inside urn:properties the order is Name, CreationDate, the accumulated metadata, then
		// RequestNo. The escaped extension becomes the fileextension attribute of urn:content.
		lws_base64document = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:contentRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"") + ls_object_type + new PBString("\">") + new PBString("<urn:object key=\"") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id) + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"Name\">") + new PBString("<urn:value>") + ls_formatted_doc_title + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("<urn:property name=\"CreationDate\">") + new PBString("<urn:value>") + ls_date + new PBString("</urn:value>") + new PBString("</urn:property>") + ls_metadata_mapping + new PBString("<urn:property name=\"RequestNo\">") + new PBString("<urn:value>") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("<urn:content fileextension=\"") + ls_extn + new PBString("\">") + base64_document + new PBString("</urn:content>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:contentRequest>");
		// The XML is posted with "DOCUMENT" as the fifth argument, and the reply comes back as
		// text to scan for failure markers.
		lws_ws_results = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), ls_url, new PBString(""), lws_base64document, new PBString("DOCUMENT"), new PBString(""));
		// Failure is detected only by searching the reply for "tns:errorResult" or, if that is
		// absent, "<urn:failure". Pos returns 0 when the text is not found. Any other reply counts
		// as success, and the method then falls through to the final return.
		li_find = Sybase.PowerBuilder.PBSystemFunctions.Pos(lws_ws_results, new PBString("tns:errorResult"));
		if (li_find == 0) //then
		{
		li_find = Sybase.PowerBuilder.PBSystemFunctions.Pos(lws_ws_results, new PBString("<urn:failure"));
		} //end if
		if (li_find > 0) //then
		{
		lrslt_return.ws_status = -1;
		// The error message is a fixed prefix followed by the entire reply text.
		lrslt_return.ws_message = new PBString("Error - linking new document to Objective: ") + lws_ws_results;
		return lrslt_return;
		} //end if
		}
		else
		{
		// On the chunked path, the same contentRequest is sent with an empty, self-closing content
		// element. Its reply is then searched for an idStream value to write the chunks into.
		lws_base64document = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:contentRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:objects requestType=\"") + ls_object_type + new PBString("\">") + new PBString("<urn:object key=\"") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id) + new PBString("\">") + new PBString("<urn:properties>") + new PBString("<urn:property name=\"Name\">") + new PBString("<urn:value>") + ls_formatted_doc_title + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("<urn:property name=\"CreationDate\">") + new PBString("<urn:value>") + ls_date + new PBString("</urn:value>") + new PBString("</urn:property>") + ls_metadata_mapping + new PBString("<urn:property name=\"RequestNo\">") + new PBString("<urn:value>") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id) + new PBString("</urn:value>") + new PBString("</urn:property>") + new PBString("</urn:properties>") + new PBString("<urn:content fileextension=\"") + ls_extn + new PBString("\"/>") + new PBString("</urn:object>") + new PBString("</urn:objects>") + new PBString("</urn:contentRequest>");
		lws_ws_results = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), ls_url, new PBString(""), lws_base64document, new PBString("DOCUMENT"), new PBString(""));
		li_find = Sybase.PowerBuilder.PBSystemFunctions.Pos(lws_ws_results, new PBString("tns:errorResult"));
		if (li_find == 0) //then
		{
		li_find = Sybase.PowerBuilder.PBSystemFunctions.Pos(lws_ws_results, new PBString("<urn:failure"));
		} //end if
		if (li_find > 0) //then
		{
		lrslt_return.ws_status = -1;
		lrslt_return.ws_message = new PBString("Error - linking new document to Objective: ") + lws_ws_results;
		return lrslt_return;
		} //end if
		// idStream is read by skipping the 8 letters of the name plus the two characters after it,
		// such as =", and then taking everything up to the next double quote. A reply containing
		// idStream="s1" yields "s1".
		li_idx_stream = Sybase.PowerBuilder.PBSystemFunctions.Pos(lws_ws_results, new PBString("idStream"));
		if (li_idx_stream > 0) //then
		{
		ls_idxstr = Sybase.PowerBuilder.PBSystemFunctions.Mid(lws_ws_results, li_idx_stream + Sybase.PowerBuilder.PBSystemFunctions.Len(new PBString("idStream")) + 2);
		li_temp = Sybase.PowerBuilder.PBSystemFunctions.Pos(ls_idxstr, new PBString("\""), 1);
		ls_idxstr = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_idxstr, 1, li_temp - 1);
		ls_url_writestream = ls_WebServer + new PBString("/writestream");
		// A fresh dummyVal is drawn once for the writestream URL and stays the same for every
		// chunk in the loop.
		ls_random = Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Rand(32700));
		if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(ls_random) | ls_random == (new PBString("")))) //then
		{
		ls_url_writestream = ls_url_writestream + new PBString("?dummyVal=") + ls_random;
		} //end if
		// From here, ls_temp_base64_document holds the text not yet sent, and base64_document is
		// reused to hold the current chunk.
		ls_lastChunked = new PBString("false");
		ls_temp_base64_document = base64_document;
		li_file_indx = 0;
		li_buffer_increment = 0;
		// Each pass sends the first 70000 characters of what is left and marks the chunk as last
		// when fewer than 70000 remained. For 150000 characters, three requests go out: 70000
		// (lastChunk false), 70000 (false) and 10000 (true). If exactly 70000 remain, that chunk
		// goes out marked false and one more pass sends an empty chunk marked true.
		do
		{
		base64_document = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_temp_base64_document, 1, 70000);
		li_buffer_increment = 70000;
		// li_file_chunks is measured before the remainder is cut, so it is the size of what is
		// left, including the chunk being sent now; the loop condition tests the same value.
		li_file_chunks = Sybase.PowerBuilder.PBSystemFunctions.Len(ls_temp_base64_document);
		if (li_file_chunks < 70000) //then
		{
		ls_lastChunked = new PBString("true");
		} //end if
		//Writestream Chunking
		lws_base64document = new PBString("<?xml version=\"1.0\" encoding=\"UTF-8\"?>") + new PBString("<urn:writestreamRequest xmlns:urn=\"urn:objective.com:applink\">") + new PBString("<urn:stream requestType=\"RequestNo\"") + new PBString(" key=\"") + Sybase.PowerBuilder.PBSystemFunctions.String(request_id) + new PBString("\"") + new PBString(" idStream=\"") + ls_idxstr + new PBString("\"") + new PBString(" lastChunk=\"") + ls_lastChunked + new PBString("\">") + base64_document + new PBString("</urn:stream>") + new PBString("</urn:writestreamRequest>");
		lws_ws_results = c__f_rs_web_service.f_rs_web_service(new PBString("POST"), ls_url_writestream, new PBString(""), lws_base64document, new PBString("DOCUMENT"), new PBString(""));
		li_find = Sybase.PowerBuilder.PBSystemFunctions.Pos(lws_ws_results, new PBString("tns:errorResult"));
		if (li_find == 0) //then
		{
		li_find = Sybase.PowerBuilder.PBSystemFunctions.Pos(lws_ws_results, new PBString("<urn:failure"));
		} //end if
		// A failure reply on any chunk stops the upload and returns at once; chunks already sent
		// are not withdrawn here.
		if (li_find > 0) //then
		{
		lrslt_return.ws_status = -1;
		lrslt_return.ws_message = new PBString("Error - linking new document to Objective: ") + lws_ws_results;
		return lrslt_return;
		} //end if
		li_file_indx = li_file_indx + 70000;
		// The chunk just sent is dropped by keeping everything from position 70001 on. On the last
		// pass this leaves an empty string.
		ls_temp_base64_document = Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_temp_base64_document, li_buffer_increment + 1);
		} while (!(li_file_chunks < 70000));
		Sybase.PowerBuilder.Web.PBSystemFunctions.FileClose(li_file_num);
		// Only this path sets status 0 and the success message.
		lrslt_return.ws_status = 0;
		lrslt_return.ws_message = new PBString("Success - ") + lws_successmsg;
		}
		else
		{
		// If the announcement reply has no idStream, the upload is reported as an error that
		// carries the whole reply text.
		lrslt_return.ws_status = -1;
		lrslt_return.ws_message = new PBString("Error - linking new document to Objective: ") + lws_ws_results;
		} //end if
		} //end if
		}
		else
		{
		// When the availability check fails, its own message is returned unchanged with status -1.
		lrslt_return.ws_status = -1;
		lrslt_return.ws_message = lrslt_ws_result.ws_message;
		} //end if

		return lrslt_return;
	}
}
