/*
 * Reads flagged Dataworks documents for the configured classification IDs and passes each one,
 * merged from several result rows, to of_add_dw_input with the caller's user id. Settings come
 * from the DocMgmt section of the INI file. A missing database, an empty class list, or a class
 * list containing anything but digits, commas and whitespace ends the call at once with status -1
 * and a message in the returned c__web_input_list. of_connect_trans prepares the instance
 * transaction itrans_dw, and the dynamic cursor runs on it; the query unions four kinds of row per
 * document and orders them by DocId. The fetch loop gathers consecutive rows that share a DocId,
 * records a document each time the DocId changes, and records the last one once more after the
 * loop.
 */
using System;
using System.Text.RegularExpressions;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__nvo_dataworks : PBNonVisualObject {
    /// <summary>
    /// Returns the list created at the start. This method sets its ws_status and ws_message only on
    /// the early error paths, so a run that reaches the fetch loop returns the list without
    /// touching those fields here.
    /// </summary>
    [PBFunction("of_get_allocation_list", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__web_input_list of_get_allocation_list(PBString user_id) {
        PBLong ll_sqlcode = PBLong.DefaultValue;
        // DocId of the document whose rows are being gathered. The value 0 means no row has been
        // fetched yet; both the first-row step in the loop and the final call after the loop rely
        // on this.
        PBLong ll_prev_docid = PBLong.DefaultValue;
        PBLong ll_docsetid = PBLong.DefaultValue;
        PBLong ll_linkno = PBLong.DefaultValue;
        PBLong ll_classid = PBLong.DefaultValue;
        PBLong ll_typeid = PBLong.DefaultValue;
        PBLong ll_docid = PBLong.DefaultValue;
        PBLong ll_currentflag = PBLong.DefaultValue;
        PBLong ll_version = PBLong.DefaultValue;
        PBLong ll_notetext = PBLong.DefaultValue;
        PBLong ll_nameno = PBLong.DefaultValue;
        PBLong ll_propertyno = PBLong.DefaultValue;
        PBLong ll_appno = PBLong.DefaultValue;
        PBString ls_database = PBString.DefaultValue;
        PBString ls_query = PBString.DefaultValue;
        PBString ls_classlist = PBString.DefaultValue;
        PBString ls_sqlstatement = PBString.DefaultValue;
        PBString ls_linktype = PBString.DefaultValue;
        PBString ls_classname = PBString.DefaultValue;
        PBString ls_classabbrev = PBString.DefaultValue;
        PBString ls_typename = PBString.DefaultValue;
        PBString ls_ext = PBString.DefaultValue;
        PBString ls_precis = PBString.DefaultValue;
        PBString ls_author = PBString.DefaultValue;
        PBString ls_facility_type = PBString.DefaultValue;
        PBString ls_sapid = PBString.DefaultValue;
        PBString ls_facility_dscr = PBString.DefaultValue;
        // These alloc fields carry what has been gathered for the current DocId. Precis, dates and
        // author come from its last row, while the SAPID is taken from a NoLINK row where it is
        // not null.
        PBString ls_alloc_sapid = PBString.DefaultValue;
        PBString ls_alloc_precis = PBString.DefaultValue;
        PBString ls_alloc_author = PBString.DefaultValue;
        PBDateTime ldt_regdate = PBDateTime.DefaultValue;
        PBDateTime ldt_docdate = PBDateTime.DefaultValue;
        PBDateTime ldt_alloc_regdate = PBDateTime.DefaultValue;
        PBDateTime ldt_alloc_docdate = PBDateTime.DefaultValue;
        // The three flags are set and reset alongside the link numbers, but only the numbers and
        // SAPID are passed on to of_add_dw_input.
        PBBoolean lb_allocated = PBBoolean.DefaultValue;
        PBBoolean lb_namelink = PBBoolean.DefaultValue;
        PBBoolean lb_propertylink = PBBoolean.DefaultValue;
        PBDynamicStagingArea sqlca = null;
        c__web_input_list ls_web_input_list = (c__web_input_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__web_input_list));
        c__db_connection_result ls_db_connection_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        DBCursor my_cursor = null;

        // The class list and database keys default to an empty string when absent, so a missing
        // key is caught by the checks below.
        ls_classlist = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksImportClasses"), new PBString(""));
        ls_database = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("Database"), new PBString(""));
        ls_query = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DataworksAllocateQuery"), new PBString("Talvovex"));
        if((bool)(ls_database==new PBString(""))) {
            ls_web_input_list.ws_status = (PBLong)new PBInt(-1);
            ls_web_input_list.ws_message = new PBString("Error - No Dataworks database has been configured. Unable to search Datawors for flagged documents!");
            return ls_web_input_list;
        }
        if((bool)(ls_classlist==new PBString(""))) {
            ls_web_input_list.ws_status = (PBLong)new PBInt(-1);
            ls_web_input_list.ws_message = new PBString("Error - No Classification ID\'s have been configured. Unable to search Dataworks for flagged documents!!");
            return ls_web_input_list;
        }
        // The class list is spliced as raw text into all four IN clauses, so this pattern limits
        // it to digits, commas and whitespace. For example, "12, 15" passes, while "12;x" returns
        // status -1.
        if(!Regex.IsMatch(ls_classlist.Value ?? "", @"^[0-9,\s]+$")) {
            ls_web_input_list.ws_status = (PBLong)new PBInt(-1);
            ls_web_input_list.ws_message = new PBString("Error - The configured Classification ID\'s are not valid. Unable to search Dataworks for flagged documents!!");
            return ls_web_input_list;
        }

        // Success is judged by whether itrans_dw is valid afterwards, not by the cloned connection
        // result.
        ls_db_connection_result = (c__db_connection_result)PBSystemFunctions.PBClone((PBPowerObject)this.of_connect_trans(ls_database));
        if(!(bool)PBSystemFunctions.IsValid(this.itrans_dw)) {
            ls_web_input_list.ws_status = (PBLong)new PBInt(-1);
            ls_web_input_list.ws_message = new PBString("Error - nable to Connect to Dataworks database!");
            return ls_web_input_list;
        }

        // sqlca is the dynamic staging area that Prepare fills with the statement and that the
        // cursor is bound to, so it must exist before the cursor is built.
        sqlca = (PBDynamicStagingArea)this.CreateInstance(typeof(PBDynamicStagingArea));
        // Each of the four UNION ALL branches returns the same 21 columns. Column two is a link
        // number (NULL in the first branch), and column three is the literal link type NoLINK,
        // Name, Property or Application that the fetch loop switches on. Only the first branch
        // fills the facility columns from its outer joins; the others return empty strings. Every
        // branch keeps only rows with a nonzero current flag, a listed class, a null REVLONG1 and
        // a non-null precis. ORDER BY xDocID keeps rows of one document adjacent, which the
        // grouping loop needs to record each document once.
        ls_sqlstatement = new PBString(
            "SELECT D.DOCSETID,  NULL ,  'NoLINK' ,  c.ClassId,  c.Name,  c.Abbrev,  t.TypeId,  t.Name,  "+
            " t.ext, d.DocId xDocID, d.Precis, d.Version, d.CurrentFlag, d.regdat, d.Author, d.docdate, D.NOTETEXT, S.CURRENTVERSION , "+
            "  A1.F1_TYPE FACILITY_TYPE,  A2.F1_SAPID SAPID,  A2.f2_description Facility_Dscr "+
            " FROM dwschema.DOCSET s "+
            "INNER JOIN dwschema.document d      ON s.docsetid =d.docsetid "+
            "INNER JOIN dwschema.class C         ON S.CLASSID  =C.CLASSID "+
            "LEFT OUTER JOIN dwschema.I29docs sa      ON d.docsetid = sa.docsetid "+
            "LEFT OUTER JOIN dwschema.I29L1 S1        ON SA.I29L1ID =S1.I29L1ID "+
            "LEFT OUTER JOIN dwschema.I29L2 S2        ON Sa.I29L2ID =S2.I29L2ID "+
            "LEFT OUTER JOIN dwschema.i70docs a       ON a.docsetid = d.docsetid "+
            "LEFT OUTER JOIN dwschema.i70l1 a1        ON a.i70l1id  = a1.i70l1id "+
            "LEFT OUTER JOIN dwschema.I70L2 A2        ON a.I70L2ID  = A2.I70L2ID "+
            "LEFT OUTER JOIN dwschema.i70l2_detail ad ON a2.f1_sapid= ad.f1_sapid "+
            "INNER JOIN dwschema.type T          ON C.TYPEID   =T.TYPEID "+
            "LEFT OUTER JOIN dwschema.i8docs i8  ON d.docsetid =i8.docsetid AND i8l2id<>0 "+
            "WHERE D.CURRENTFLAG  <>0 "+
            "AND C.CLASSID    IN ( " + ls_classlist.Value + " ) "+
            "and D.REVLONG1  is null and d.Precis is not null "+
            "union all "+
            "SELECT s.docsetid, L.NAMENUMBER, 'Name',  c.ClassId, c.Name, c.Abbrev, t.TypeId,  t.Name, "+
            "t.ext, d.DocId xDocID, d.Precis, d.Version, d.CurrentFlag,  d.regdat,  d.Author,  d.docdate, d.notetext,  S.CURRENTVERSION, "+
            "\t'' FACILITY_TYPE,   '' SAPID,  '' Facility_Dscr "+
            "FROM dwschema.i11l1 l "+
            "INNER JOIN dwschema.i11docs i      ON l.i11l1id =i.i11l1id "+
            "INNER JOIN dwschema.docset s       ON i.docsetid=s.docsetid "+
            "INNER JOIN dwschema.document d     ON i.docsetid=d.docsetid "+
            "INNER JOIN dwschema.class c        ON s.classid =c.classid "+
            "INNER JOIN dwschema.type t         ON c.typeid  =t.typeid "+
            "LEFT OUTER JOIN dwschema.i8docs i8 ON s.docsetid=i8.docsetid AND i8l2id<>0 "+
            "WHERE currentflag    <>0 "+
            "and C.CLASSID in (" + ls_classlist.Value + ") "+
            "and L.NAMENUMBER<>0 "+
            "and D.REVLONG1 is null and d.Precis is not null "+
            "union all "+
            "SELECT s.docsetid, L.F1_INTPROPERTYNO, 'Property', c.ClassId, c.Name, c.Abbrev, t.TypeId,  t.Name, "+
            "t.ext, d.DocId xDocID, d.Precis, d.Version, d.CurrentFlag,  d.regdat,  d.Author,  d.docdate, d.notetext,  S.CURRENTVERSION, "+
            "\t'' FACILITY_TYPE,   '' SAPID,  '' Facility_Dscr "+
            "FROM dwschema.i21l1 l "+
            "INNER JOIN dwschema.i21docs i      ON l.i21l1id =i.i21l1id "+
            "INNER JOIN dwschema.docset s       ON i.docsetid=s.docsetid "+
            "INNER JOIN dwschema.document d     ON i.docsetid=d.docsetid "+
            "INNER JOIN dwschema.class c        ON s.classid =c.classid "+
            "INNER JOIN dwschema.type t         ON c.typeid  =t.typeid "+
            "LEFT OUTER JOIN dwschema.i8docs i8 ON s.docsetid=i8.docsetid AND i8l2id<>0 "+
            "WHERE currentflag   <>0 "+
            "and C.CLASSID in (" + ls_classlist.Value + ") "+
            "and L.F1_INTPROPERTYNO<>0 "+
            "and D.REVLONG1 is null and d.Precis is not null "+
            "union all "+
            "select S.DOCSETID,  L.F1_INTAPPLICATIONNO, 'Application', c.ClassId, c.Name, c.Abbrev, t.TypeId,  t.Name, "+
            "t.ext, d.DocId xDocID, d.Precis, d.Version, d.CurrentFlag,  d.regdat,  d.Author,  d.docdate, d.notetext,  S.CURRENTVERSION, "+
            "\t'' FACILITY_TYPE,   '' SAPID,  '' Facility_Dscr "+
            "FROM dwschema.i21l5 l "+
            "INNER JOIN dwschema.i21docs i      ON l.i21l5id =i.i21l5id "+
            "INNER JOIN dwschema.docset s       ON i.docsetid=s.docsetid "+
            "INNER JOIN dwschema.document d     ON i.docsetid=d.docsetid "+
            "INNER JOIN dwschema.class c        ON s.classid =c.classid "+
            "INNER JOIN dwschema.type t         ON c.typeid  =t.typeid "+
            "LEFT OUTER JOIN dwschema.i8docs i8 ON s.docsetid=i8.docsetid AND i8l2id<>0 "+
            "where CURRENTFLAG  <>0 "+
            "and C.CLASSID in (" + ls_classlist.Value + ") "+
            "and L.F1_INTAPPLICATIONNO<>0 "+
            "and D.REVLONG1 is null and d.Precis is not null "+
            "order by  xDocID ");

        my_cursor = new DBCursor("__DBVARPrefix_my_cursor", sqlca);
        // A failed prepare only shows a message box. Execution goes on to open the cursor, whose
        // own SQLCode check decides whether to return status -1.
        PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca, ls_sqlstatement.Value, this.itrans_dw);

        if((bool)(this.itrans_dw.SQLCode!=(PBLong)new PBInt(0))) {
            Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("ECM Data Retrieve Error"), new PBString("Error preparing SQL statement & retrieving document information.\r\nSQL Error: ")+this.itrans_dw.SQLErrText+new PBString("\r\n\r\nSQL Statement:")+ls_sqlstatement, new PBIconValue(PBIcon.None));
        }

        if(my_cursor==null) {
            my_cursor = new DBCursor("__DBVARPrefix_my_cursor", sqlca);
        }

        // Opens the cursor with no input values. On failure, the SQL error text is returned with
        // status -1, and PBSQL.Stop is called on itrans_dw as on the normal exit.
        PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new DBStatement("__DBVARPrefix_my_cursor"), null);
        if((bool)(this.itrans_dw.SQLCode!=(PBLong)new PBInt(0))) {
            ls_web_input_list.ws_status = (PBLong)new PBInt(-1);
            ls_web_input_list.ws_message = new PBString("Error openning cursor for SQL statment & retrieving document information. SQL Error: ")+this.itrans_dw.SQLErrText;
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, this.itrans_dw);
            return ls_web_input_list;
        }

        // Both values start at 0. The loop repeats while a fetch leaves SQLCode at 0, so code 100
        // or any other nonzero code ends it after that pass.
        ll_sqlcode = (PBLong)new PBInt(0);
        ll_prev_docid = (PBLong)new PBInt(0);
        do {
            // The slots here must match the SELECT column order and the PBDataType array given to
            // Fetch. Adding a column means changing the query, this array, the type list and the
            // copies back to locals.
            IPBValue[] fetch_values = new IPBValue[21];
            fetch_values[0] = ll_docsetid;
            fetch_values[1] = ll_linkno;
            fetch_values[2] = ls_linktype;
            fetch_values[3] = ll_classid;
            fetch_values[4] = ls_classname;
            fetch_values[5] = ls_classabbrev;
            fetch_values[6] = ll_typeid;
            fetch_values[7] = ls_typename;
            fetch_values[8] = ls_ext;
            fetch_values[9] = ll_docid;
            fetch_values[10] = ls_precis;
            fetch_values[11] = ll_version;
            fetch_values[12] = ll_currentflag;
            fetch_values[13] = ldt_regdate;
            fetch_values[14] = ls_author;
            fetch_values[15] = ldt_docdate;
            fetch_values[16] = ll_notetext;
            fetch_values[17] = ll_version;
            fetch_values[18] = ls_facility_type;
            fetch_values[19] = ls_sapid;
            fetch_values[20] = ls_facility_dscr;
            PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String }, fetch_values);
            // The fetched values are read back from the array into the locals after each call.
            ll_docsetid = (PBLong)fetch_values[0];
            ll_linkno = (PBLong)fetch_values[1];
            ls_linktype = (PBString)fetch_values[2];
            ll_classid = (PBLong)fetch_values[3];
            ls_classname = (PBString)fetch_values[4];
            ls_classabbrev = (PBString)fetch_values[5];
            ll_typeid = (PBLong)fetch_values[6];
            ls_typename = (PBString)fetch_values[7];
            ls_ext = (PBString)fetch_values[8];
            ll_docid = (PBLong)fetch_values[9];
            ls_precis = (PBString)fetch_values[10];
            ll_version = (PBLong)fetch_values[11];
            ll_currentflag = (PBLong)fetch_values[12];
            ldt_regdate = (PBDateTime)fetch_values[13];
            ls_author = (PBString)fetch_values[14];
            ldt_docdate = (PBDateTime)fetch_values[15];
            ll_notetext = (PBLong)fetch_values[16];
            ll_version = (PBLong)fetch_values[17];
            ls_facility_type = (PBString)fetch_values[18];
            ls_sapid = (PBString)fetch_values[19];
            ls_facility_dscr = (PBString)fetch_values[20];

            ll_sqlcode = this.itrans_dw.SQLCode;
            if((bool)(ll_sqlcode==(PBLong)new PBInt(0))) {
                // On the first row, the previous DocId takes that row's DocId. The row then goes
                // to the same-document branch, and nothing is recorded before any row has been
                // seen.
                if((bool)(ll_prev_docid==(PBLong)new PBInt(0))) {
                    ll_prev_docid = ll_docid;
                }

                if((bool)(ll_docid==ll_prev_docid)) {
                    // Each row adds one piece according to its link type: a NoLINK row gives the
                    // SAPID when it is not null, and Name, Property and Application rows give
                    // their link numbers. A later NoLINK row with a null SAPID leaves an earlier
                    // SAPID in place.
                    switch(ls_linktype.Value) {
                        case "NoLINK":

                            if(!(bool)PBSystemFunctions.IsNull((PBAny)ls_sapid)) {
                                ls_alloc_sapid = ls_sapid;
                                lb_allocated = new PBBoolean(true);
                            }
                            break;
                        case "Name":

                            ll_nameno = ll_linkno;
                            lb_namelink = new PBBoolean(true);
                            break;
                        case "Property":

                            ll_propertyno = ll_linkno;
                            lb_propertylink = new PBBoolean(true);
                            break;
                        case "Application":

                            ll_appno = ll_linkno;
                            break;
                    }

                    // These are overwritten by every row of the same DocId, so the last row in
                    // fetch order supplies the values that are recorded.
                    ls_alloc_precis = ls_precis;
                    ldt_alloc_regdate = ldt_regdate;
                    ldt_alloc_docdate = ldt_docdate;
                    ls_alloc_author = ls_author;
                } else {
                    // The previous document is recorded before its fields are cleared.
                    this.of_add_dw_input(ll_prev_docid, ls_alloc_precis, ldt_alloc_regdate, ll_propertyno, ll_nameno, ls_alloc_sapid, user_id);
                    // Link state is reset before the new row is applied, so no number or SAPID
                    // carries over between documents. For example, rows (5, NoLINK, SAPID "A"),
                    // (5, Name, 12), (7, Property, 3): the row for 7 records document 5 with name
                    // number 12, property number 0 and SAPID "A", then starts document 7 with
                    // property number 3.
                    lb_propertylink = new PBBoolean(false);
                    lb_allocated = new PBBoolean(false);
                    lb_namelink = new PBBoolean(false);
                    ll_nameno = (PBLong)new PBInt(0);
                    ll_propertyno = (PBLong)new PBInt(0);
                    ll_appno = (PBLong)new PBInt(0);
                    ls_alloc_sapid = new PBString("");

                    // This is the same switch as in the same-document branch, applied here to the
                    // first row of the new DocId after the reset.
                    switch(ls_linktype.Value) {
                        case "NoLINK":

                            if(!(bool)PBSystemFunctions.IsNull((PBAny)ls_sapid)) {
                                ls_alloc_sapid = ls_sapid;
                                lb_allocated = new PBBoolean(true);
                            }
                            break;
                        case "Name":

                            ll_nameno = ll_linkno;
                            lb_namelink = new PBBoolean(true);
                            break;
                        case "Property":

                            ll_propertyno = ll_linkno;
                            lb_propertylink = new PBBoolean(true);
                            break;
                        case "Application":

                            ll_appno = ll_linkno;
                            break;
                    }

                    // The previous DocId advances only after the earlier document has been
                    // recorded, so that call sees the old DocId and its gathered values.
                    ll_prev_docid = ll_docid;
                    ls_alloc_precis = ls_precis;
                    ldt_alloc_regdate = ldt_regdate;
                    ldt_alloc_docdate = ldt_docdate;
                    ls_alloc_author = ls_author;
                }
            } else {
                // Code 100 means no more rows and ends the loop quietly. Any other nonzero code
                // shows a message box with the statement text and also ends the loop; the document
                // gathered so far is still recorded after the loop.
                if((bool)(ll_sqlcode!=(PBLong)new PBInt(100))) {
                    Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString("ECM Data Retrieve Error"), new PBString("Error on FETCH for document information.\r\nSQL Error: ")+this.itrans_dw.SQLErrText+new PBString("\r\n\r\nSQL Statement:")+ls_sqlstatement, new PBIconValue(PBIcon.None));
                }
            }
        } while(!(bool)(ll_sqlcode!=(PBLong)new PBInt(0)));

        // The cursor is closed before the last document is recorded and before PBSQL.Stop is
        // called on itrans_dw.
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor);

        // The last document in DocId order is recorded here, using the fields gathered from its
        // rows. If no row was fetched, the previous DocId is still 0 and nothing is recorded.
        if((bool)(ll_prev_docid!=(PBLong)new PBInt(0))) {
            // Uses the same argument order as the call inside the loop: DocId, precis,
            // registration date, property number, name number, SAPID, then the caller's user id.
            this.of_add_dw_input(ll_prev_docid, ls_alloc_precis, ldt_alloc_regdate, ll_propertyno, ll_nameno, ls_alloc_sapid, user_id);
        }

        // Called here on the normal exit, matching the call on the cursor-open failure path.
        PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, this.itrans_dw);
        return ls_web_input_list;
    }
}
