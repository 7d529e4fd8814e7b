/*
 * Collects document records flagged for allocation from the OLE document store held in gobj_trim
 * and logs each one as a web-input request. It runs only when of_chk_available reports status 0.
 * It then reads the flag field name and a search-style switch from the DocMgmt ini section, finds
 * flagged items, and searches the records inside the first one found. Each valid record, with its
 * author's contact details, is inserted into sr_web_input in its own transaction. On commit, the
 * record is copied into a 1-based details array, and its flag is set to N and saved. The details
 * array is attached to the returned c__web_input_list, which carries an error message instead when
 * a runtime error stops the run.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

    public partial class c__nvo_trim : PBNonVisualObject
    {
        [PBFunctionAttribute("of_get_allocation_list", PBModifier.None, PBFunctionType.Function)]
        public virtual c__web_input_list of_get_allocation_list(PBString user_id)
        {
            PBLong ll_uri = PBLong.DefaultValue;
            PBLong ll_request_id = PBLong.DefaultValue;
            PBLong ll_index = PBLong.DefaultValue;
            PBLong ll_count = PBLong.DefaultValue;
            // Count of committed rows. It starts at 0, so the first increment gives 1 and the
            // details array is filled from index 1 upward.
            PBLong ll_row = PBLong.DefaultValue;
            PBString ls_title = PBString.DefaultValue;
            PBString ls_number = PBString.DefaultValue;
            PBString ls_req_field = PBString.DefaultValue;
            PBString ls_v8_in_use = PBString.DefaultValue;
            PBString ls_surname = PBString.DefaultValue;
            PBString ls_given_names = PBString.DefaultValue;
            PBString ls_pref_title = PBString.DefaultValue;
            PBString ls_email = PBString.DefaultValue;
            // Scratch value that is reused. It first holds each raw phone string before cleaning,
            // then is set to D and bound to the data_source column.
            PBString ls_work = PBString.DefaultValue;
            PBString ls_telephone = PBString.DefaultValue;
            PBString ls_mobile = PBString.DefaultValue;
            PBString ls_address = PBString.DefaultValue;
            PBString ls_query = PBString.DefaultValue;
            PBDateTime ldt_created = PBDateTime.DefaultValue;
            PBDateTime ldt_inp_date = PBDateTime.DefaultValue;
            // Full creation timestamp, rebuilt from its date and time parts. It goes into the
            // inp_time column and is also what each details entry stores as inp_date.
            PBDateTime ldt_inp_time = PBDateTime.DefaultValue;
            PBDate ld_created = PBDate.DefaultValue;
            PBTime lt_created = PBTime.DefaultValue;
            // Field definition for the allocation flag. It is used both in the search clause and
            // when the flag is reset after a successful insert.
            PBOleObject lole_field = null;
            PBOleObject lole_search = null;
            PBOleObject lole_record = null;
            PBOleObject lole_author = null;
            PBOleObject lole_containers = null;
            PBOleObject lole_container = null;
            PBOleObject lole_records = null;
            // This object is returned even on failure, so callers read ws_status, ws_message and
            // web_input_det from it.
            c__web_input_list cWebInputList = (c__web_input_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__web_input_list));
            // Filled as rows commit and copied into the result at the end, so rows committed
            // before an error are still returned.
            PBUnboundedArray la_details = new PBUnboundedArray(typeof (c__web_input_details));
            c__ws_result cWsResult = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__ws_result));
            PBRuntimeError pbRuntimeError = null;
            // The instance created just above is replaced by a clone of the availability check
            // result; only its ws_status is read.
            cWsResult = (c__ws_result) PBSystemFunctions.PBClone((PBPowerObject)this.of_chk_available());
            // Status 0 means the store is available. Any other value skips all store and database
            // work and returns the list with an empty details array.
            if ((bool)(cWsResult.ws_status == (PBLong) new PBInt(0)))
            {
                // Name of the user field used as the allocation flag. If the ini entry is absent,
                // a field named None is looked up.
                ls_req_field = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimAllocateReqField"), new PBString("None"));
                // Chooses the search style below: Y builds a text query, and any other value uses
                // the contained-within clause.
                ls_v8_in_use = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("TrimV8InUse"), new PBString("N"));
                try
                {
                    try
                    {
                        PBAny[] args = new PBAny[1];
                        args[0] = (PBAny) ls_req_field;
                        // The field definition is resolved first so it can be passed as an object
                        // to the search clause here and to setuserfield later.
                        lole_field = (PBOleObject) (PBPowerObject) (this.gobj_trim).__invoke_method(new PBString("getfielddefinition"), new PBUInt((ushort) 1), new PBUnboundedAnyArray(args), PBBoolean.True);
                        lole_search = (PBOleObject) (PBPowerObject) (this.gobj_trim).__invoke_method(new PBString("newrecordsearch"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                        args = new PBAny[2];
                        args[0] = (PBAny) lole_field;
                        args[1] = (PBAny) new PBString("Y");
                        // Restricts the first search to records whose flag field equals Y.
                        lole_search.__invoke_method(new PBString("adduserfieldclause"), new PBUInt((ushort) 2), new PBUnboundedAnyArray(args), PBBoolean.True);
                        lole_search.__invoke_method(new PBString("start"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                        lole_containers = (PBOleObject) (PBPowerObject) (lole_search).__invoke_method(new PBString("getrecords"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                        // Number of flagged results. Zero skips straight to the disconnect step
                        // and returns an empty list.
                        ll_count = (PBLong) ((PBExtObject) lole_containers)[new PBString("count"), PBBoolean.True];
                        if ((bool)(ll_count > (PBLong) new PBInt(0)))
                        {
                            lole_containers.__invoke_method(new PBString("start"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                            PBLong[] pbLongArray1 = new PBLong[1];
                            pbLongArray1[0] = (PBLong) new PBInt(0);
                            // Only item 0 of the flagged results is used as the container,
                            // whatever the count. Other flagged results are not searched as
                            // containers in this call.
                            lole_container = (PBOleObject) (PBPowerObject) ((PBExtObject) lole_containers)[new PBString("item"), new PBUInt((ushort) 1), new PBUnboundedLongArray(pbLongArray1), PBBoolean.True];
                            if ((bool)(PBSystemFunctions.IsValid(lole_container) | !PBSystemFunctions.IsNull((PBAny) lole_container)))
                            {
                                // A fresh search object replaces the flag search in lole_search,
                                // so the later disconnects act on this one.
                                lole_search = (PBOleObject) (PBPowerObject) (this.gobj_trim).__invoke_method(new PBString("newrecordsearch"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                                if ((bool)(ls_v8_in_use == new PBString("Y")))
                                {
                                    // The container number is wrapped in a text query. For a
                                    // container numbered ABC/12, the query becomes
                                    // containerEx:[default:ABC/12].
                                    ls_query = (PBString) ((PBAny) new PBString("containerEx:[default:") + ((PBExtObject) lole_container)[new PBString("number"), PBBoolean.True] + (PBAny) new PBString("]"));
                                    args = new PBAny[1];
                                    args[0] = (PBAny) ls_query;
                                    lole_search.__invoke_method(new PBString("querystring"), new PBUInt((ushort) 1), new PBUnboundedAnyArray(args), PBBoolean.True);
                                }
                                else
                                    lole_search.__invoke_method(new PBString("addcontainedwithinaltclause"), new PBUInt((ushort) 2), new PBUnboundedAnyArray(new PBAny[2]
                                    {
                  (PBAny) lole_container,
                  (PBAny) new PBBoolean(true)
                                    }), PBBoolean.True);
                                // Records in the container are found by whichever clause was set
                                // above. ll_count is overwritten with the size of this set.
                                lole_records = (PBOleObject) (PBPowerObject) (lole_search).__invoke_method(new PBString("getrecords"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                                ll_count = (PBLong) ((PBExtObject) lole_records)[new PBString("count"), PBBoolean.True];
                                if ((bool)(ll_count > (PBLong) new PBInt(0)))
                                {
                                    lole_records.__invoke_method(new PBString("start"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                                    ll_index = (PBLong) new PBInt(0);
                                    // Items are indexed from 0 here, so the loop runs from 0 to
                                    // count-1. With 3 records it reads items 0, 1 and 2.
                                    while ((bool)(ll_index <= ll_count - (PBLong) new PBInt(1)))
                                    {
                                        pbLongArray1 = new PBLong[1];
                                        pbLongArray1[0] = ll_index;
                                        lole_record = (PBOleObject) (PBPowerObject) ((PBExtObject) lole_records)[new PBString("item"), new PBUInt((ushort) 1), new PBUnboundedLongArray(pbLongArray1), PBBoolean.True];
                                        // Invalid or null records are skipped, but ll_index still
                                        // advances at the bottom of the loop.
                                        if ((bool)(PBSystemFunctions.IsValid(lole_record) & !PBSystemFunctions.IsNull((PBAny) lole_record)))
                                        {
                                            ll_uri = (PBLong) ((PBExtObject) lole_record)[new PBString("uri"), PBBoolean.True];
                                            ls_title = (PBString) ((PBExtObject) lole_record)[new PBString("title"), PBBoolean.True];
                                            ls_number = (PBString) ((PBExtObject) lole_record)[new PBString("number"), PBBoolean.True];
                                            ldt_created = (PBDateTime) ((PBExtObject) lole_record)[new PBString("datecreated"), PBBoolean.True];
                                            // Splits the creation timestamp into parts.
                                            // ldt_inp_date is the date alone at midnight, and
                                            // ldt_inp_time recombines that date with the time of
                                            // day.
                                            ld_created = PBSystemFunctions.Date((PBAny) ldt_created);
                                            ldt_inp_date = PBSystemFunctions.DateTime((PBAny) ld_created);
                                            lt_created = PBSystemFunctions.Time((PBAny) ldt_created);
                                            ldt_inp_time = PBSystemFunctions.DateTime(ld_created, lt_created);
                                            // The author location supplies the contact fields. The
                                            // blanks set next ensure a record without an author
                                            // does not reuse the previous record's contact
                                            // details.
                                            lole_author = (PBOleObject) (PBPowerObject) (lole_record).__invoke_method(new PBString("authorloc"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                                            ls_surname = PBString.DefaultValue;
                                            ls_given_names = PBString.DefaultValue;
                                            ls_pref_title = PBString.DefaultValue;
                                            ls_email = PBString.DefaultValue;
                                            ls_telephone = PBString.DefaultValue;
                                            ls_mobile = PBString.DefaultValue;
                                            ls_address = PBString.DefaultValue;
                                            if ((bool)(PBSystemFunctions.IsValid(lole_author) & !PBSystemFunctions.IsNull((PBAny) lole_author)))
                                            {
                                                // Each author value is cut with Left to a fixed
                                                // number of characters; a 60-character surname keeps
                                                // its first 50. The formatted address below is not
                                                // cut.
                                                ls_surname = PBSystemFunctions.Left((PBString) ((PBExtObject) lole_author)[new PBString("surname"), PBBoolean.True], (PBLong) new PBInt(50));
                                                ls_given_names = PBSystemFunctions.Left((PBString) ((PBExtObject) lole_author)[new PBString("givennames"), PBBoolean.True], (PBLong) new PBInt(35));
                                                ls_pref_title = PBSystemFunctions.Left((PBString) ((PBExtObject) lole_author)[new PBString("honorific"), PBBoolean.True], (PBLong) new PBInt(10));
                                                ls_email = PBSystemFunctions.Left((PBString) ((PBExtObject) lole_author)[new PBString("emailaddress"), PBBoolean.True], (PBLong) new PBInt(60));
                                                ls_work = PBSystemFunctions.Left((PBString) ((PBExtObject) lole_author)[new PBString("phoneno"), PBBoolean.True], (PBLong) new PBInt(15));
                                                // The raw phone number is truncated to 15 characters
                                                // before of_clean_phone_no sees it. The mobile
                                                // number goes through the same steps.
                                                ls_telephone = this.of_clean_phone_no(ls_work);
                                                ls_work = PBSystemFunctions.Left((PBString) ((PBExtObject) lole_author)[new PBString("mobileno"), PBBoolean.True], (PBLong) new PBInt(15));
                                                ls_mobile = this.of_clean_phone_no(ls_work);
                                                ls_address = (PBString) ((PBExtObject) lole_author)[new PBString("formattedaddress"), PBBoolean.True];
                                            }
                                            // A new request id is fetched for every valid record,
                                            // before the insert is attempted.
                                            ll_request_id = c__f_rs_set_next_no.f_rs_set_next_no();
                                            ls_work = new PBString("D");
                                            // AutoCommit is turned off so the insert stays pending
                                            // until the explicit Commit or Rollback below.
                                            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                                            IntPtr handle = PBSession.CurrentSession.rtthis;
                                            string[] strArray = new string[13];
                                            // The fragments interleave with the twelve bound
                                            // values in values1 order. The last value (D) lands in
                                            // data_source, and received_code gets the literal
                                            // DOCMGMT.
                                            strArray[0] = "insert INTO sr_web_input    (request_id,   inp_date,   inp_time,   given_names,   surname,   pref_title,   telephone,   e_mail,   mobile_no,   ref_no,   desc_issue,   data_source,   received_code)   VALUES (";
                                            strArray[1] = ",   ";
                                            strArray[2] = ",   ";
                                            strArray[3] = ",   ";
                                            strArray[4] = ",   ";
                                            strArray[5] = ",   ";
                                            strArray[6] = ",   ";
                                            strArray[7] = ",   ";
                                            strArray[8] = ",   ";
                                            strArray[9] = ",   ";
                                            strArray[10] = ",   ";
                                            strArray[11] = ",   ";
                                            strArray[12] = ",   'DOCMGMT')";
                                            IPBValue[] values1 = new IPBValue[12]
                                            {
                ll_request_id,
                ldt_inp_date,
                ldt_inp_time,
                ls_given_names,
                ls_surname,
                ls_pref_title,
                ls_telephone,
                ls_email,
                ls_mobile,
                ls_number,
                ls_title,
                ls_work
                                            };
                                            DBStatement prs = new DBStatement(strArray, values1);
                                            // A second array with the same twelve values, in the
                                            // same column order, is built and passed to Insert
                                            // alongside the statement.
                                            IPBValue[] values2 = new IPBValue[12];
                                            values1 = values2;
                                            values1[0] = ll_request_id;
                                            values1[1] = ldt_inp_date;
                                            values1[2] = ldt_inp_time;
                                            values1[3] = ls_given_names;
                                            values1[4] = ls_surname;
                                            values1[5] = ls_pref_title;
                                            values1[6] = ls_telephone;
                                            values1[7] = ls_email;
                                            values1[8] = ls_mobile;
                                            values1[9] = ls_number;
                                            values1[10] = ls_title;
                                            values1[11] = ls_work;
                                            PBSQL.Insert(handle, prs, values1, c__traveller.GetCurrentApplication().sqlca);
                                            // SQLCode 0 means the insert succeeded. Any other code
                                            // rolls back; the record keeps flag Y, so it still
                                            // matches the flag search on a later call.
                                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0)))
                                            {
                                                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                                // ll_row is the new 1-based slot. Each Extend call
                                                // grows the array to at least that size before a
                                                // field of that entry is set.
                                                ++ll_row;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).request_id = ll_request_id;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).ref_no = ls_number;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).desc_issue = ls_title;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).inp_date = ldt_inp_time;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).surname = ls_surname;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).given_names = ls_given_names;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).pref_title = ls_pref_title;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).email_address = ls_email;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).telephone = ls_telephone;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).mobile_no = ls_mobile;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).address_desc = ls_address;
                                                ((c__web_input_details) ((PBArray) la_details)[la_details.Extend((int) ll_row)]).how_received = new PBString("DOCMGMT");
                                                // The flag is cleared to N and saved only after the
                                                // commit, so a record is marked allocated only once
                                                // its row exists in sr_web_input.
                                                lole_record.__invoke_method(new PBString("setuserfield"), new PBUInt((ushort) 2), new PBUnboundedAnyArray(new PBAny[2]
                                                {
                  (PBAny) lole_field,
                  (PBAny) new PBString("N")
                                                }), PBBoolean.True);
                                                lole_record.__invoke_method(new PBString("save"), new PBUInt((ushort) 0), new PBUnboundedAnyArray(new PBAny[0]), PBBoolean.True);
                                            }
                                            else
                                                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                        }
                                        // Advances for every index, including records that were
                                        // skipped or rolled back.
                                        ++ll_index;
                                    }
                                }
                            }
                        }
                        // Releases the OLE links on the normal path. These variables hold the most
                        // recent search, record and author, plus the flag field definition.
                        if (!PBSystemFunctions.IsNull((PBAny) lole_search))
                            lole_search.disconnectObject();
                        if (!PBSystemFunctions.IsNull((PBAny) lole_record))
                            lole_record.disconnectObject();
                        // The author also needs an IsValid check, because authorloc may hand back
                        // an object that is not valid.
                        if ((bool)(PBSystemFunctions.IsValid(lole_author) & !PBSystemFunctions.IsNull((PBAny) lole_author)))
                            lole_author.disconnectObject();
                        if (!PBSystemFunctions.IsNull((PBAny) lole_field))
                            lole_field.disconnectObject();
                    }
                    catch (DivideByZeroException)
                    {
                        // Each of these .NET faults is mapped to a PowerBuilder runtime error, so
                        // the outer catch can handle all failures in one place.
                        PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
                        throw new Exception();
                    }
                    catch (NullReferenceException)
                    {
                        PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
                        throw new Exception();
                    }
                    catch (IndexOutOfRangeException)
                    {
                        PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
                        throw new Exception();
                    }
                }
                catch (PBRuntimeErrorE ex)
                {
                    // Any runtime error ends the run. ws_status is set to 0, and the message is
                    // prefixed with Trim Document Link Error; rows already committed stay in
                    // la_details.
                    pbRuntimeError = ex.E;
                    cWebInputList.ws_status = (PBLong) new PBInt(0);
                    cWebInputList.ws_message = new PBString("Trim Document Link Error ") + pbRuntimeError.GetMessage();
                }
                finally
                {
                    // The finally block repeats the disconnects so the OLE objects are also
                    // released when an error cuts the try block short.
                    if (!PBSystemFunctions.IsNull((PBAny) lole_search))
                        lole_search.disconnectObject();
                    if (!PBSystemFunctions.IsNull((PBAny) lole_record))
                        lole_record.disconnectObject();
                    if ((bool)(PBSystemFunctions.IsValid(lole_author) & !PBSystemFunctions.IsNull((PBAny) lole_author)))
                        lole_author.disconnectObject();
                    if (!PBSystemFunctions.IsNull((PBAny) lole_field))
                        lole_field.disconnectObject();
                }
            }
            // The details are copied whether the availability check passed or an error occurred.
            // An empty array gives an empty web_input_det.
            cWebInputList.web_input_det.AssignFrom(la_details);
            return cWebInputList;
        }
    }
