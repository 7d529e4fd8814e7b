/*
 * Serves a request's linked documents. of_get_linked_docs gathers the distinct doc ids linked to a
 * request from sr_document_link, then reads title and three info columns per id from
 * sr_document_info to build a document list with a URL and three tagged metadata entries per
 * document. of_unlink_document removes one link and its info rows, committing each delete
 * separately. Both methods first call of_chk_available and do their work only when its status is
 * 0. All SQL runs on the application's shared sqlca, whose SQLCode after each statement decides
 * loop exits and branches.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_dataworks",PBGroupType.UserObject,@"c:\devt\merit\belnenor\velsavik.pbl")]
public partial class c__nvo_dataworks : PBNonVisualObject
{
	/// <summary>
	/// Fills a c__document_list; ws_status is set only on the failure paths (-1 for no links, or
	/// the availability status), so a successful call leaves it as the new instance holds it.
	/// </summary>
	public virtual c__document_list of_get_linked_docs( PBString user_id, PBString request_id)
	{
		PBLong li_count = PBLong.DefaultValue;
		PBLong li_metacount = PBLong.DefaultValue;
		PBString ls_docid = PBString.DefaultValue;
		PBUnboundedStringArray lsa_docid = new PBUnboundedStringArray();
		PBString ls_desc = PBString.DefaultValue;
		PBString ls_date = PBString.DefaultValue;
		PBString ls_author = PBString.DefaultValue;
		PBString ls_class = PBString.DefaultValue;
		PBString ls_car_url_prefix = PBString.DefaultValue;
		PBString ls_url = PBString.DefaultValue;
		c__document_list lstr_docs = (c__document_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__document_list));
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		DBCursor cursor = null;
		DBCursor cursor1 = null;
		IPBValue[] lva_docid;
		IPBValue[] lva_meta;

		//  Set Service status for calling apps

		lstr_result = PBSystemFunctions.PBClone(of_chk_available());

		// A nonzero availability status skips all queries, and the checker's own status and
		// message are copied into the list below.
		if (lstr_result.ws_status == 0)
		{
			// check for DataWorks CAR info
			ls_car_url_prefix = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksCARURLPrefix"), new PBString(""));
	
			// get all doc_ids linked to the request
			cursor = new DBCursor("__DBVARPrefix_c1", new string[]{"select distinct doc_link_id from sr_document_link where request_id = "," "}, new IPBValue[]{request_id}, c__traveller.GetCurrentApplication().sqlca);
			// The cursor must be opened before fetching and closed after the loop, leaving the
			// connection free for the second cursor.
			PBSQL.Open(PBSession.CurrentSession.rtthis, cursor );
			for (;;)
			{
				// The bind array is rebuilt each pass around the current ls_docid, and the fetched
				// value is read back out of slot 0 on the next line.
				lva_docid = new IPBValue[] { ls_docid };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String}, lva_docid);
				ls_docid = (PBString)lva_docid[0];
				// PowerBuilder sets SQLCode to 0 for a fetched row, 100 when rows run out and -1
				// on error, so only 0 stores an id and any other value ends the loop.
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
				{
					li_count ++;
					// Extend grows the array to li_count, so ids land at 1-based positions: the
					// first at index 1, the second at 2.
					lsa_docid[lsa_docid.Extend((int) li_count)]=ls_docid;
				}
				if (!(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
					break;
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, cursor );
	
			// An upper bound of 0 means the link query returned no rows or failed, which both
			// report -1 "No Documents found".
			if( PBSystemFunctions.UpperBound((PBAny)lsa_docid) > 0 )
			{			
				// for each document, get attributes metadata
				for( li_count = 1 ; li_count <= PBSystemFunctions.UpperBound((PBAny)lsa_docid); li_count++ )
				{
					// Reset per document so its metadata entries start again at index 1.
					li_metacount = 0;
					ls_docid = (PBString)lsa_docid[li_count];
					ls_url = ls_car_url_prefix + ls_docid;
					
					// li_count is reused as the document index, so the third linked id fills
					// doc_dets[3]; a document with no info row still takes its slot only if a
					// later document extends past it.
					cursor1 = new DBCursor("__DBVARPrefix_c2", new string[]{"select doc_title,doc_info_1,doc_info_2,doc_info_3 from sr_document_info where doc_link_id = "," "}, new IPBValue[]{ls_docid}, c__traveller.GetCurrentApplication().sqlca);
					PBSQL.Open(PBSession.CurrentSession.rtthis, cursor1 );
					for (;;)
					{
						lva_meta = new IPBValue[] { ls_desc,ls_date,ls_author,ls_class };
						// Several info rows for one doc_link_id all write the same doc_dets slot:
						// description, URL and id are overwritten by the last row, while
						// li_metacount keeps climbing, so two rows yield metadata entries 1 to 6.
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, lva_meta);
						ls_desc = (PBString)lva_meta[0];
						ls_date = (PBString)lva_meta[1];
						ls_author = (PBString)lva_meta[2];
						ls_class = (PBString)lva_meta[3];
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
						{
							((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_desc = ls_desc;
							((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_url = ls_url;
							((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_id = ls_docid;
							
							// Each increment followed by Extend allocates the next metadata slot
							// before its tag and value are written.
							li_metacount ++;
							((c__doc_meta_data)((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata[((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata.Extend((int) li_metacount)]).meta_tag = "Document Date";
							((c__doc_meta_data)((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata[((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata.Extend((int) li_metacount)]).meta_data = ls_date;
							
							li_metacount ++;
							((c__doc_meta_data)((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata[((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata.Extend((int) li_metacount)]).meta_tag = "Document Author";
							((c__doc_meta_data)((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata[((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata.Extend((int) li_metacount)]).meta_data = ls_author;
							
							li_metacount ++;
							((c__doc_meta_data)((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata[((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata.Extend((int) li_metacount)]).meta_tag = "Document Class";
							((c__doc_meta_data)((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata[((c__document_details)lstr_docs.doc_dets[lstr_docs.doc_dets.Extend((int) li_count)]).document_metadata.Extend((int) li_metacount)]).meta_data = ls_class;
						}
						if (!(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0))
							break;
					}
					// Closed per document; the next pass builds a new cursor for the next id.
					PBSQL.Close(PBSession.CurrentSession.rtthis, cursor1 );
				}
			}
			else
			{
				lstr_docs.ws_status = -1;
				lstr_docs.ws_message = "No Documents found linked to the request";
			}
		}
		else
		{
			lstr_docs.ws_status = lstr_result.ws_status;
			lstr_docs.ws_message = lstr_result.ws_message;
		}

		return lstr_docs;
	}

	/// <summary>
	/// Always returns status 0 with an empty message; callers clone the result and treat 0 as
	/// available.
	/// </summary>
	public virtual c__ws_result of_chk_available()
	{
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		

		// check whether the web service is available for calling app consumption
		lstr_result.ws_status = 0;
		lstr_result.ws_message = "";		

		
		return lstr_result;
	}

	/// <summary>
	/// Returns status 0 once the link delete succeeds, or -1 with a message when the link delete
	/// fails or the service is unavailable.
	/// </summary>
	public virtual c__ws_result of_unlink_document( PBString user_id, PBString request_id, PBString doc_id)
	{
		PBString ls_dberr = PBString.DefaultValue;
		PBString ls_status = PBString.DefaultValue;
		PBString ls_resp_code = PBString.DefaultValue;
		PBString ls_sys_code = PBString.DefaultValue;
		c__ws_result ls_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		c__ws_result lstr_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
		IPBValue[] lva_sys_code;
		IPBValue[] lva_status;
		IPBValue[] lva_resp_code;
		
		//  Set Service status for calling apps

		ls_result = PBSystemFunctions.PBClone(of_chk_available());

		if (ls_result.ws_status == 0)
		{
			// get system type
			lva_sys_code = new IPBValue[]{ls_sys_code};
			// Group and name are matched upper-cased, so stored case does not matter.
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, lva_sys_code , new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca );
			ls_sys_code = (PBString)lva_sys_code[0];
			
			if( PBSystemFunctions.IsNull((PBAny)ls_sys_code) | ls_sys_code == "" )
			{
				//select request status
				lva_status = new IPBValue[]{ls_status};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select t_entity     from sr_site_setup    where system_code = "," "}, new IPBValue[]{ls_sys_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}) , new IPBValue[]{ls_sys_code}, lva_status , new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				ls_status = (PBString)lva_status[0];
			}
				
			// Falls back to "Request" whenever the lookup gave null or an empty string.
			if( PBSystemFunctions.IsNull((PBAny)ls_status) | ls_status == "" )
			{
				ls_status = "Request";
			}
			// get responsible code
			lva_resp_code = new IPBValue[]{ls_resp_code};
			// user_id is compared upper-cased on both sides, so "abc" matches a stored "ABC".
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select responsible_code     from sr_responsible    where upper (user_id)= upper (",")"}, new IPBValue[]{user_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}) , new IPBValue[]{user_id}, lva_resp_code , new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_resp_code = (PBString)lva_resp_code[0];
			
			// Turning off AutoCommit makes the deletes below take effect only through the explicit
			// Commit or Rollback calls.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;

			// firstly delete the document link
			PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"delete from sr_document_link where request_id = ","    and doc_link_id = "," "}, new IPBValue[]{request_id, doc_id}), new IPBValue[]{request_id, doc_id}, c__traveller.GetCurrentApplication().sqlca);
			
			// The link delete is committed before the info delete runs, so the link stays removed
			// even if the info delete fails and is rolled back.
			if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
			{
				// commit that delete
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			
				// now delete the document link info record
				PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"delete from sr_document_info where doc_link_id = "," "}, new IPBValue[]{doc_id}), new IPBValue[]{doc_id}, c__traveller.GetCurrentApplication().sqlca);
							
				if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{
					// This rollback undoes only the info delete; the caller still receives status
					// 0 and the unlinked message.
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				lstr_result.ws_status = 0;
				lstr_result.ws_message = "DOCUMENT UNLINKED FROM REQUEST";
			}
			else
			{
				
				// roll back the transaction
				ls_dberr = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				// The error text is saved first because the rollback itself updates SQLCA and
				// would replace SQLErrText.
				PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				lstr_result.ws_status = -1;
				lstr_result.ws_message = "Error unlinking document: " + ls_dberr;
				return lstr_result;
			}
		}
		else
		{
			// Unlike of_get_linked_docs, which copies the checker's status, this path always
			// reports -1 while keeping the checker's message.
			lstr_result.ws_status = -1;
			lstr_result.ws_message = ls_result.ws_message;
		}
		
		return lstr_result;
	}

}
