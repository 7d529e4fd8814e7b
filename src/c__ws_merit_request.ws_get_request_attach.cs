/*
 * Builds the attachment list for one request as a web-service result. The caller's credentials are
 * checked first through f_check_login, then the request's security group through
 * f_chk_data_secgroup. If either check fails, the result carries only ws_status and ws_message. If
 * both pass, it reads sr_new_attach rows through a second transaction built from sqlca's
 * connection settings, then assignment rows joined to sr_act_udf through sqlca. Each row is
 * appended to req_remark_dets under one shared counter. A final pass replaces each entry's officer
 * code with the value from f_rs_get_officer_name, and sqlca is disconnected unless the message
 * contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using DB = Sybase.PowerBuilder.DB;

    // nonvisual objects
    [Sybase.PowerBuilder.PBGroup(@"ws_merit_request", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_request_ws.pbl")]
    public partial class c__ws_merit_request : Sybase.PowerBuilder.PBNonVisualObject
    {
        // PowerScript
        #region PowerScript
        [Sybase.PowerBuilder.PBFunction(@"ws_get_request_attach", PBModifier.Public, PBFunctionType.Function)]
        public virtual c__request_remarks ws_get_request_attach(PBString user_id, PBString password, PBLong request_id)
        {
            // ll_actnid first holds the login status code and is later overwritten by each fetched
            // action_id. The status written on the failure paths is therefore read before either
            // cursor runs.
            PBLong ll_actnid = Sybase.PowerBuilder.PBLong.DefaultValue;
            // ll_count is the 1-based index of the current detail entry and is shared by both
            // cursor loops, so assignment rows land after the attachment rows. It is reused later
            // as the officer loop index and then as a string position.
            PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
            // ll_req_len holds the position of the last backslash in the attachment path, counted
            // from the end of the string.
            PBLong ll_req_len = Sybase.PowerBuilder.PBLong.DefaultValue;
            PBLong ll_num = Sybase.PowerBuilder.PBLong.DefaultValue;
            PBString ls_note_code = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_notecode = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_attachment = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_find_attach = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_find_resp = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_req_no = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_agency = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_official = Sybase.PowerBuilder.PBString.DefaultValue;
            PBString ls_classf = Sybase.PowerBuilder.PBString.DefaultValue;
            PBBoolean lb_validate = Sybase.PowerBuilder.PBBoolean.DefaultValue;
            PBDateTime ldt_assigned = Sybase.PowerBuilder.PBDateTime.DefaultValue;
            PBTransaction l_trans_ex = null;
            // The result object is created before any check so that every branch fills in and
            // returns the same instance.
            c__request_remarks lc_ws_get_req_remarks = (c__request_remarks)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));
            // copy constructors (to facilitate pass-by-value semantics of PB objects)
            c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            DB.DBCursor ldbc_note = null;
            DB.DBCursor ldbc_asgn = null;

            // The validated, ws_status, ws_message and data_group fields of this copy drive every
            // decision below.
            l_login_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
            lb_validate = l_login_result.validated;
            ll_actnid = l_login_result.ws_status;
            ls_req_no = PBSystemFunctions.String(request_id);
            ls_ws_message = l_login_result.ws_message;
            // On a failed login the result gets the login status and message, and no database work
            // is done.
            if (bool.Parse((lb_validate == new Sybase.PowerBuilder.PBBoolean(false)).ToString()))
            {
                lc_ws_get_req_remarks.ws_status = ll_actnid;
                lc_ws_get_req_remarks.ws_message = ls_ws_message;
            }
            else
            {
                // The request's data is read only when the security check of request_id against
                // the user's data_group returns true.
                if (bool.Parse((c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, l_login_result.data_group) == new Sybase.PowerBuilder.PBBoolean(true)).ToString()))
                {
                    // This second transaction copies DBMS, Database, ServerName and DBParm from
                    // sqlca. The sr_note_types lookups inside the first loop run on this
                    // connection rather than on sqlca, which is iterating the cursor.
                    l_trans_ex = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
                    l_trans_ex.DBMS = ((c__traveller)PBApplication.GetCurrentApplication()).sqlca.DBMS;
                    l_trans_ex.Database = ((c__traveller)PBApplication.GetCurrentApplication()).sqlca.Database;
                    l_trans_ex.ServerName = ((c__traveller)PBApplication.GetCurrentApplication()).sqlca.ServerName;
                    l_trans_ex.DBParm = ((c__traveller)PBApplication.GetCurrentApplication()).sqlca.DBParm;
                    // Connects l_trans_ex. This must happen before the note-type Select inside the
                    // loop; the connection is closed again right after the first cursor.
                    Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_trans_ex, ((c__traveller)Sybase.PowerBuilder.PBApplication.GetCurrentApplication()).FreeDBLibraries);
                    lc_ws_get_req_remarks.request_id = request_id;
                    // Reads the system type from the APPLICATION/SYSTEMTYPE setting, with "S" as
                    // the default, and uses it as the sr_site_setup key.
                    ls_classf = c__f_rs_get_ini_value.f_rs_get_ini_value(new Sybase.PowerBuilder.PBString(@"APPLICATION"), new Sybase.PowerBuilder.PBString(@"SYSTEMTYPE"), new Sybase.PowerBuilder.PBString(@"S"));
                    #region sr_site_setup
                    // Output slots follow the select list: t_entity goes to ls_notecode, t_actn to
                    // ls_official and t_officer to ls_agency.
                    Sybase.PowerBuilder.IPBValue[] site_values = new Sybase.PowerBuilder.IPBValue[] { ls_notecode, ls_official, ls_agency };
                    DB.DBStatement lst_site_setup = new DB.DBStatement(new DB.DBStatement(new string[] { @"select t_entity,t_actn,t_officer
    from sr_site_setup
    where system_code = ", @" " }, new Sybase.PowerBuilder.IPBValue[] { ls_classf }), new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) });
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_site_setup, new Sybase.PowerBuilder.IPBValue[] { ls_classf }, site_values, new Sybase.PowerBuilder.PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
                    ls_notecode = (PBString)site_values[0];
                    ls_official = (PBString)site_values[1];
                    ls_agency = (PBString)site_values[2];
                    #endregion
                    // Null site values become empty strings so the string handling that follows
                    // works on real values.
                    if (bool.Parse(PBSystemFunctions.IsNull(ls_notecode).ToString()))
                        ls_notecode = new PBString("");
                    if (bool.Parse(PBSystemFunctions.IsNull(ls_official).ToString()))
                        ls_official = new PBString("");
                    #region sr_new_attach
                    // Lists the request's attachment notes newest first, ordered by note_time and
                    // then note_date, with request_id bound into the WHERE clause.
                    ldbc_note = new DB.DBCursor(@"__DBVARPrefix_c4", new string[] { @"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code
    FROM sr_new_attach
    WHERE (sr_new_attach.request_id = ", @")
   ORDER BY note_time DESC,note_date DESC " }, new Sybase.PowerBuilder.IPBValue[] { request_id }, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
                    if (ldbc_note == null)
                    {
                        ldbc_note = new DB.DBCursor(@"__DBVARPrefix_c4", new string[] { @"   SELECT action_id,note_code,note_time,note_desc,doc_name,officer_code
    FROM sr_new_attach
    WHERE (sr_new_attach.request_id = ", @")
   ORDER BY note_time DESC,note_date DESC " }, new Sybase.PowerBuilder.IPBValue[] { request_id }, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
                    }
                    // The do-while fetches before testing SQLCode, so the loop ends on the first
                    // fetch that does not return 0, such as end of rows.
                    DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_note);
                    do
                    {
                        // Fetch slots follow the select list: action_id, note_code, note_time,
                        // note_desc (into ls_agency), doc_name (into ls_attachment) and
                        // officer_code (into ls_official).
                        Sybase.PowerBuilder.IPBValue[] note_values = new Sybase.PowerBuilder.IPBValue[] { ll_actnid, ls_note_code, ldt_assigned, ls_agency, ls_attachment, ls_official };
                        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_note, new DB.DBStatement(new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String }, note_values);
                        ll_actnid = (PBLong)note_values[0];
                        ls_note_code = (PBString)note_values[1];
                        ldt_assigned = (PBDateTime)note_values[2];
                        ls_agency = (PBString)note_values[3];
                        ls_attachment = (PBString)note_values[4];
                        ls_official = (PBString)note_values[5];
                        // Only a successful fetch adds an entry, so the failing fetch that ends
                        // the loop adds nothing.
                        if (bool.Parse((((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)).ToString()))
                        {
                            ll_count++;
                            // Each field write targets entry ll_count. Both cursors label their
                            // entries with note_type "Attachment".
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].action_id = ll_actnid;
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].note_type = new PBString("Attachment");
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].note_datetime = ldt_assigned;
                            // type_values starts with this empty string, which is how the code
                            // tells that the lookup gave no usable note name.
                            ls_find_resp = new PBString("");
                            Sybase.PowerBuilder.IPBValue[] type_values = new Sybase.PowerBuilder.IPBValue[] { ls_find_resp };
                            DB.DBStatement lst_note_types = new DB.DBStatement(new DB.DBStatement(new string[] { @"select note_name
    from sr_note_types
    where note_code = ", @" " }, new Sybase.PowerBuilder.IPBValue[] { ls_note_code }), new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false) });
                            // Runs on l_trans_ex, not sqlca, while the note cursor is still open
                            // on sqlca.
                            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lst_note_types, new Sybase.PowerBuilder.IPBValue[] { ls_note_code }, type_values, new PBDataType[] { PBDataType.String }, l_trans_ex);
                            ls_find_resp = (PBString)type_values[0];
                            // The note code is replaced by its name only when the name is neither
                            // null nor empty. A code with no usable name is kept as the sub_type.
                            if (bool.Parse((!(PBSystemFunctions.IsNull(ls_find_resp) | ls_find_resp == new Sybase.PowerBuilder.PBString(""))).ToString()))
                            {
                                ls_note_code = ls_find_resp;
                            }
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].sub_type = ls_note_code;
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].officer = ls_official;
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].attachment = ls_attachment;
                            // Extracts the file name by reversing the path, cutting before the
                            // first backslash and reversing back. For example, "C:\docs\plan.pdf"
                            // reverses to "fdp.nalp\scod\:C", the backslash is at 9, Mid(1, 8)
                            // gives "fdp.nalp", and that reverses to "plan.pdf". A path with no
                            // backslash is used whole, and an empty path leaves the name empty.
                            ls_find_attach = ls_attachment;
                            if (bool.Parse((ls_attachment != new Sybase.PowerBuilder.PBString("")).ToString()))
                            {
                                ls_find_attach = PBSystemFunctions.Reverse(ls_attachment);
                                ll_req_len = PBSystemFunctions.Pos(ls_find_attach, new Sybase.PowerBuilder.PBString("\\"), new Sybase.PowerBuilder.PBLong(1));
                                if (bool.Parse((ll_req_len > new PBInt(0)).ToString()))
                                {
                                    ls_find_attach = PBSystemFunctions.Mid(ls_find_attach, new Sybase.PowerBuilder.PBLong(1), ll_req_len - new PBInt(1));
                                    ls_find_attach = PBSystemFunctions.Reverse(ls_find_attach);
                                }
                                else
                                {
                                    ls_find_attach = ls_attachment;
                                }
                            }
                            // A description containing "@" is replaced by the extracted file name.
                            // For example, a note_desc of "a@b" with a doc_name of "C:\x\y.txt"
                            // yields a description of "y.txt".
                            if (bool.Parse((PBSystemFunctions.Pos(ls_agency, new Sybase.PowerBuilder.PBString("@"), new Sybase.PowerBuilder.PBLong(1)) > new Sybase.PowerBuilder.PBLong(0)).ToString()))
                            {
                                ls_agency = ls_find_attach;
                            }
                            // The description is always stored Base64-encoded through
                            // f_encode_base64_string.
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].description = c__f_encode_base64_string.f_encode_base64_string(ls_agency);
                        }
                    } while (bool.Parse((((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)).ToString()));
                    // Closing the cursor and stopping l_trans_ex ends the note-name lookups; the
                    // second cursor uses only sqlca.
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_note);
                    Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_trans_ex);
                    #endregion
                    #region sr_assigned_to,sr_requests,sr_act_udf
                    // Lists the request's assignment actions with their 'G'-type value from
                    // sr_act_udf. Because u.udf_type is tested in the WHERE clause, actions with
                    // no matching sr_act_udf row drop out despite the outer join.
                    ldbc_asgn = new DB.DBCursor(@"__DBVARPrefix_c5", new string[] { @"   select a.action_id,a.assign_time,u.data_value,a.responsible_code
    from sr_assigned_to a left outer join sr_requests r on r.request_id = a.request_id
    left outer join sr_act_udf u on a.action_id = u.action_id
    where u.udf_type = 'G' and r.request_id = ", @" " }, new Sybase.PowerBuilder.IPBValue[] { request_id }, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
                    if (ldbc_asgn == null)
                    {
                        ldbc_asgn = new DB.DBCursor(@"__DBVARPrefix_c5", new string[] { @"   select a.action_id,a.assign_time,u.data_value,a.responsible_code
    from sr_assigned_to a left outer join sr_requests r on r.request_id = a.request_id
    left outer join sr_act_udf u on a.action_id = u.action_id
    where u.udf_type = 'G' and r.request_id = ", @" " }, new Sybase.PowerBuilder.IPBValue[] { request_id }, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
                    }
                    DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_asgn);
                    do
                    {
                        // Fetch slots are action_id, assign_time, data_value (into ls_attachment)
                        // and responsible_code (into ls_official).
                        Sybase.PowerBuilder.IPBValue[] asgn_values = new Sybase.PowerBuilder.IPBValue[] { ll_actnid, ldt_assigned, ls_attachment, ls_official };
                        Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_asgn, new DB.DBStatement(new DB.DBOutputVarInfo[] { new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false), new DB.DBOutputVarInfo(false) }, DB.DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.DateTime, PBDataType.String, PBDataType.String }, asgn_values);
                        ll_actnid = (PBLong)asgn_values[0];
                        ldt_assigned = (PBDateTime)asgn_values[1];
                        ls_attachment = (PBString)asgn_values[2];
                        ls_official = (PBString)asgn_values[3];
                        if (bool.Parse((((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)).ToString()))
                        {
                            // Numbering continues from the first loop. For example, after three
                            // attachment rows, the first assignment row becomes entry 4.
                            ll_count++;
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].action_id = ll_actnid;
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].note_type = new PBString("Attachment");
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].note_datetime = ldt_assigned;
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].attachment = ls_attachment;
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].officer = ls_official;
                            // These entries get sub_type "UDF" and no description.
                            lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].sub_type = new PBString("UDF");
                            // Only this loop sets file_name, using the same backslash trimming as
                            // above. When data_value is empty, file_name is left unset.
                            if (bool.Parse((ls_attachment != new Sybase.PowerBuilder.PBString("")).ToString()))
                            {
                                ls_find_attach = PBSystemFunctions.Reverse(ls_attachment);
                                ll_req_len = PBSystemFunctions.Pos(ls_find_attach, new Sybase.PowerBuilder.PBString("\\"), new Sybase.PowerBuilder.PBLong(1));
                                if (bool.Parse((ll_req_len > new PBInt(0)).ToString()))
                                {
                                    ls_find_attach = PBSystemFunctions.Mid(ls_find_attach, new Sybase.PowerBuilder.PBLong(1), ll_req_len - new PBInt(1));
                                    ls_find_attach = PBSystemFunctions.Reverse(ls_find_attach);
                                }
                                else
                                {
                                    ls_find_attach = ls_attachment;
                                }
                                lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].file_name = ls_find_attach;
                            }
                        }
                    } while (bool.Parse((((c__traveller)PBApplication.GetCurrentApplication()).sqlca.SQLCode == new Sybase.PowerBuilder.PBLong(0)).ToString()));
                    Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldbc_asgn);
                    #endregion
                    // Walks entries 1 through UpperBound and replaces each officer code with the
                    // result of f_rs_get_officer_name. With no rows the upper bound is 0 and the
                    // loop body never runs.
                    ll_count = new PBInt(1);
                    while (bool.Parse((ll_count <= PBSystemFunctions.UpperBound(lc_ws_get_req_remarks.req_remark_dets)).ToString()))
                    {
                        lc_ws_get_req_remarks.req_remark_dets[lc_ws_get_req_remarks.req_remark_dets.Extend((int)ll_count)].officer = c__f_rs_get_officer_name.f_rs_get_officer_name(lc_ws_get_req_remarks.req_remark_dets[ll_count].officer);
                        ll_count += new PBInt(1);
                    }
                }
                else
                {
                    // The status returned here is still the login status, since neither cursor has
                    // run.
                    ls_ws_message = new PBString("Inadequate Data Security to view request.");
                    lc_ws_get_req_remarks.ws_status = ll_actnid;
                    lc_ws_get_req_remarks.ws_message = ls_ws_message;
                }
                // ll_count now holds the position of "database" in the message. On the success
                // path this is the login's own message.
                ll_count = PBSystemFunctions.Pos(ls_ws_message, new Sybase.PowerBuilder.PBString("database"), new Sybase.PowerBuilder.PBLong(1));
                if (bool.Parse((ll_count == new Sybase.PowerBuilder.PBLong(0)).ToString()))
                {
                    // Disconnects sqlca only when the message does not contain "database".
                    Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ((c__traveller)PBApplication.GetCurrentApplication()).sqlca);
                }
            }
            // Every branch returns this object, whether it was filled with details or only with a
            // status and message.
            return lc_ws_get_req_remarks;
        }
        #endregion
    }
