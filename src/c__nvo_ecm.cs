/*
 * Gives a PowerBuilder non-visual object that serves web-service requests against a
 * document-management (ECM/CMIS) setup: it lists the documents linked to a request, checks that
 * the service answers, and removes a document link. of_chk_available reads the service URL and
 * repository from INI settings into the instance fields istr_url and istr_repository, sends a GET
 * for the service document and checks the reply. Both other public methods call it first and do
 * their database work only when it reports status 0. All SQL runs on the application's shared
 * sqlca transaction, and each step is judged by sqlca.SQLCode. Results go back in structures
 * carrying ws_status (0 or -1) and ws_message.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Name:		nvo_ecm
/// Ancestor:		NonVisual
/// Target:		belnenor
/// Library:		belnenor/velsavik.pbl
/// </summary>
[PBGroupAttribute("nvo_ecm", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_ecm : PBNonVisualObject
{
	/// <summary>
	/// Returns the documents linked to request_id. It first gathers the distinct link ids into a
	/// local array, closes that cursor, and then opens a second cursor per id to read title and
	/// info columns. Entry i of doc_dets belongs to the i-th link id. If the service check fails,
	/// its status and message are passed back instead; if no links exist, status is -1.
	/// </summary>
	[PBFunctionAttribute("of_get_linked_docs", PBModifier.Public, PBFunctionType.External)]
	public virtual c__document_list of_get_linked_docs(PBString user_id, PBString request_id)
	{
		// Counts the link ids collected in the first phase, then is reused as the 1-based loop
		// index in the second phase.
		PBLong li_doc_cnt = PBLong.DefaultValue;
		PBLong li_cnt = PBLong.DefaultValue;
		PBString ls_doc_link_id = PBString.DefaultValue;
		// PowerBuilder unbounded arrays are 1-based and grow through Extend, so UpperBound equals
		// the number of ids stored.
		PBUnboundedStringArray la_doc_link_id = new PBUnboundedStringArray();
		PBString ls_doc_title = PBString.DefaultValue;
		PBString ls_doc_info_1 = PBString.DefaultValue;
		PBString ls_doc_info_2 = PBString.DefaultValue;
		PBString ls_doc_info_3 = PBString.DefaultValue;
		PBString ls_url = PBString.DefaultValue;
		PBString ls_url_prefix = PBString.DefaultValue;
		c__document_list lstr_document_details = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		IPBValue[] la_fetch_values;

		DBCursor ldc_dwCursor1 = null;

		DBCursor ldc_dwCursor2 = null;

		// Must run before any SQL: the reply decides whether the database is queried at all, and
		// the call also refreshes istr_url and istr_repository.
		lstr_result = PBSystemFunctions.PBClone(of_chk_available());

		//* Check availability         */
		if((bool)(lstr_result.ws_status==(PBLong)(0)))
		{ 
			// Base URL that each link id is appended to when building document_url; an empty
			// string is used when the INI key is missing.
			ls_url_prefix = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksCARURLPrefix"), new PBString(""));
			// request_id is bound as the single parameter between the two SQL fragments.
			ldc_dwCursor1 = new DBCursor("__DBVARPrefix_c1", new string[]{@"select distinct doc_link_id from sr_document_link where request_id = "," "}, new IPBValue[]{request_id},c__traveller.GetCurrentApplication().sqlca);

			if(ldc_dwCursor1==null)
			{
				ldc_dwCursor1 = new DBCursor("__DBVARPrefix_c1", new string[]{@"select distinct doc_link_id from sr_document_link where request_id = "," "}, new IPBValue[]{request_id},c__traveller.GetCurrentApplication().sqlca);

			}
			
			PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_dwCursor1);
			
			// The do-while fetches at least once. A row is kept only when SQLCode is 0, and the
			// loop stops at the first non-zero code, which is 100 when rows run out or negative on
			// an error.
			do
			{
				la_fetch_values = new IPBValue[]{ls_doc_link_id};
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_dwCursor1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, la_fetch_values);
				ls_doc_link_id = (PBString)la_fetch_values[0];
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==(PBLong)(0)))
				{ 
					li_doc_cnt=li_doc_cnt+1;
					// Extend grows the array to li_doc_cnt entries and returns that index, so the
					// third fetched id lands in slot 3.
					la_doc_link_id[la_doc_link_id.Extend((int)li_doc_cnt)] = ls_doc_link_id;
				}
			}
			while((!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode!=(PBLong)(0))));
			
			// Closed before the second phase, which opens its own cursor for every id.
			PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_dwCursor1);

			//* Build Document List         */
			if((bool)(PBSystemFunctions.UpperBound(la_doc_link_id)>(PBLong)(0)))
			{ 
				for(li_doc_cnt=(PBLong)(1);li_doc_cnt<=PBSystemFunctions.UpperBound(la_doc_link_id);li_doc_cnt++)
				{ 
					// Resets the metadata counter so that each document's metadata list starts
					// again at index 1.
					li_cnt=(PBLong)(0);
					ls_doc_link_id = (PBString)la_doc_link_id[li_doc_cnt];
					// The URL is plain concatenation: a prefix P and link id 42 give P42.
					ls_url = ls_url_prefix + ls_doc_link_id;
				// A new cursor is built for each link id, bound to that id.
				ldc_dwCursor2 = new DBCursor("__DBVARPrefix_c2", new string[]{@"select doc_title,doc_info_1,doc_info_2,doc_info_3 from sr_document_info where doc_link_id = "," "}, new IPBValue[]{ls_doc_link_id},c__traveller.GetCurrentApplication().sqlca);

					if(ldc_dwCursor2==null)
					{
						ldc_dwCursor2 = new DBCursor("__DBVARPrefix_c2", new string[]{@"select doc_title,doc_info_1,doc_info_2,doc_info_3 from sr_document_info where doc_link_id = "," "}, new IPBValue[]{ls_doc_link_id},c__traveller.GetCurrentApplication().sqlca);

					}
					
					PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_dwCursor2);
					
					do
					{
						la_fetch_values = new IPBValue[]{ls_doc_title,ls_doc_info_1,ls_doc_info_2,ls_doc_info_3};
						PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_dwCursor2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, la_fetch_values);
						ls_doc_title = (PBString)la_fetch_values[0];
						ls_doc_info_1 = (PBString)la_fetch_values[1];
						ls_doc_info_2 = (PBString)la_fetch_values[2];
						ls_doc_info_3 = (PBString)la_fetch_values[3];
						
						// Every row found for link i writes into doc_dets[i] and appends three
						// metadata entries. With one info row, entries 1 to 3 are filled; a second
						// row for the same link overwrites title, URL and id and appends entries 4
						// to 6.
						if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==(PBLong)(0)))
						{ 
							((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_desc = ls_doc_title;
							((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_url = ls_url;
							((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_id = ls_doc_link_id;
							// Columns map to tags in a fixed order: doc_info_1 becomes Document
							// Date, doc_info_2 Document Author, doc_info_3 Document Class.
							li_cnt = li_cnt+1;
							((c__doc_meta_data)((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata[((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata.Extend((int)li_cnt)]).meta_tag = new PBString("Document Date");
							((c__doc_meta_data)((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata[((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata.Extend((int)li_cnt)]).meta_data = ls_doc_info_1;
							li_cnt = li_cnt+1;
							((c__doc_meta_data)((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata[((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata.Extend((int)li_cnt)]).meta_tag = new PBString("Document Author");
							((c__doc_meta_data)((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata[((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata.Extend((int)li_cnt)]).meta_data = ls_doc_info_2;
							li_cnt = li_cnt+1;							
							((c__doc_meta_data)((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata[((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata.Extend((int)li_cnt)]).meta_tag = new PBString("Document Class");
							((c__doc_meta_data)((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata[((c__document_details)lstr_document_details.doc_dets[lstr_document_details.doc_dets.Extend((int)li_doc_cnt)]).document_metadata.Extend((int)li_cnt)]).meta_data = ls_doc_info_3;
						}
					}
					while((!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode!=(PBLong)(0))));
					
					// Closed inside the loop so that the next id can reopen the same named cursor.
					PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldc_dwCursor2);
				}
			}
			else
			{
				//* No Documents found        */
				lstr_document_details.ws_status =  - 1;
				// Reached only when the first cursor returned no rows; the second phase never
				// runs.
				lstr_document_details.ws_message = new PBString("No Documents found linked to the request");
			}
		}
		else
		{
			//* Not available       */
			lstr_document_details.ws_status = lstr_result.ws_status;
			// Passes the failure from of_chk_available straight through, so callers see the same
			// status and message.
			lstr_document_details.ws_message = lstr_result.ws_message;
		}

		return lstr_document_details;
	}

	/// <summary>
	/// Works out whether the ECM service can be reached. It stores the INI values in istr_url and
	/// istr_repository for the object's later use, calls the web service and searches the raw reply
	/// text for the repository id tag. It returns status 0 with the repository id as the message,
	/// or -1 with a reason, in which case istr_repository is cleared.
	/// </summary>
	[PBFunctionAttribute("of_chk_available", PBModifier.Public, PBFunctionType.External)]
	public virtual c__ws_result of_chk_available()
	{
		PBLong li_response_pos = PBLong.DefaultValue;
		PBString lstr_ret = PBString.DefaultValue;
		c__st_rs_web_service lst_web_service = (c__st_rs_web_service)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_web_service));
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

		// Starts from success; only the failure branches below change the status.
		lstr_result.ws_status = 0;
		lstr_result.ws_message = new PBString("");

		// Read fresh on every call, so changes to the INI take effect without recreating the
		// object.
		istr_repository = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISREPOSITORY"), new PBString(""));
		istr_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DOCMGMT"), new PBString("ECMCMISURL"), new PBString(""));

		//* Service not available         */
		if((bool)(istr_url == new PBString("")))
		{ 
			// Clearing the repository keeps istr_repository from holding a value when the URL is
			// missing.
			istr_repository = new PBString("");
			lstr_result.ws_status =  - 1;
			lstr_result.ws_message = new PBString("ECMCMISURL is not set");

			return lstr_result;
		}

		//* Determin request(XML)        */
		if((bool)(istr_repository == new PBString("")))
		{
			// With no repository configured, the plain service document is requested: URL U gives
			// Uservicedoc.
			lstr_ret = istr_url + new PBString("servicedoc");
		}
		else
		{
			// With repository R the request becomes Uservicedoc?repositoryId=R, so U has to end
			// with the path separator itself.
			lstr_ret = istr_url + new PBString("servicedoc?repositoryId=") + istr_repository;
		}

		//* Execute request        */
		lst_web_service.a_mode = new PBString("GET");
		// A GET in DOCUMENT mode carries no arguments or XML body.
		lst_web_service.a_url = lstr_ret;
		lst_web_service.a_arguments = new PBString("");
		lst_web_service.a_xml = new PBString("");
		lst_web_service.a_type = new PBString("DOCUMENT");
		lst_web_service.a_web_service = new PBString("");

		lstr_ret = c__f_rs_web_service_call.f_rs_web_service_call(lst_web_service);

		//* Validate response         */
		if((bool)(PBSystemFunctions.IsNull(lstr_ret) == new PBBoolean(true)))
		{ 
			// A null reply is turned into an empty string, so the Pos search below returns 0 and
			// the check fails cleanly.
			lstr_ret = new PBString("");
		}

		// Finds the tag followed directly by the repository id. When R is empty, this only checks
		// that a repositoryId tag exists at all.
		li_response_pos = PBSystemFunctions.Pos(lstr_ret, new PBString("<cmis:repositoryId>") + istr_repository);

		if((bool)(li_response_pos == (PBLong)(0)))
		{
			// Clearing the repository on failure leaves no stale id in the object after a failed
			// check.
			istr_repository = new PBString("");
			lstr_result.ws_status =  - 1;
			lstr_result.ws_message = new PBString("ECM Connect failed");
		}
		else
		{
			lstr_result.ws_status = 0;
			// On success the message carries the repository id rather than a text message.
			lstr_result.ws_message = istr_repository;
		}

		return lstr_result;
	}

	/// <summary>
	/// Removes the link between request_id and doc_id, and then the info rows for doc_id. It runs
	/// only after a successful service check. AutoCommit is switched off so that each delete is
	/// committed or rolled back explicitly on sqlca.
	/// </summary>
	[PBFunctionAttribute("of_unlink_document", PBModifier.Public, PBFunctionType.External)]
	public virtual c__ws_result of_unlink_document(PBString user_id, PBString request_id, PBString doc_id)
	{
		PBString ls_sqlca_syn_dt = PBString.DefaultValue;
		PBString ls_reference_table = PBString.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_system_type = PBString.DefaultValue;
		c__ws_result lstr_ret = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		IPBValue[] la_select_values;

		// Nothing is read or deleted unless the service check returns status 0; otherwise its
		// message is returned with status -1.
		lstr_result = PBSystemFunctions.PBClone(of_chk_available());

		//* Check availability         */
		if((bool)(lstr_result.ws_status==(PBLong)(0)))
		{ 
			la_select_values = new IPBValue[]{ls_system_type};
			// Reads the APPLICATION/SYSTEMTYPE setting from the database table; ini_group and
			// ini_name are compared in upper case.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, la_select_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_system_type = (PBString)la_select_values[0];
			
			// The site-setup lookup runs only when a non-empty system type was found.
			if((bool)!(PBSystemFunctions.IsNull(ls_system_type) | ls_system_type==new PBString("")))
			{ 
				la_select_values = new IPBValue[]{ls_reference_table};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select t_entity     from sr_site_setup    where system_code = "," "}, new IPBValue[]{ls_system_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_system_type}, la_select_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_reference_table = (PBString)la_select_values[0];
			}
			
			if((bool)(PBSystemFunctions.IsNull(ls_reference_table) | ls_reference_table==new PBString("")))
			{ 
				// Falls back to Request when no system type or entity was found.
				ls_reference_table = new PBString("Request");
			}
			
			la_select_values = new IPBValue[]{ls_responsible_code};
			// The user id is compared without regard to case, because both sides are upper-cased.
			PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{@"select responsible_code     from sr_responsible    where upper (user_id)= upper (",")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{user_id}, la_select_values, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_responsible_code = (PBString)la_select_values[0];
			
			//* Delete the DocLink Data                */
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			
			// Both request_id and doc_id must match, so links of the same document to other
			// requests are kept.
			PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[]{@"delete from sr_document_link where request_id = ","    and doc_link_id = "," "}, new IPBValue[]{request_id,doc_id}), new IPBValue[]{request_id,doc_id}, c__traveller.GetCurrentApplication().sqlca);
			
			if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==(PBLong)(0)))
			{ 
				// The link delete is committed before the info delete runs, so the rollback below
				// can undo only the info delete.
				PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

				PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new string[]{@"delete from sr_document_info where doc_link_id = "," "}, new IPBValue[]{doc_id}), new IPBValue[]{doc_id}, c__traveller.GetCurrentApplication().sqlca);
				
				if((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==(PBLong)(0)))
				{ 
					PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{ 
					// The link stays removed here, and the status set next is still 0.
					PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}

				lstr_ret.ws_status = 0;
				lstr_ret.ws_message = new PBString("DOCUMENT UNLINKED FROM REQUEST");
			}
			else
			{ 
				// The error text is read before the rollback, because the rollback is a new
				// statement on sqlca and replaces its error fields.
				ls_sqlca_syn_dt=c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				lstr_ret.ws_status =  - 1;
				lstr_ret.ws_message = new PBString("Error unlinking document: ") + ls_sqlca_syn_dt;

				// Returns at once with -1 and the database error appended to the message.
				return lstr_ret;
			}
		}
		else
		{ 
			//* Not available       */
			lstr_ret.ws_status =  - 1;
			// Reports the reason given by of_chk_available, for example ECMCMISURL is not set or
			// ECM Connect failed.
			lstr_ret.ws_message = lstr_result.ws_message;
		}

		// Reached after a successful unlink or a failed service check; the status and message were
		// set in those branches.
		return lstr_ret;
	}
}
