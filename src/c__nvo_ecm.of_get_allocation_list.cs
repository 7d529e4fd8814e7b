/*
 * Collects the documents in the configured ECM classes for one user by reading three DocMgmt
 * settings, connecting to the ECM database through of_connect_trans and running one union query
 * over unlinked, name-linked, property-linked and application-linked documents. The rows come back
 * ordered by document id, so the fetch loop groups consecutive rows of one document and merges
 * their link numbers. It then passes each finished document to of_add_dw_input together with
 * user_id. Every failure sets ws_status to -1 with a message and returns at once.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__nvo_ecm : Sybase.PowerBuilder.PBNonVisualObject
{ 

	/// <summary>
	/// user_id does not filter the query; it is only passed on to each of_add_dw_input call.
	/// </summary>
	[PBFunctionAttribute]
	public virtual c__web_input_list of_get_allocation_list( PBString user_id )
	{
		PBLong ll_sqlcode=PBLong.DefaultValue;
		// ll_prev_docid holds the id of the document whose rows are being gathered; 0 means no row
		// has been read yet, and both the first-row check and the flush after the loop rely on
		// that.
		PBLong ll_prev_docid=PBLong.DefaultValue;
		PBLong ll_classid=PBLong.DefaultValue;
		PBLong ll_docsetid=PBLong.DefaultValue;
		PBLong ll_version=PBLong.DefaultValue;
		PBLong ll_typeid=PBLong.DefaultValue;
		PBLong ll_currentflag=PBLong.DefaultValue;
		PBLong ll_docid=PBLong.DefaultValue;
		PBLong ll_i11l1id=PBLong.DefaultValue;
		PBLong ll_i21l1id=PBLong.DefaultValue;
		// ll_nsw_sapid, ll_f1_intpropertyno and ll_namenumber, together with ls_ecm_link, collect
		// one document's links across its rows and are reset when the document id changes.
		PBLong ll_nsw_sapid=PBLong.DefaultValue;
		PBLong ll_f1_intpropertyno=PBLong.DefaultValue;
		PBLong ll_f1_intapplicationno=PBLong.DefaultValue;
		PBLong ll_namenumber=PBLong.DefaultValue;
		PBString ls_classif_to_pull=PBString.DefaultValue;
		PBString ls_name=PBString.DefaultValue;
		PBString ls_dw_name=PBString.DefaultValue;
		PBString ls_ext=PBString.DefaultValue;
		PBString ls_precis=PBString.DefaultValue;
		PBString ls_abbrev=PBString.DefaultValue;
		PBString ls_typename=PBString.DefaultValue;
		PBString ls_authors=PBString.DefaultValue;
		PBString ls_notetext=PBString.DefaultValue;
		PBString ls_dt_text=PBString.DefaultValue;
		PBString ls_rel_status=PBString.DefaultValue;
		PBString ls_ecm_dbname=PBString.DefaultValue;
		PBString ls_link=PBString.DefaultValue;
		PBString ls_link_type=PBString.DefaultValue;
		PBString ls_sql=PBString.DefaultValue;
		PBString ls_ecm_link=PBString.DefaultValue;
		// The ls_sql_* and ldttm_sql_* copies keep the last row's values for the document in
		// progress, because by the time that document is written the fetch variables already hold
		// the next document's row.
		PBString ls_sql_precis=PBString.DefaultValue;
		PBString ls_sql_authors=PBString.DefaultValue;
		PBDateTime ldttm_docdate=PBDateTime.DefaultValue;
		PBDateTime ldttm_regdat=PBDateTime.DefaultValue;
		PBDateTime ldttm_sql_regdat=PBDateTime.DefaultValue;
		PBDateTime ldttm_sql_docdate=PBDateTime.DefaultValue;
		PBBoolean lb_link_to_name=PBBoolean.DefaultValue;
		PBBoolean lb_link_to_property=PBBoolean.DefaultValue;
		PBBoolean lb_link_to_app=PBBoolean.DefaultValue;
		PBDynamicStagingArea SQLSA=null;
		// ln_web_input is never reassigned, so the same object is returned on every path; errors
		// are reported through its ws_status and ws_message rather than by exceptions.
		c__web_input_list ln_web_input=(c__web_input_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_list));
		c__db_connection_result ln_rtn_connection=(c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
		DBCursor my_cursor=null;
		  // The class list is read as raw text and later pasted into four IN ( ... ) clauses, so
		  // its format is checked below before any SQL is built.
		  ls_classif_to_pull = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksImportClasses"), new PBString(""));
		ls_ecm_dbname = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("Database"), new PBString(""));
		// This setting falls back to "Talvovex" when it is absent from the configuration.
		ls_dw_name = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksAllocateQuery"), new PBString("Talvovex"));
		
		// Both settings read above default to an empty string, so an empty value means the key is
		// absent or blank; this check runs before any connection is attempted.
		if(ls_ecm_dbname==new PBString("")) {
			
			ln_web_input.ws_status = new PBInt(- 1);
			ln_web_input.ws_message = new PBString("Error - No ECM database has been configured. Unable to search ECM for flagged documents!");
			return ln_web_input;
		
		}
		
		if(ls_classif_to_pull==new PBString("")) {
			
			ln_web_input.ws_status = new PBInt(- 1);
			ln_web_input.ws_message = new PBString("Error - No Classification ID's have been configured. Unable to search ECM for flagged documents!!");
			return ln_web_input;
				
		}
		
		// Each character must be a digit, whitespace, comma or hyphen: for example "12, 15" passes
		// while "12;15" fails at the semicolon. Only the set of characters is checked, not their
		// order.
		foreach (char lc_char in (ls_classif_to_pull.Value ?? "")) {
			if (!char.IsDigit(lc_char) && !char.IsWhiteSpace(lc_char) && lc_char != ',' && lc_char != '-') {
				ln_web_input.ws_status = new PBInt(- 1);
				ln_web_input.ws_message = new PBString("Error - The configured Classification ID's are invalid. Unable to search ECM for flagged documents!");
				return ln_web_input;
			}
		}
		
		// Success is judged by whether itrans_dw is valid afterwards, not by the connection result
		// cloned into ln_rtn_connection.
		ln_rtn_connection = PBSystemFunctions.PBClone(of_connect_trans(ls_ecm_dbname));
		
		if(!(bool)(PBSystemFunctions.IsValid(itrans_dw))) {
			
			ln_web_input.ws_status = new PBInt(- 1);
			ln_web_input.ws_message = new PBString("Error - unable to Connect to ECM database!");
			return ln_web_input;
		
		
		}
		
		// SQLSA is the dynamic staging area that the cursor is bound to and that Prepare fills, so
		// it must exist before either is used.
		SQLSA = (PBDynamicStagingArea) CreateInstance(typeof(PBDynamicStagingArea));
		
		 // Four selects joined by UNION ALL return the same 21 columns. The first returns
		 // documents with a NULL link number and the link type 'NoLINK', plus facility columns.
		 // The others return documents linked to a nonzero name number, property number or
		 // application number. All four keep only rows with CURRENTFLAG nonzero, REVLONG1 null and
		 // a non-null Precis. The final ORDER BY xDocID keeps all rows of one document adjacent,
		 // which the grouping loop depends on.
		 ls_sql = new PBString("SELECT D.DOCSETID,  NULL ,  'NoLINK' ,  c.ClassId,  c.Name,  c.Abbrev,  t.TypeId,  t.Name,  " +
	    " t.ext, d.DocId xDocID, d.Precis, d.Version, d.CurrentFlag, d.regdat, d.Author, d.docdate, D.NOTETEXT, S.CURRENTVERSION , " +
	    "  A1.F1_TYPE FACILITY_TYPE,  A2.F1_SAPID SAPID,  A2.f2_description Facility_Dscr " +
	    " FROM dwschema.DOCSET s " +
	    "INNER JOIN dwschema.document d      ON s.docsetid =d.docsetid " +
	    "INNER JOIN dwschema.class C         ON S.CLASSID  =C.CLASSID " +
	    "LEFT OUTER JOIN dwschema.I29docs sa      ON d.docsetid = sa.docsetid " +
	    "LEFT OUTER JOIN dwschema.I29L1 S1        ON SA.I29L1ID =S1.I29L1ID " +
	    "LEFT OUTER JOIN dwschema.I29L2 S2        ON Sa.I29L2ID =S2.I29L2ID " +
	    "LEFT OUTER JOIN dwschema.i70docs a       ON a.docsetid = sa.docsetid " +
	    "LEFT OUTER JOIN dwschema.i70l1 a1        ON a.i70l1id  = a1.i70l1id " +
	    "LEFT OUTER JOIN dwschema.I70L2 A2        ON a.I70L2ID  = A2.I70L2ID " +
	    "LEFT OUTER JOIN dwschema.i70l2_detail ad ON a2.f1_sapid= ad.f1_sapid " +
	    "INNER JOIN dwschema.type T          ON C.TYPEID   =T.TYPEID " +
	    "LEFT OUTER JOIN dwschema.i8docs i8  ON d.docsetid =i8.docsetid AND i8l2id<>0 " +
	    "WHERE D.CURRENTFLAG  <>0 " +
	    "AND C.CLASSID    IN ( " + ls_classif_to_pull.Value + " ) " +
	    "and D.REVLONG1  is null and d.Precis is not null " +
	    "union all " +
	    "SELECT s.docsetid, L.NAMENUMBER, 'Name',  c.ClassId, c.Name, c.Abbrev, t.TypeId,  t.Name, " + //link type name ie. Application, property, name
	    "t.ext, d.DocId xDocID, d.Precis, d.Version, d.CurrentFlag,  d.regdat,  d.Author,  d.docdate, d.notetext,  S.CURRENTVERSION, " +
	    "\t'' FACILITY_TYPE,   '' SAPID,  '' Facility_Dscr " +
	    "FROM dwschema.i11l1 l " +
	    "INNER JOIN dwschema.i11docs i      ON l.i11l1id =i.i11l1id " +
	    "INNER JOIN dwschema.docset s       ON i.docsetid=s.docsetid " +
	    "INNER JOIN dwschema.document d     ON i.docsetid=d.docsetid " +
	    "INNER JOIN dwschema.class c        ON s.classid =c.classid " +
	    "INNER JOIN dwschema.type t         ON c.typeid  =t.typeid " +
	    "LEFT OUTER JOIN dwschema.i8docs i8 ON s.docsetid=i8.docsetid AND i8l2id<>0 " +
	    "WHERE currentflag    <>0 " +
	    "and C.CLASSID in (" + ls_classif_to_pull.Value + ") " +
	    "and L.NAMENUMBER<>0 " +
	    "and D.REVLONG1 is null and d.Precis is not null " +
	    "union all " +
	    "SELECT s.docsetid, L.F1_INTPROPERTYNO, 'Property', c.ClassId, c.Name, c.Abbrev, t.TypeId,  t.Name, " +
	    "t.ext, d.DocId xDocID, d.Precis, d.Version, d.CurrentFlag,  d.regdat,  d.Author,  d.docdate, d.notetext,  S.CURRENTVERSION, " +
	    "\t'' FACILITY_TYPE,   '' SAPID,  '' Facility_Dscr " +
	    "FROM dwschema.i21l1 l " +
	    "INNER JOIN dwschema.i21docs i      ON l.i21l1id =i.i21l1id " +
	    "INNER JOIN dwschema.docset s       ON i.docsetid=s.docsetid " +
	    "INNER JOIN dwschema.document d     ON i.docsetid=d.docsetid " +
	    "INNER JOIN dwschema.class c        ON s.classid =c.classid " +
	    "INNER JOIN dwschema.type t         ON c.typeid  =t.typeid " +
	    "LEFT OUTER JOIN dwschema.i8docs i8 ON s.docsetid=i8.docsetid AND i8l2id<>0 " +
	    "WHERE currentflag   <>0 " +
	    "and C.CLASSID in (" + ls_classif_to_pull.Value + ") " +
	    "and L.F1_INTPROPERTYNO<>0 " +
	    "and D.REVLONG1 is null and d.Precis is not null " +
	    "union all " +
	    "select S.DOCSETID,  L.F1_INTAPPLICATIONNO, 'Application', c.ClassId, c.Name, c.Abbrev, t.TypeId,  t.Name, " +
	    "t.ext, d.DocId xDocID, d.Precis, d.Version, d.CurrentFlag,  d.regdat,  d.Author,  d.docdate, d.notetext,  S.CURRENTVERSION, " +
	    "\t'' FACILITY_TYPE,   '' SAPID,  '' Facility_Dscr " +
	    "FROM dwschema.i21l5 l " +
	    "INNER JOIN dwschema.i21docs i      ON l.i21l5id =i.i21l5id " +
	    "INNER JOIN dwschema.docset s       ON i.docsetid=s.docsetid " +
	    "INNER JOIN dwschema.document d     ON i.docsetid=d.docsetid " +
	    "INNER JOIN dwschema.class c        ON s.classid =c.classid " +
	    "INNER JOIN dwschema.type t         ON c.typeid  =t.typeid " +
	    "LEFT OUTER JOIN dwschema.i8docs i8 ON s.docsetid=i8.docsetid AND i8l2id<>0 " +
	    "where CURRENTFLAG  <>0 " +
	    "and C.CLASSID in (" + ls_classif_to_pull.Value + ") " +
	    "and L.F1_INTAPPLICATIONNO<>0 " +
	    "and D.REVLONG1 is null and d.Precis is not null " +
	    "order by  xDocID ");
			
		my_cursor = new DBCursor("__DBVARPrefix_my_cursor", SQLSA);
		
		// Prepare compiles the text of ls_sql on itrans_dw; a failure shows only in
		// itrans_dw.SQLCode, which is checked next.
		PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, SQLSA, ls_sql.Value, itrans_dw);
		
		
		// From here on, every exit calls PBSQL.Stop on itrans_dw before returning.
		if(itrans_dw.SQLCode!=new PBInt(0)) {
			
			ln_web_input.ws_status = new PBInt(- 1);
			ln_web_input.ws_message = new PBString("Error preparing SQL statement & retrieving document information. SQL Error: ") + itrans_dw.SQLErrText;
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, itrans_dw);
			return ln_web_input;
		}
		
		if(my_cursor==null)
		{
			my_cursor = new DBCursor("__DBVARPrefix_my_cursor", SQLSA);
		}
		
		// The cursor opens with no input parameters, since the class list is already part of the
		// SQL text.
		PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new DBStatement("__DBVARPrefix_my_cursor"), null);
		if(itrans_dw.SQLCode!=new PBInt(0)) { 
			
			ln_web_input.ws_status = new PBInt(- 1);
			ln_web_input.ws_message = new PBString("Error openning cursor for SQL statment & retrieving document information. SQL Error: ") + itrans_dw.SQLErrText;
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, itrans_dw);
			return ln_web_input;
		}
					  
		// The loop repeats while the last fetch returned 0; code 100 ends it normally, and any
		// other code returns an error.
		ll_sqlcode = new PBInt(0);
		ll_prev_docid = new PBInt(0);
		do
		{
			// Fetch works through this array: it is seeded with the current variables, filled by
			// position from the 21 columns and then copied back. Column 0 (DOCSETID) lands in
			// ll_classid, column 1 (the link number) in ll_docsetid, column 2 (the link type text)
			// in ls_link, column 9 (DocId) in ll_docid and column 19 (SAPID) in ls_rel_status.
			IPBValue[] la_values = new IPBValue[21];
			la_values[0] = ll_classid;
			la_values[1] = ll_docsetid;
			la_values[2] = ls_link;
			la_values[3] = ll_version;
			la_values[4] = ls_name;
			la_values[5] = ls_abbrev;
			la_values[6] = ll_typeid;
			la_values[7] = ls_typename;
			la_values[8] = ls_ext;
			la_values[9] = ll_docid;
			la_values[10] = ls_precis;
			la_values[11] = ll_currentflag;
			la_values[12] = ll_i11l1id;
			la_values[13] = ldttm_regdat;
			la_values[14] = ls_authors;
			la_values[15] = ldttm_docdate;
			la_values[16] = ll_i21l1id;
			la_values[17] = ll_currentflag;
			la_values[18] = ls_notetext;
			la_values[19] = ls_rel_status;
			la_values[20] = ls_dt_text;
			// The DBOutputVarInfo list and the PBDataType list each have 21 entries, one per
			// selected column, and must stay in step with the SELECT list and la_values if a
			// column is added or moved.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, la_values);
			// From here, ll_docsetid carries the link number and ls_link carries the link type,
			// which is how the branches below use them.
			ll_classid = (Sybase.PowerBuilder.PBLong)la_values[0];
			ll_docsetid = (Sybase.PowerBuilder.PBLong)la_values[1];
			ls_link = (Sybase.PowerBuilder.PBString)la_values[2];
			ll_version = (Sybase.PowerBuilder.PBLong)la_values[3];
			ls_name = (Sybase.PowerBuilder.PBString)la_values[4];
			ls_abbrev = (Sybase.PowerBuilder.PBString)la_values[5];
			ll_typeid = (Sybase.PowerBuilder.PBLong)la_values[6];
			ls_typename = (Sybase.PowerBuilder.PBString)la_values[7];
			ls_ext = (Sybase.PowerBuilder.PBString)la_values[8];
			ll_docid = (Sybase.PowerBuilder.PBLong)la_values[9];
			ls_precis = (Sybase.PowerBuilder.PBString)la_values[10];
			ll_currentflag = (Sybase.PowerBuilder.PBLong)la_values[11];
			ll_i11l1id = (Sybase.PowerBuilder.PBLong)la_values[12];
			ldttm_regdat = (Sybase.PowerBuilder.PBDateTime)la_values[13];
			ls_authors = (Sybase.PowerBuilder.PBString)la_values[14];
			ldttm_docdate = (Sybase.PowerBuilder.PBDateTime)la_values[15];
			ll_i21l1id = (Sybase.PowerBuilder.PBLong)la_values[16];
			ll_currentflag = (Sybase.PowerBuilder.PBLong)la_values[17];
			ls_notetext = (Sybase.PowerBuilder.PBString)la_values[18];
			ls_rel_status = (Sybase.PowerBuilder.PBString)la_values[19];
			ls_dt_text = (Sybase.PowerBuilder.PBString)la_values[20];
		
			
			ll_sqlcode = itrans_dw.SQLCode;
			
			if (ll_sqlcode==new PBInt(0)) {
				
				// On the first row, its document id is adopted so that the row counts as the
				// current document instead of triggering a write for id 0.
				if(ll_prev_docid==new PBInt(0)) {
					ll_prev_docid = ll_docid;
				}
				
			
				// Example with rows (5, NoLINK, SAPID X), (5, Name, 12), (7, Property, 40): row
				// one sets ll_prev_docid to 5 and ls_ecm_link to X. Row two matches 5 and sets
				// ll_namenumber to 12. Row three differs, so document 5 is written with name 12
				// and link X, and document 7 starts with property 40. The flush after the loop
				// writes document 7.
				if (ll_docid == ll_prev_docid) {
					
					ls_link_type = ls_link;
					if (ls_link_type==new PBString("NoLINK")) {
						// For the unlinked row, a non-null SAPID value becomes ls_ecm_link; a SQL
						// null leaves it unchanged.
						if(!(bool)(PBSystemFunctions.IsNull(ls_rel_status))) {
							ls_ecm_link = ls_rel_status;
							lb_link_to_name = new PBBoolean(true);
						}
						
					}
					else if (ls_link_type==new PBString("Name")) {
						ll_namenumber = ll_docsetid;
						lb_link_to_name = new PBBoolean(true);
					}
					else if (ls_link_type==new PBString("Property")) {
						
						ll_f1_intpropertyno = ll_docsetid;
						lb_link_to_property = new PBBoolean(true);
					}
					else if (ls_link_type==new PBString("Application")) {
						// The application number goes into ll_nsw_sapid, and lb_link_to_app is not
						// set here.
						ll_nsw_sapid = ll_docsetid;
					}
					
					
					// Later rows of the same document overwrite these values, so the values
					// written for a document come from its last row.
					ls_sql_precis = ls_precis;
			
					ldttm_sql_regdat = ldttm_regdat;
					ldttm_sql_docdate = ldttm_docdate;
					ls_sql_authors = ls_authors;
					
					}
				else {
					// The previous document is recorded before its fields are cleared.
					of_add_dw_input(ll_prev_docid, ls_sql_precis, ldttm_sql_regdat, ll_f1_intpropertyno, ll_namenumber, ls_ecm_link, user_id);
					// Resetting before applying the current row keeps one document's links out of
					// the next; the branches below repeat the link handling of the same-document
					// case.
					lb_link_to_app = new PBBoolean(false);
					lb_link_to_name = new PBBoolean(false);
					lb_link_to_property = new PBBoolean(false);
					ll_f1_intpropertyno = new PBInt(0);
					ll_f1_intapplicationno = new PBInt(0);
					ll_namenumber = new PBInt(0);
					ll_nsw_sapid = new PBInt(0);
					ls_ecm_link = new PBString("");
					
					ls_link_type = ls_link;
					if (ls_link_type==new PBString("NoLINK")) {
						if(!(bool)(PBSystemFunctions.IsNull(ls_rel_status))) {
							ls_ecm_link = ls_rel_status;
							lb_link_to_name = new PBBoolean(true);
						}
						
					}
					else if (ls_link_type==new PBString("Name")) {
						ll_namenumber = ll_docsetid;
						lb_link_to_name = new PBBoolean(true);
					}
					else if (ls_link_type==new PBString("Property")) {
						
						ll_f1_intpropertyno = ll_docsetid;
						lb_link_to_property = new PBBoolean(true);
					}
					else if (ls_link_type==new PBString("Application")) {
						ll_nsw_sapid = ll_docsetid;
					}
					
								   
					// ll_prev_docid moves to the new document only after the previous document has
					// been written under its old id.
					ll_prev_docid = ll_docid;
					ls_sql_precis = ls_precis;
			
					ldttm_sql_regdat = ldttm_regdat;
					ldttm_sql_docdate = ldttm_docdate;
					ls_sql_authors = ls_authors;
				}
					
			}
			else {
				
				// SQLCode 100 means the cursor is exhausted and falls through to the loop test;
				// any other nonzero code returns the error at once.
				if(ll_sqlcode!=new PBInt(100)) {
					ln_web_input.ws_status = new PBInt(- 1);
					ln_web_input.ws_message = new PBString("Error retrieving document information from ECM. SQL Error: ") + itrans_dw.SQLErrText;
					PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, itrans_dw);
					return ln_web_input;
					
				}
			}
		}
		while(!(bool)(ll_sqlcode!=new PBInt(0)));
		// Inside the loop a document is written only when the next row's id differs, so the last
		// document is written here. If ll_prev_docid is still 0, no rows were fetched and nothing
		// is written.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor);
		if(ll_prev_docid!=new PBInt(0)) {
			of_add_dw_input(ll_prev_docid, ls_sql_precis, ldttm_sql_regdat, ll_f1_intpropertyno, ll_namenumber, ls_ecm_link, user_id);
		
		}
		
		
		
		// The normal path ends like the error paths, with PBSQL.Stop on itrans_dw, but returns
		// ln_web_input without setting ws_status or ws_message.
		PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, itrans_dw);
		return ln_web_input;
	}

}
