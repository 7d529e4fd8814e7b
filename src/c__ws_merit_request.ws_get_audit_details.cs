/*
 * Checks the caller's login and, when it passes, gathers the history of one request, action, name
 * or address record, or of a request together with all its actions, into one list sorted newest
 * first. The keys to report on are first collected into three parallel arrays holding the key id,
 * the key class letter and the entity name. Three passes over those keys then add rows to one
 * datastore: event rows from sr_event_det, change-log rows from pb_audit with generated creation
 * and task rows, and view rows from sr_request_look. The request header read from sr_requests
 * between the first and second passes feeds the creation and task rows, so that order must be
 * kept. Every cursor loop stops on the application transaction's SQLCode, and the datastore is
 * finally sorted by date and copied row by row into the returned audit_dets array.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Mail;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
	/// <summary>
	/// 	PowerBuilder class '<code>ws_merit_request</code>'
	/// </summary>
	public partial class c__ws_merit_request : PBNonVisualObject
	{
		/// <summary>
		/// The attribute registers this method under the PowerBuilder name ws_get_audit_details.
		/// a_id is the record key and a_type picks what to report: "A", "R" and "N" are matched
		/// exactly, while "ALL" and "ADDRESS" are matched after Upper, so "all" or "Address" also
		/// work but "a" does not. Any other a_type leaves the key arrays empty, so all three passes
		/// are skipped and a valid login returns a result with no audit rows.
		/// </summary>
		[PBFunction(Name="ws_get_audit_details")]
		public virtual c__audit_list ws_get_audit_details( PBString user_id,  PBString password,  PBLong a_id,  PBString a_type)
		{
//
// Return Argument
//
			c__audit_list ws_get_audit_details=((c__audit_list)CreateInstance(typeof(c__audit_list)));
//
// Local Variable Declarations
//
			PBLong ll_status=new PBLong();
			// Reused for three jobs in turn: the number of action ids fetched in the ALL branch,
			// then the row number returned by each InsertRow, and last the row index while copying
			// the sorted datastore into the result.
			PBLong ll_count=new PBLong();
			PBLong ll_key_id=new PBLong();
			// ll_keys, lsa_type and lsa_audit_type are parallel 1-based arrays. Entry i holds a
			// key id, its key class letter (A, R, N or P) and its entity name (ACTION, REQUEST,
			// NAME or ADDRESS), and all three passes read the same index from each array.
			PBUnboundedLongArray ll_keys=new PBUnboundedLongArray();
			PBLong ll_key_index=new PBLong();
			// Holds the position of "database" in the login message; its only use is to decide
			// whether the application transaction is stopped at the end.
			PBLong ll_end=new PBLong();
			PBLong ll_scrn_no=new PBLong();
			// Text form of the current key, because the change-log query binds record_key as a
			// string.
			PBString ls_key=new PBString();
			PBString ls_title=new PBString();
			PBString ls_type=new PBString();
			PBString ls_audit_type=new PBString();
			PBString ls_field=new PBString();
			PBString ls_resp_code=new PBString();
			PBString ls_desc=new PBString();
			PBString ls_surname=new PBString();
			PBString ls_given_names=new PBString();
			PBString ls_desc_by=new PBString();
			PBString ls_tmp=new PBString();
			PBString ls_user_id=new PBString();
			PBString ls_change_field=new PBString();
			PBString ls_sql=new PBString();
			PBString ls_old_data=new PBString();
			PBString ls_new_data=new PBString();
			PBString ls_op=new PBString();
			PBString ls_field_desc=new PBString();
			PBUnboundedStringArray lsa_type=new PBUnboundedStringArray();
			PBUnboundedStringArray lsa_audit_type=new PBUnboundedStringArray();
			// The request header columns (received_by, service, request code, function) are read
			// once by the sr_requests select and then stay set for every later key in the second
			// pass.
			PBString ls_received=new PBString();
			PBString ls_ass_to=new PBString();
			PBString ls_service=new PBString();
			PBString ls_request_code=new PBString();
			PBString ls_function=new PBString();
			// Action columns read from sr_assigned_to for each action key; ls_reason becomes the
			// fourth key of the task code lookup.
			PBString ls_reason=new PBString();
			PBString ls_fin_ind=new PBString();
			PBString ls_task=new PBString();
            PBBoolean lb_valid = new PBBoolean();
			// ldt_request is reused as the date of each event, change-log and view row, and as the
			// read-back date in the final copy loop.
			PBDateTime ldt_request=new PBDateTime();
			PBDateTime ldt_created=new PBDateTime();
			// ldt_assigned dates an open task's creation row, and ldt_action dates both rows of a
			// finalised task.
			PBDateTime ldt_assigned=new PBDateTime();
			PBDateTime ldt_action=new PBDateTime();
            
			// Replaced by the cloned result of f_check_login before any field of it is read.
			c__login_result lst_login_details = ((c__login_result)CreateInstance(typeof(c__login_result)));
			c__st_rs_code_ret lstr_code=((c__st_rs_code_ret)CreateInstance(typeof(c__st_rs_code_ret)));
			// Used as an in-memory table based on d_audit_details. This method only adds rows with
			// InsertRow and never calls Retrieve, and it needs the columns audit_date,
			// audit_field, audit_officer, audit_description, audit_type and audit_level to exist
			// in that DataObject.
			PBDataStore lds_audit=null;
			// Second connection built from copies of the application transaction's settings. The
			// officer-name lookups in the event and change-log passes run on it, while the cursors
			// and the other selects run on the application transaction.
			PBTransaction transaction_object = null;
//
// Local SQL Cursors Declarations
//
			DBCursor dcsr_audits = null;
			// One cursor per query: dcsr_audits lists the action ids of a request, dcsr_audit is
			// opened dynamically over sr_event_det, dcsr_security reads pb_audit and dcsr_requests
			// reads sr_request_look.
			DBCursor dcsr_audit = null;
			DBCursor dcsr_security = null;
			DBCursor dcsr_requests = null;
//
// Assignments and Code
//
			lst_login_details=PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
            // The result is cloned, then its validated flag, status and message are kept locally.
            // The message is needed again at the end for the "database" check.
            lb_valid = lst_login_details.validated;
			ll_status=lst_login_details.ws_status;
			ls_key=PBSystemFunctions.String((PBAny)a_id);
			ls_title=lst_login_details.ws_message;
			// On a failed login only ws_status and ws_message are copied into the result. No
			// connection is started and no query runs, and audit_dets stays empty.
			if (lb_valid == new PBBoolean(false)) {
				ws_get_audit_details.ws_status=ll_status;
				ws_get_audit_details.ws_message=ls_title;
			}
			else {
				// start the local transaction object //
                transaction_object = ((PBTransaction)CreateInstance(typeof(PBTransaction)));
                // The connection settings are copied one field at a time, so the second connection
                // uses the same DBMS, database, login and DBParm as the application transaction.
                transaction_object.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
                transaction_object.Database = c__traveller.GetCurrentApplication().sqlca.Database;
                transaction_object.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
                transaction_object.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
                transaction_object.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

                // rtthis is the runtime handle of the current session, and every PBSQL call below
                // passes it.
                IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
                // Connects the second transaction. It is paired with the PBSQL.Stop near the end
                // of this branch, which runs for every valid login.
                PBSQL.Start(rtthis, transaction_object, c__traveller.GetCurrentApplication().FreeDBLibraries);
				lds_audit = (PBDataStore)CreateInstance(typeof( PBDataStore));
				// DataObject must be set before SetTransObject and before any InsertRow, since the
				// column names written later come from this object.
				lds_audit.DataObject = new PBString(@"d_audit_details");
                lds_audit.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
				if (a_type == "A")
				{
					ls_audit_type = new PBString("ACTION");
				}
                else
                {
                    if (a_type == "R")
				    {
					    ls_audit_type = new PBString("REQUEST");
				    }
                    else
                    {

                        if (a_type == "N")
                        {
                            ls_audit_type = new PBString("NAME");
                        }
                        else
                        {
                            if (PBSystemFunctions.Upper(a_type) == "ADDRESS")
                            {
                                ls_audit_type = new PBString("ADDRESS");
                            }

                        }
                    }
                }

				// For ALL, a_id is a request id. Each of its action ids becomes a key of class A,
				// then the request itself is added as class R. For example, request 500 with
				// actions 11 and 12 gives keys [11, 12, 500], classes [A, A, R] and entities
				// [ACTION, ACTION, REQUEST].
				if (PBSystemFunctions.Upper(a_type) == @"ALL")
				{
					// prefix names the bind variables of this cursor. dbparms holds the SQL text
					// around the single input value a_id, which is placed after the first
					// fragment, and the trailing fragment is a space.
					string prefix="__DBVARPrefix_c4";
                    String[] dbparms = new string[2]; dbparms[0] = @"select action_id from sr_assigned_to where request_id = ";
                    dbparms[1] = " ";
                    IPBValue[] PBarrayofinputvarvals = new IPBValue[1];
                    PBarrayofinputvarvals[0] = a_id;
                    dcsr_audits = new DBCursor(prefix,dbparms,PBarrayofinputvarvals,c__traveller.GetCurrentApplication().sqlca);

					// Opening runs the query on the application transaction, and each fetch then
					// sets that transaction's SQLCode, which both the if and the loop condition
					// below read.
					PBSQL.Open(rtthis, dcsr_audits);
                    
                    // The body runs at least once. A row is kept only when SQLCode is 0, and the
                    // loop ends on the first non-zero code, which covers both the end of the rows
                    // and a failed fetch.
                    do
					{   
                        
                        DBOutputVarInfo[] outputvar = new DBOutputVarInfo[1];
                        outputvar[0] = new DBOutputVarInfo(false);
                        IPBValue[] PBouputvals = new IPBValue[1];
                        // Fetch writes its result into the output value array, so the key is read
                        // back from that array after the call.
                        PBouputvals[0] = ll_key_id;
						PBSQL.Fetch(rtthis, dcsr_audits,new DBStatement(outputvar,DBFetchDirection.Next),new PBDataType[]{ PBDataType.Long },PBouputvals);


                        ll_key_id = (PBLong)PBouputvals[0];
                        
						if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
						{
							// The count is raised first, so the first fetched action goes to index
							// 1. Extend grows each unbounded array so that this index exists, and
							// all three arrays get the same index.
							ll_count=ll_count+1;
							((PBArray)ll_keys)[ll_keys.Extend((int)(ll_count))]=ll_key_id;
							((PBArray)lsa_type)[lsa_type.Extend((int)(ll_count))]=new PBString("A");
							((PBArray)lsa_audit_type)[lsa_audit_type.Extend((int)(ll_count))]=new PBString("ACTION");
						}
					} while(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
					// The cursor is closed before the request is appended at index count+1. When
					// the request has no actions, count stays 0 and the request still lands at
					// index 1.
					PBSQL.Close(rtthis, dcsr_audits);
					((PBArray)ll_keys)[ll_keys.Extend((int)((ll_count+new PBInt(1))))]=a_id;
					((PBArray)lsa_type)[lsa_type.Extend((int)((ll_count+new PBInt(1))))]=new PBString("R");
					((PBArray)lsa_audit_type)[lsa_audit_type.Extend((int)((ll_count+new PBInt(1))))]=new PBString("REQUEST");
				}
				else {
					// For a single key, a_id goes alone into index 1 with the class letter and
					// entity name that match a_type.
					if (a_type == "A")
					{
						((PBArray)ll_keys)[ll_keys.Extend((int)(new PBInt(1)))]=a_id;
						((PBArray)lsa_type)[lsa_type.Extend((int)(new PBInt(1)))]=new PBString("A");
						((PBArray)lsa_audit_type)[lsa_audit_type.Extend((int)(new PBInt(1)))]=new PBString("ACTION");
					}
					else {
						if (a_type == "R")
						{
							((PBArray)ll_keys)[ll_keys.Extend((int)(new PBInt(1)))]=a_id;
							((PBArray)lsa_type)[lsa_type.Extend((int)(new PBInt(1)))]=new PBString("R");
							((PBArray)lsa_audit_type)[lsa_audit_type.Extend((int)(new PBInt(1)))]=new PBString("REQUEST");
						}
						else {
							if (a_type == "N")
							{
								((PBArray)ll_keys)[ll_keys.Extend((int)(new PBInt(1)))]=a_id;
								((PBArray)lsa_type)[lsa_type.Extend((int)(new PBInt(1)))]=new PBString("N");
								((PBArray)lsa_audit_type)[lsa_audit_type.Extend((int)(new PBInt(1)))]=new PBString("NAME");
							}
							else {
								// Address records use the class letter P in the event query, while
								// their entity name for the change-log and view queries stays
								// ADDRESS.
								if (PBSystemFunctions.Upper(a_type) == "ADDRESS")
								{
									((PBArray)ll_keys)[ll_keys.Extend((int)(new PBInt(1)))]=a_id;
									((PBArray)lsa_type)[lsa_type.Extend((int)(new PBInt(1)))]=new PBString("P");
									((PBArray)lsa_audit_type)[lsa_audit_type.Extend((int)(new PBInt(1)))]=new PBString("ADDRESS");
								}
							}
						}
					}
				}
				// First pass: for each key, the event rows whose key_id and key_class match are
				// copied into the datastore.
				if (PBSystemFunctions.UpperBound(ll_keys)>new PBInt(0))
				{
					ll_key_index=new PBInt(1);
					while(new PBBoolean(ll_key_index<=PBSystemFunctions.UpperBound(ll_keys))) {
						ll_key_id=(PBLong)((PBArray)ll_keys)[ll_key_index];
						ls_type=(PBString)((PBArray)lsa_type)[ll_key_index];
						// Action keys also pick up events of class Y. For key 11 of class A the
						// text becomes "... where key_id = 11 and (key_class = 'Y' or key_class =
						// 'A') order by event_datetime desc".
						if (ls_type == "A")
						{
							ls_sql= new PBString("select event_datetime, event_type, responsible_code, event_desc from sr_event_det where ") + new PBString("key_id = ") + PBSystemFunctions.String((PBAny)ll_key_id) + new PBString(" and (key_class = 'Y' or key_class = '") + ls_type + new PBString("')") + new PBString(" order by event_datetime desc ");
						}
						else
						{
							// Other classes match their own letter only. For request 500 this
							// gives "... where key_id = 500 and key_class = 'R' order by
							// event_datetime desc".
							ls_sql=new PBString("select event_datetime, event_type, responsible_code, event_desc from sr_event_det ")
								+new PBString("where key_id = ")+PBSystemFunctions.String((PBAny)ll_key_id)+new PBString(" and key_class = '")+ls_type+new PBString("'")
								+new PBString(" order by event_datetime desc ");
						}
						// Because the SQL text is built at run time, this cursor uses the dynamic
						// staging area. Prepare must run before OpenDynamically3, and it prepares
						// the statement against the application transaction, so SQLCode is read
						// from there.
						dcsr_audit = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
                        PBSQL.Prepare(rtthis, c__traveller.GetCurrentApplication().sqlsa, ls_sql.Value, c__traveller.GetCurrentApplication().sqlca);
                        PBSQL.OpenDynamically3(rtthis, dcsr_audit, new DBStatement("__DBVARPrefix_my_cursor"), null);
						do
						{                            
                            DBOutputVarInfo[] outputvar = new DBOutputVarInfo[4];
                            outputvar[0] = new DBOutputVarInfo(false);
                            outputvar[1] = new DBOutputVarInfo(false);
                            outputvar[2] = new DBOutputVarInfo(false);
                            outputvar[3] = new DBOutputVarInfo(false);

                            IPBValue[] PBouputvals = new IPBValue[4];
                            PBouputvals[0] = ldt_request;
                            PBouputvals[1] = ls_field;
                            PBouputvals[2] = ls_resp_code;
                            PBouputvals[3] = ls_desc;
							// The four selected columns come back in order as a DateTime and three
							// Strings, and they are copied out of the value array just below.
							PBSQL.Fetch(rtthis, dcsr_audit,new DBStatement(outputvar,DBFetchDirection.Next),new PBDataType[]{ PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String },PBouputvals);

                            ldt_request = (PBDateTime)PBouputvals[0];
                            ls_field = (PBString)PBouputvals[1];
                            ls_resp_code = (PBString)PBouputvals[2];
                            ls_desc = (PBString)PBouputvals[3];

							// Only a successful fetch adds a row. The last fetch, with a non-zero
							// code, adds nothing and ends the loop.
							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								
                                // InsertRow(0) appends a row at the end and returns its number,
                                // which ll_count now holds for the column writes below.
                                ll_count = lds_audit.InsertRow(new PBInt(0));
								// Space(0) gives an empty string, so an event with no responsible
								// code gets a blank officer.
								ls_desc_by=PBSystemFunctions.Space(new PBInt(0));
								// The C# | operator evaluates both sides. The lookup runs only for
								// a responsible code that is neither null nor empty.
								if (!(PBSystemFunctions.IsNull(ls_resp_code) | ls_resp_code == ""))
								{
                                    String[] dbparms1 = new string[2]; dbparms1[0] = @"select surname,given_names     from sr_responsible    where responsible_code = ";
                                    dbparms1[1] = " ";
                                    IPBValue[] PBarrayofinputvarvals1 = new IPBValue[1];
                                    PBarrayofinputvarvals1[0] = ls_resp_code;
                                    DBStatement dbstmt = new DBStatement(dbparms1, PBarrayofinputvarvals1);

                                    DBOutputVarInfo[] outputvar1 = new DBOutputVarInfo[2];
                                    outputvar1[0] = new DBOutputVarInfo(false);
                                    outputvar1[1] = new DBOutputVarInfo(false);

                                    IPBValue[] PBouputvals1 = new IPBValue[2];
                                    PBouputvals1[0] = ls_surname;
                                    PBouputvals1[1] = ls_given_names;
                                    // This name lookup runs on the second transaction, so it does
                                    // not reset the application transaction's SQLCode that
                                    // controls the event cursor loop.
                                    PBSQL.Select(rtthis, new DBStatement(dbstmt, outputvar1), PBarrayofinputvarvals1, PBouputvals1, new PBDataType[] { PBDataType.String, PBDataType.String }, transaction_object);

                                    ls_surname = (PBString)PBouputvals1[0];
                                    ls_given_names = (PBString)PBouputvals1[1];

									// Null name parts become empty strings so the concatenation
									// below yields text; in PowerBuilder a null operand makes the
									// whole string null.
									if (PBSystemFunctions.IsNull(ls_surname))
									{
										ls_surname = new PBString("");
									}
									if (PBSystemFunctions.IsNull(ls_given_names))
									{
										ls_given_names = new PBString("");
									}
									// Given names come first. Given "Ann" and a null surname give
									// "Ann " before trimming and "Ann" after it.
									ls_desc_by=PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
									// When both parts are empty the trimmed text is empty, and the
									// officer column shows the raw responsible code instead.
									if (ls_desc_by== "")
									{
										ls_desc_by=ls_resp_code;
									}
								}

                                // Each column is written through the datastore's Object indexer
                                // with the column name, 1 and the row number. The same six-column
                                // pattern repeats in every pass.
                                PBDWObject __specialvar__ = lds_audit.Object;
                                PBString property = new PBString("audit_date");
                                PBUInt index1 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__)[property, index1, array] = ldt_request;

                                PBDWObject __specialvar__1 = lds_audit.Object;
                                PBString property1 = new PBString("audit_field");
                                PBUInt index2 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array1 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__1)[property1, index2, array1] = ls_field;

                                PBDWObject __specialvar__2 = lds_audit.Object;
                                PBString property2 = new PBString("audit_officer");
                                PBUInt index3 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array2 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__2)[property2, index3, array2] = ls_desc_by;

                                PBDWObject __specialvar__3 = lds_audit.Object;
                                PBString property3 = new PBString("audit_description");
                                PBUInt index4 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array3 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__3)[property3, index4, array3] = ls_desc;

                                PBDWObject __specialvar__4 = lds_audit.Object;
                                PBString property4 = new PBString("audit_type");
                                PBUInt index5 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array4 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__4)[property4, index5, array4] = new PBString(@"EVENTS");

                                PBDWObject __specialvar__5 = lds_audit.Object;
                                PBString property5 = new PBString("audit_level");
                                PBUInt index6 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array5 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__5)[property5, index6, array5] = ls_type;
							}
						} while(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
						// The cursor is closed before the next key reopens it with new SQL. The
						// index then moves on, and the loop ends after the last array entry.
						PBSQL.Close(rtthis, dcsr_audit);
						ll_key_index=ll_key_index+(PBLong)1;
					}
				}
				// The request header is needed by the request creation row and by the action task
				// lookup, so it is read before the second pass.
				if (a_type == "R" | a_type == "A" | PBSystemFunctions.Upper(a_type) == "ALL")
				{
                    String[] dbparms = new string[2]; dbparms[0] = @"select request_time,received_by,service_code,request_code,function_code     from sr_requests    where request_id = ";
                    dbparms[1] = " ";
                    if (a_type == "A")
                    {
                        // For an action id, the subquery finds the owning request in
                        // sr_assigned_to. The closing parenthesis comes from the second fragment.
                        dbparms[0] = @"select request_time,received_by,service_code,request_code,function_code     from sr_requests    where request_id = (select request_id from sr_assigned_to where action_id = ";
                        dbparms[1] = ")";
                    }
                    IPBValue[] PBarrayofinputvarvals = new IPBValue[1];
                    // For R and ALL, a_id is the request id itself; for A, it is the action id
                    // bound into the subquery.
                    PBarrayofinputvarvals[0] = a_id;
                    DBStatement dbstmt = new DBStatement(dbparms, PBarrayofinputvarvals);


                    DBOutputVarInfo[] outputvar = new DBOutputVarInfo[5];
                    outputvar[0] = new DBOutputVarInfo(false);
                    outputvar[1] = new DBOutputVarInfo(false);
                    outputvar[2] = new DBOutputVarInfo(false);
                    outputvar[3] = new DBOutputVarInfo(false);
                    outputvar[4] = new DBOutputVarInfo(false);

                    IPBValue[] PBouputvals = new IPBValue[5];
                    PBouputvals[0] = ldt_created;
                    PBouputvals[1] = ls_received;
                    PBouputvals[2] = ls_service;
                    PBouputvals[3] = ls_request_code;
                    PBouputvals[4] = ls_function;

                    // The select runs on the application transaction. Its five values stay in the
                    // locals and are shared by every key of the second pass.
                    PBSQL.Select(rtthis, new DBStatement(dbstmt, outputvar), PBarrayofinputvarvals, PBouputvals, new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);

                    ldt_created = (PBDateTime)PBouputvals[0];
                    ls_received = (PBString)PBouputvals[1];
                    ls_service = (PBString)PBouputvals[2];
                    ls_request_code = (PBString)PBouputvals[3];
                    ls_function = (PBString)PBouputvals[4];
				}
				// Second pass: for each key, the change-log rows are added, then one generated row
				// per request key and task rows per action key.
				if (PBSystemFunctions.UpperBound(ll_keys)>new PBInt(0))
				{
					
                    ll_key_index=new PBInt(1);
					while(new PBBoolean(ll_key_index<=PBSystemFunctions.UpperBound(ll_keys))) {
						ll_key_id=(PBLong)((PBArray)ll_keys)[ll_key_index];
						// The key is turned into text here because pb_audit.record_key is bound as
						// a string; the view pass binds the numeric key instead.
						ls_key=PBSystemFunctions.String(((PBLong)((PBArray)ll_keys)[ll_key_index]));
						ls_audit_type=(PBString)((PBArray)lsa_audit_type)[ll_key_index];
						ls_type=(PBString)((PBArray)lsa_type)[ll_key_index];

                        String prefix1="__DBVARPrefix_c3";
                        // Rows are matched on the record key and on the upper-cased entity, which
                        // is compared with names such as ACTION or REQUEST, newest first.
                        String[] dbparms = new string[3]; dbparms[0] = @"select date_time_stamp,user_id,change_field,old_data,new_data,operation from pb_audit where record_key = ";
                        dbparms[1] = " and upper (entity)= ";
                        dbparms[2] = @" order by date_time_stamp desc ";
                        IPBValue[] PBarrayofinputvarvals = new IPBValue[2];
                        PBarrayofinputvarvals[0] = ls_key;
                        PBarrayofinputvarvals[1] = ls_audit_type;

                        dcsr_security = new DBCursor(prefix1, dbparms, PBarrayofinputvarvals, c__traveller.GetCurrentApplication().sqlca);
                        // Opened on the application transaction, so the loop below again runs
                        // until the first non-zero SQLCode.
                        PBSQL.Open(rtthis, dcsr_security);
						do
						{
                            DBOutputVarInfo[] outputvar = new DBOutputVarInfo[6];
                            outputvar[0] = new DBOutputVarInfo(false);
                            outputvar[1] = new DBOutputVarInfo(false);
                            outputvar[2] = new DBOutputVarInfo(false);
                            outputvar[3] = new DBOutputVarInfo(false);
                            outputvar[4] = new DBOutputVarInfo(false);
                            outputvar[5] = new DBOutputVarInfo(false);

                            IPBValue[] PBouputvals = new IPBValue[6];
                            PBouputvals[0] = ldt_request;
                            PBouputvals[1] = ls_user_id;
                            PBouputvals[2] = ls_change_field;
                            PBouputvals[3] = ls_old_data;
                            PBouputvals[4] = ls_new_data;
                            PBouputvals[5] = ls_op;
                            // Six columns are fetched: a DateTime stamp followed by user id,
                            // changed field, old value, new value and operation code as Strings.
                            PBSQL.Fetch(rtthis, dcsr_security,new DBStatement(outputvar,DBFetchDirection.Next),new PBDataType[]{ PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },PBouputvals);

                            ldt_request = (PBDateTime)PBouputvals[0];
                            ls_user_id = (PBString)PBouputvals[1];
                            ls_change_field = (PBString)PBouputvals[2];
                            ls_old_data = (PBString)PBouputvals[3];
                            ls_new_data = (PBString)PBouputvals[4];
                            ls_op = (PBString)PBouputvals[5];

							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								
                                // Each change-log entry becomes one appended datastore row.
                                ll_count = lds_audit.InsertRow(new PBInt(0));
							
								// The officer is found by matching user_id without regard to case
								// on the second transaction; null name parts are then emptied and
								// joined as given names and surname.
								if (!(PBSystemFunctions.IsNull(ls_user_id) | ls_user_id == ""))
								{
                                    String[] dbparms1 = new string[2]; dbparms1[0] = @"select surname,given_names     from sr_responsible    where upper (user_id)= upper (";
                                    dbparms1[1] = ")";
                                    IPBValue[] PBarrayofinputvarvals1 = new IPBValue[1];
                                    PBarrayofinputvarvals1[0] = ls_user_id;
                                    DBStatement dbstmt = new DBStatement(dbparms1, PBarrayofinputvarvals1);

                                    DBOutputVarInfo[] outputvar1 = new DBOutputVarInfo[2];
                                    outputvar1[0] = new DBOutputVarInfo(false);
                                    outputvar1[1] = new DBOutputVarInfo(false);

                                    IPBValue[] PBouputvals1 = new IPBValue[2];
                                    PBouputvals1[0] = ls_surname;
                                    PBouputvals1[1] = ls_given_names;
                                    PBSQL.Select(rtthis, new DBStatement(dbstmt, outputvar1), PBarrayofinputvarvals1, PBouputvals1, new PBDataType[] { PBDataType.String, PBDataType.String }, transaction_object);
                                    ls_surname = (PBString)PBouputvals1[0];
                                    ls_given_names = (PBString)PBouputvals1[1];

									if (PBSystemFunctions.IsNull(ls_surname))
									{
										ls_surname = new PBString("");
									}
									if (PBSystemFunctions.IsNull(ls_given_names))
									{
										ls_given_names = new PBString("");
									}
									ls_desc_by=PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
								}
								// Null operation and data values become empty strings, so the
								// description built below is text rather than null.
								if (PBSystemFunctions.IsNull(ls_op))
								{
									ls_op=new PBString("");
								}
								if (PBSystemFunctions.IsNull(ls_old_data))
								{
									ls_old_data=new PBString("");
								}
								if (PBSystemFunctions.IsNull(ls_new_data))
								{
									ls_new_data=new PBString("");
								}
								ls_desc=new PBString("");
								// A, M and D give ADD, MODIFY and DELETE prefixes after Upper, so
								// lower-case codes also match. Any other non-empty code, or an
								// empty one, gives no prefix.
								if (ls_op!= "")
								{
									if (PBSystemFunctions.Upper(ls_op) == "A")
									{
										ls_desc=new PBString("ADD: ");
									}
									else {
										if (PBSystemFunctions.Upper(ls_op) == "M")
										{
											ls_desc=new PBString("MODIFY: ");
										}
										else {
											if (PBSystemFunctions.Upper(ls_op) == "D")
											{
												ls_desc=new PBString("DELETE: ");
											}
										}
									}
								}
								// With operation "m", new data "X" and old data "Y" the
								// description becomes "MODIFY: New Data: X; Old Data: Y".
								ls_desc=ls_desc+new PBString("New Data: ")+ls_new_data+new PBString("; ")+new PBString("Old Data: ")+ls_old_data;


                                PBDWObject __specialvar__ = lds_audit.Object;
                                PBString property = new PBString("audit_date");
                                PBUInt index1 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__)[property, index1, array] = ldt_request;

                                PBDWObject __specialvar__1 = lds_audit.Object;
                                PBString property1 = new PBString("audit_field");
                                PBUInt index2 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array1 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__1)[property1, index2, array1] = ls_change_field;

                                PBDWObject __specialvar__2 = lds_audit.Object;
                                PBString property2 = new PBString("audit_officer");
                                PBUInt index3 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array2 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__2)[property2, index3, array2] = ls_desc_by;

                                PBDWObject __specialvar__3 = lds_audit.Object;
                                PBString property3 = new PBString("audit_description");
                                PBUInt index4 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array3 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__3)[property3, index4, array3] = ls_desc;

                                PBDWObject __specialvar__4 = lds_audit.Object;
                                PBString property4 = new PBString("audit_type");
                                PBUInt index5 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array4 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__4)[property4, index5, array4] = new PBString(@"AUDIT");

                                PBDWObject __specialvar__5 = lds_audit.Object;
                                PBString property5 = new PBString("audit_level");
                                PBUInt index6 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array5 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__5)[property5, index6, array5] = ls_type;
							}
						} while(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
						PBSQL.Close(rtthis, dcsr_security);
						// A request key also gets a generated "Request Created" row dated from
						// sr_requests.request_time, added only when received_by is neither null
						// nor empty.
						if (ls_type == "R")
						{
							if (!(PBSystemFunctions.IsNull(ls_received) | ls_received == ""))
							{
								ll_count=lds_audit.InsertRow(new PBInt(0));
								ls_desc_by=PBSystemFunctions.Space(new PBInt(0));

								// The received_by value is turned into a display name by
								// f_rs_get_officer_name.
								ls_desc_by=c__f_rs_get_officer_name.f_rs_get_officer_name(ls_received);

                                PBDWObject __specialvar__ = lds_audit.Object;
                                PBString property = new PBString("audit_date");
                                PBUInt index1 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__)[property, index1, array] = ldt_created;

                                PBDWObject __specialvar__1 = lds_audit.Object;
                                PBString property1 = new PBString("audit_field");
                                PBUInt index2 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array1 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__1)[property1, index2, array1] = new PBString(@"Details");

                                PBDWObject __specialvar__2 = lds_audit.Object;
                                PBString property2 = new PBString("audit_officer");
                                PBUInt index3 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array2 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__2)[property2, index3, array2] = ls_desc_by;

                                PBDWObject __specialvar__3 = lds_audit.Object;
                                PBString property3 = new PBString("audit_description");
                                PBUInt index4 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array3 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__3)[property3, index4, array3] = new PBString(@"Request Created");

                                PBDWObject __specialvar__4 = lds_audit.Object;
                                PBString property4 = new PBString("audit_type");
                                PBUInt index5 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array4 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__4)[property4, index5, array4] = new PBString(@"EVENTS");

                                PBDWObject __specialvar__5 = lds_audit.Object;
                                PBString property5 = new PBString("audit_level");
                                PBUInt index6 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array5 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__5)[property5, index6, array5] = new PBString(@"R");
							}
						}
						else {
							// An action key gets task rows built from its sr_assigned_to row.
							if (ls_type == "A")
							{
								// Reads the assignment time, outcome time, assigned responsible
								// code, finalised indicator and assignment reason for this one
								// action.
								String[] dbparms1 = new string[2]; dbparms1[0] = @"select assign_time,outcome_time,responsible_code,finalised_ind,reason_assigned     from sr_assigned_to    where action_id = ";
                                dbparms1[1] = " ";
                                IPBValue[] PBarrayofinputvarvals1 = new IPBValue[1];
                                PBarrayofinputvarvals1[0] = ll_key_id;
                                DBStatement dbstmt = new DBStatement(dbparms1, PBarrayofinputvarvals1);

                                DBOutputVarInfo[] outputvar1 = new DBOutputVarInfo[5];
                                outputvar1[0] = new DBOutputVarInfo(false);
                                outputvar1[1] = new DBOutputVarInfo(false);
                                outputvar1[2] = new DBOutputVarInfo(false);
                                outputvar1[3] = new DBOutputVarInfo(false);
                                outputvar1[4] = new DBOutputVarInfo(false);

                                IPBValue[] PBouputvals1 = new IPBValue[5];
                                PBouputvals1[0] = ldt_assigned;
                                PBouputvals1[1] = ldt_action;
                                PBouputvals1[2] = ls_ass_to;
                                PBouputvals1[3] = ls_fin_ind;
                                PBouputvals1[4] = ls_reason;
                                // This select runs on the application transaction, so the SQLCode
                                // check just below tells whether the action row was found.
                                PBSQL.Select(rtthis,new DBStatement(dbstmt,outputvar1),PBarrayofinputvarvals1,PBouputvals1,new PBDataType[]{PBDataType.DateTime,PBDataType.DateTime,PBDataType.String,PBDataType.String,PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
                                ldt_assigned = (PBDateTime)PBouputvals1[0];
                                ldt_action = (PBDateTime)PBouputvals1[1];
                                ls_ass_to = (PBString)PBouputvals1[2];
                                ls_fin_ind = (PBString)PBouputvals1[3];
                                ls_reason = (PBString)PBouputvals1[4];
								// When no assignment row is found, no task rows are added for this
								// action.
								if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
								{
									// The task description is looked up with code number 32 and
									// four keys: the request header's service, request code and
									// function, plus this action's reason. A null result becomes
									// an empty string.
									lstr_code.s_code_no=new PBInt(32);
									lstr_code.s_key1=ls_service;
									lstr_code.s_key2=ls_request_code;
									lstr_code.s_key3=ls_function;
									lstr_code.s_key4=ls_reason;
									ls_task=c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code);
									if (PBSystemFunctions.IsNull(ls_task))
									{
										ls_task=new PBString("");
									}
									// The first task row gets field Details, type EVENTS and level
									// A here; its description, date and officer depend on the
									// finalised indicator.
									ll_count=lds_audit.InsertRow(new PBInt(0));

                                    PBDWObject __specialvar__ = lds_audit.Object;
                                    PBString property = new PBString("audit_field");
                                    PBUInt index1 = new PBUInt((ushort)1);
                                    PBUnboundedLongArray array = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                    ((PBExtObject)__specialvar__)[property, index1, array] = new PBString(@"Details");

                                    PBDWObject __specialvar__1 = lds_audit.Object;
                                    PBString property1 = new PBString("audit_type");
                                    PBUInt index2 = new PBUInt((ushort)1);
                                    PBUnboundedLongArray array1 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                    ((PBExtObject)__specialvar__1)[property1, index2, array1] = new PBString(@"EVENTS");

                                    PBDWObject __specialvar__2 = lds_audit.Object;
                                    PBString property2 = new PBString("audit_level");
                                    PBUInt index3 = new PBUInt((ushort)1);
                                    PBUnboundedLongArray array2 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                    ((PBExtObject)__specialvar__2)[property2, index3, array2] = new PBString(@"A");

									// A finalised action ("Y") gets two rows, "Task Created" and
									// "Task Completed", both dated with the outcome time and both
									// credited to whoever f_rs_who_closed_act returns for the
									// action.
									if (ls_fin_ind== "Y")
									{

                                        PBDWObject __specialvar__3 = lds_audit.Object;
                                        PBString property3 = new PBString("audit_description");
                                        PBUInt index4 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array3 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__3)[property3, index4, array3] = ls_task + new PBString(" Task Created");

                                        PBDWObject __specialvar__4 = lds_audit.Object;
                                        PBString property4 = new PBString("audit_date");
                                        PBUInt index5 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array4 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__4)[property4, index5, array4] = ldt_action;

										// f_rs_who_closed_act returns an identifier for the
										// action, which f_rs_get_officer_name turns into a display
										// name.
										ls_desc_by=c__f_rs_who_closed_act.f_rs_who_closed_act(ll_key_id);
										ls_desc_by=c__f_rs_get_officer_name.f_rs_get_officer_name(ls_desc_by);

                                        PBDWObject __specialvar__5 = lds_audit.Object;
                                        PBString property5 = new PBString("audit_officer");
                                        PBUInt index6 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array5 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__5)[property5, index6, array5] = ls_desc_by;
										// The completed row is a fresh append, and the code below
										// writes only its description, date and officer.
										ll_count=lds_audit.InsertRow(new PBInt(0));

                                        PBDWObject __specialvar__6 = lds_audit.Object;
                                        PBString property6 = new PBString("audit_description");
                                        PBUInt index7 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array6 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__6)[property6, index7, array6] = ls_task + new PBString(" Task Completed");

                                        PBDWObject __specialvar__7 = lds_audit.Object;
                                        PBString property7 = new PBString("audit_date");
                                        PBUInt index8 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array7 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__7)[property7, index8, array7] = ldt_action;

										ls_desc_by=c__f_rs_who_closed_act.f_rs_who_closed_act(ll_key_id);
										ls_desc_by=c__f_rs_get_officer_name.f_rs_get_officer_name(ls_desc_by);

                                        PBDWObject __specialvar__8 = lds_audit.Object;
                                        PBString property8 = new PBString("audit_officer");
                                        PBUInt index9 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array8 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__8)[property8, index9, array8] = ls_desc_by;
									}
									else
									{

                                        // An action that is not finalised gets one "Task Created"
                                        // row dated with the assignment time and credited to the
                                        // assigned responsible code's officer name.
                                        PBDWObject __specialvar__9 = lds_audit.Object;
                                        PBString property9 = new PBString("audit_description");
                                        PBUInt index10 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array9 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__9)[property9, index10, array9] = ls_task + new PBString(" Task Created");

                                        PBDWObject __specialvar__10 = lds_audit.Object;
                                        PBString property10 = new PBString("audit_date");
                                        PBUInt index11 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array10 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__10)[property10, index11, array10] = ldt_assigned;

										ls_desc_by=new PBString("");
										ls_desc_by=c__f_rs_get_officer_name.f_rs_get_officer_name(ls_ass_to);

                                        PBDWObject __specialvar__11 = lds_audit.Object;
                                        PBString property11 = new PBString("audit_officer");
                                        PBUInt index12 = new PBUInt((ushort)1);
                                        PBUnboundedLongArray array11 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                        ((PBExtObject)__specialvar__11)[property11, index12, array11] = ls_desc_by;
									}
								}
							}
						}
						// Moves to the next key; the pass ends after the last entry of ll_keys.
						ll_key_index=ll_key_index+(PBLong)1;
					}
				}
				// Third pass: for each key, the view records from sr_request_look are added as
				// VIEWED BY rows.
				if (PBSystemFunctions.UpperBound(ll_keys)>new PBInt(0))
				{
					ll_key_index=new PBInt(1);
					while(new PBBoolean(ll_key_index<=PBSystemFunctions.UpperBound(ll_keys))) {
						ll_key_id=(PBLong)((PBArray)ll_keys)[ll_key_index];
						ls_key=PBSystemFunctions.String(((PBLong)((PBArray)ll_keys)[ll_key_index]));
						ls_audit_type=(PBString)((PBArray)lsa_audit_type)[ll_key_index];
						ls_type=(PBString)((PBArray)lsa_type)[ll_key_index];

                        String prefix1 = "__DBVARPrefix_c5";
                        // The inner join drops view records whose responsible code has no
                        // sr_responsible row. ISNULL turns missing name parts into empty strings,
                        // so the third column is "given surname" text.
                        String[] dbparms = new string[3]; dbparms[0] = @"select date_time_stamp,scrn_no   ,ISNULL (given_names,'')+ ' ' + ISNULL (surname,'')   from sr_request_look    join sr_responsible on sr_request_look.responsible_code = sr_responsible.responsible_code    where record_key = ";
                        dbparms[1] = @"    and upper (entity)= upper (";
                        dbparms[2] = @")   order by date_time_stamp desc ";
                        IPBValue[] PBarrayofinputvarvals = new IPBValue[2];
                        // Here the numeric key is bound to record_key, and the entity is compared
                        // after Upper on both sides.
                        PBarrayofinputvarvals[0] = ll_key_id;
                        PBarrayofinputvarvals[1] = ls_audit_type;

                        dcsr_requests = new DBCursor(prefix1, dbparms, PBarrayofinputvarvals, c__traveller.GetCurrentApplication().sqlca);

						PBSQL.Open(rtthis, dcsr_requests);
						do
						{
                            DBOutputVarInfo[] outputvar = new DBOutputVarInfo[3];
                            outputvar[0] = new DBOutputVarInfo(false);
                            outputvar[1] = new DBOutputVarInfo(false);
                            outputvar[2] = new DBOutputVarInfo(false);


                            IPBValue[] PBouputvals = new IPBValue[3];
                            PBouputvals[0] = ldt_request;
                            PBouputvals[1] = ll_scrn_no;
                            PBouputvals[2] = ls_desc_by;
                            // The three columns come back as a DateTime, a Long screen number and
                            // the joined name String.
                            PBSQL.Fetch(rtthis, dcsr_requests,new DBStatement(outputvar,DBFetchDirection.Next),new PBDataType[]{ PBDataType.DateTime, PBDataType.Long, PBDataType.String },PBouputvals);

                            ldt_request = (PBDateTime)PBouputvals[0];
                            ll_scrn_no = (PBLong)PBouputvals[1];
                            ls_desc_by = (PBString)PBouputvals[2];

							if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
							{
								ll_count=lds_audit.InsertRow(new PBInt(0));
								// The screen number is converted to an Int and, together with the
								// entity name, turned into screen text by f_rs_get_scrn_text.
								ls_tmp=c__f_rs_get_scrn_text.f_rs_get_scrn_text(ls_audit_type,(PBInt)ll_scrn_no);

                                PBDWObject __specialvar__ = lds_audit.Object;
                                PBString property = new PBString("audit_date");
                                PBUInt index1 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__)[property, index1, array] = ldt_request;

                                PBDWObject __specialvar__1 = lds_audit.Object;
                                PBString property1 = new PBString("audit_field");
                                PBUInt index2 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array1 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__1)[property1, index2, array1] = ls_tmp;

                                PBDWObject __specialvar__2 = lds_audit.Object;
                                PBString property2 = new PBString("audit_officer");
                                PBUInt index3 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array2 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__2)[property2, index3, array2] = ls_desc_by;

                                PBDWObject __specialvar__3 = lds_audit.Object;
                                PBString property3 = new PBString("audit_description");
                                PBUInt index4 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array3 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__3)[property3, index4, array3] = new PBString(@"");

                                PBDWObject __specialvar__4 = lds_audit.Object;
                                PBString property4 = new PBString("audit_type");
                                PBUInt index5 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array4 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__4)[property4, index5, array4] = new PBString(@"VIEWED BY");

                                PBDWObject __specialvar__5 = lds_audit.Object;
                                PBString property5 = new PBString("audit_level");
                                PBUInt index6 = new PBUInt((ushort)1);
                                PBUnboundedLongArray array5 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                                ((PBExtObject)__specialvar__5)[property5, index6, array5] = ls_type;

							}
						} while(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
						// Closed before the next key reopens the cursor with new bind values.
						PBSQL.Close(rtthis, dcsr_requests);
						ll_key_index=ll_key_index+(PBLong)1;
					}
				}

                
                // Rows from all three passes are sorted together by audit_date, newest first, so
                // the result interleaves events, changes and views.
                lds_audit.SetSort(@"audit_date desc");
                lds_audit.Sort();
	
				// The copy runs only when at least one row exists; otherwise audit_dets stays
				// empty.
				if (lds_audit.RowCount()>new PBInt(0))
				{

                    ll_count=new PBInt(1);
					while(new PBBoolean(ll_count<=lds_audit.RowCount())) {
						
                        PBDWObject __specialvar__ = lds_audit.Object;
                        PBString property = new PBString("audit_date");
                        PBUInt index1 = new PBUInt((ushort)1);
                        PBUnboundedLongArray array = new PBUnboundedLongArray(new PBLong[] { ll_count });
                        // Values are read back through the same Object indexer, with a fourth
                        // argument, in the order the rows now have after the sort.
                        ldt_request = (PBDateTime)((PBExtObject)__specialvar__)[property, index1, array, PBBoolean.True];

                        PBDWObject __specialvar__1 = lds_audit.Object;
                        PBString property1 = new PBString("audit_field");
                        PBUInt index2 = new PBUInt((ushort)1);
                        PBUnboundedLongArray array1 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                        ls_field = (PBString)((PBExtObject)__specialvar__1)[property1, index2, array1, PBBoolean.True];

                        PBDWObject __specialvar__2 = lds_audit.Object;
                        PBString property2 = new PBString("audit_officer");
                        PBUInt index3 = new PBUInt((ushort)1);
                        PBUnboundedLongArray array2 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                        ls_desc_by = (PBString)((PBExtObject)__specialvar__2)[property2, index3, array2, PBBoolean.True];

                        PBDWObject __specialvar__3 = lds_audit.Object;
                        PBString property3 = new PBString("audit_description");
                        PBUInt index4 = new PBUInt((ushort)1);
                        PBUnboundedLongArray array3 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                        ls_desc = (PBString)((PBExtObject)__specialvar__3)[property3, index4, array3, PBBoolean.True];

                        PBDWObject __specialvar__4 = lds_audit.Object;
                        PBString property4 = new PBString("audit_type");
                        PBUInt index5 = new PBUInt((ushort)1);
                        PBUnboundedLongArray array4 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                        ls_field_desc = (PBString)((PBExtObject)__specialvar__4)[property4, index5, array4, PBBoolean.True];

                        PBDWObject __specialvar__5 = lds_audit.Object;
                        PBString property5 = new PBString("audit_level");
                        PBUInt index6 = new PBUInt((ushort)1);
                        PBUnboundedLongArray array5 = new PBUnboundedLongArray(new PBLong[] { ll_count });
                        // The six values are then written into audit_dets element ll_count. Each
                        // Extend call names the same index, so one element is filled per datastore
                        // row, in sorted order.
                        ls_type = (PBString)((PBExtObject)__specialvar__5)[property5, index6, array5, PBBoolean.True];

                        ((c__audit_details)((PBArray)ws_get_audit_details.audit_dets)[ws_get_audit_details.audit_dets.Extend((int)(ll_count))]).audit_date = ldt_request;
                        ((c__audit_details)((PBArray)ws_get_audit_details.audit_dets)[ws_get_audit_details.audit_dets.Extend((int)(ll_count))]).audit_field = ls_field;
                        ((c__audit_details)((PBArray)ws_get_audit_details.audit_dets)[ws_get_audit_details.audit_dets.Extend((int)(ll_count))]).audit_officer = ls_desc_by;
                        ((c__audit_details)((PBArray)ws_get_audit_details.audit_dets)[ws_get_audit_details.audit_dets.Extend((int)(ll_count))]).audit_description = ls_desc;
                        ((c__audit_details)((PBArray)ws_get_audit_details.audit_dets)[ws_get_audit_details.audit_dets.Extend((int)(ll_count))]).audit_type = ls_field_desc;
                        ((c__audit_details)((PBArray)ws_get_audit_details.audit_dets)[ws_get_audit_details.audit_dets.Extend((int)(ll_count))]).audit_level = ls_type;

						ll_count=ll_count+(PBLong)1;
					}
				}
				// Pos returns 0 when "database" does not occur in the login message.
				ll_end=PBSystemFunctions.Pos(ls_title,new PBString("database"));
				if (ll_end == new PBInt(0))
				{
                    // The application transaction is stopped only when the login message lacks
                    // "database"; otherwise it is left connected.
                    PBSQL.Stop(rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				// The second connection started earlier is stopped here for every valid login.
				PBSQL.Stop(rtthis, transaction_object);
			}
			// On a valid login the result carries only audit_dets, because ws_status and
			// ws_message are set only in the failed-login branch.
			return ws_get_audit_details;
		}
	}
