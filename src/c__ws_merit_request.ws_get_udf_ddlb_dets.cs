/*
 * Exposes two web-service calls on the merit-request object, each taking a user id and password
 * and returning a result object with status and message fields. Both first call f_check_login.
 * When the login is not validated, they copy its status and message into the result and skip all
 * database work. Otherwise they read from the application's shared SQLCA transaction through
 * cursors: one returns the look_name values for a lookup type, and the other builds comment
 * details for a request, looking up names per row. Both end by stopping SQLCA unless the login
 * message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_request : global::Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Returns the look_name values from sr_look_det for the given look_type, in ascending order,
    /// as the udf_ddlb_det array of a new c__udf_ddlb_list. The same list object is returned on
    /// both paths, so callers always check ws_status and ws_message rather than testing for null.
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunctionAttribute("ws_get_udf_ddlb_dets", global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__udf_ddlb_list ws_get_udf_ddlb_dets(global::Sybase.PowerBuilder.PBString user_id, global::Sybase.PowerBuilder.PBString password, global::Sybase.PowerBuilder.PBString look_type)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_look_name = PBString.DefaultValue;
        PBUnboundedStringArray ls_look_names = new PBUnboundedStringArray();
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        // Created up front so the failed-login branch can fill in status and message and still
        // return a usable object.
        c__udf_ddlb_list lnv_list = (c__udf_ddlb_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__udf_ddlb_list));

        c__login_result lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login.validated;
        ll_status = lnv_login.ws_status;
        ls_message = lnv_login.ws_message;

        // A failed login returns only the login's status and message, and no SQL is run. On
        // success, ws_status and ws_message are left at their defaults.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            lnv_list.ws_status = ll_status;
            lnv_list.ws_message = ls_message;
        }
        else
        {
            // This runtime handle is passed to every PBSQL call below.
            IntPtr lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            PBTransaction ltr_sqlca = c__traveller.GetCurrentApplication().sqlca;

            // The two fragments surround the one bound argument, so the query reads where
            // look_type = <look_type> followed by the order by.
            string[] ls_cursor_sql = new string[]
            {
                "   select look_name    from sr_look_det    where look_type = ",
                "    order by look_name asc "
            };
            IPBValue[] lv_cursor_args = new IPBValue[] { (IPBValue)(object)look_type };
            DBCursor lc_looks = new DBCursor("__DBVARPrefix_c1", ls_cursor_sql, lv_cursor_args, ltr_sqlca);

            PBSQL.Open(lp_rtthis, lc_looks);
            // Seeded to zero so the while test lets the first fetch run.
            ll_sqlcode = (PBLong)new PBInt(0);
            while ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
            {
                IPBValue[] lv_into = new IPBValue[] { (IPBValue)(object)ls_look_name };
                DBStatement lst_fetch = new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next);
                PBSQL.Fetch(lp_rtthis, lc_looks, lst_fetch, new PBDataType[] { PBDataType.String }, lv_into);
                ls_look_name = (PBString)(object)lv_into[0];

                // Any nonzero SQLCode, whether from running out of rows or from an error, ends the
                // loop, and the row from that fetch is not stored.
                ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
                {
                    // ll_count starts at 0 and is incremented before Extend, so the array is
                    // 1-based. For example, three rows fill elements 1, 2 and 3, and the fourth
                    // fetch fails and exits the loop.
                    ll_count++;
                    ((PBArray)ls_look_names)[ls_look_names.Extend((int)ll_count)] = ls_look_name;
                }
            }
            PBSQL.Close(lp_rtthis, lc_looks);

            // If the cursor returns no rows, the list gets an empty array.
            lnv_list.udf_ddlb_det.AssignFrom(ls_look_names);

            // Pos returns 0 when "database" does not appear in the login message, and only in that
            // case is SQLCA disconnected.
            ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
            if ((bool)(ll_pos == (PBLong)new PBInt(0)))
            {
                PBSQL.Stop(lp_rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return lnv_list;
    }

    /// <summary>
    /// Returns the comments for one request, newest first, as req_remark_dets on a new
    /// c__request_remarks. Each detail carries the note fields, a Base64-encoded comment, an
    /// officer name, and an action name where one exists. Failed login and failed data-security
    /// checks both return only status and message.
    /// </summary>
    [global::Sybase.PowerBuilder.PBFunctionAttribute("ws_get_request_comments", global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__request_remarks ws_get_request_comments(global::Sybase.PowerBuilder.PBString user_id, global::Sybase.PowerBuilder.PBString password, global::Sybase.PowerBuilder.PBLong request_id)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_row = PBLong.DefaultValue;
        PBLong ll_action_id = PBLong.DefaultValue;
        PBLong ll_key_id = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_key_type = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_comment_txt = PBString.DefaultValue;
        PBString ls_key_code = PBString.DefaultValue;
        PBString ls_entity = PBString.DefaultValue;
        PBString ls_actn = PBString.DefaultValue;
        PBString ls_officer = PBString.DefaultValue;
        PBString ls_system_code = PBString.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBString ls_reason_assigned = PBString.DefaultValue;
        PBString ls_assign_name = PBString.DefaultValue;
        PBString ls_key_class = PBString.DefaultValue;
        PBString ls_officer_name = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBDateTime ldt_key_time = PBDateTime.DefaultValue;
        c__request_remarks lnv_remarks = (c__request_remarks)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_remarks));

        c__login_result lnv_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_validated = lnv_login.validated;
        ll_status = lnv_login.ws_status;
        ls_request_id = PBSystemFunctions.String((PBAny)request_id);
        ls_message = lnv_login.ws_message;

        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            lnv_remarks.ws_status = ll_status;
            lnv_remarks.ws_message = ls_message;
        }
        else
        {
            IntPtr lp_rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;
            PBTransaction ltr_sqlca = c__traveller.GetCurrentApplication().sqlca;

            // A second transaction is built from SQLCA's connection settings. The per-row lookups
            // run on it, so they do not overwrite SQLCA.SQLCode, which the do-while condition
            // reads to decide whether the comment cursor has more rows.
            PBTransaction ltr_lookup = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            ltr_lookup.Database = ltr_sqlca.Database;
            ltr_lookup.DBMS = ltr_sqlca.DBMS;
            ltr_lookup.LogID = ltr_sqlca.LogID;
            ltr_lookup.LogPass = ltr_sqlca.LogPass;
            ltr_lookup.DBParm = ltr_sqlca.DBParm;
            PBSQL.Start(lp_rtthis, ltr_lookup, c__traveller.GetCurrentApplication().FreeDBLibraries);

            if ((bool)(c__f_chk_data_secgroup.f_chk_data_secgroup(request_id, lnv_login.data_group) == new PBBoolean(true)))
            {
                lnv_remarks.request_id = request_id;
                ls_system_code = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));

                IPBValue[] lv_site_into = new IPBValue[] { (IPBValue)(object)ls_entity, (IPBValue)(object)ls_actn, (IPBValue)(object)ls_officer };
                IPBValue[] lv_site_args = new IPBValue[] { (IPBValue)(object)ls_system_code };
                DBStatement lst_site = new DBStatement(
                    new DBStatement(new string[] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " }, lv_site_args),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                PBSQL.Select(lp_rtthis, lst_site, lv_site_args, lv_site_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, ltr_sqlca);
                ls_entity = (PBString)(object)lv_site_into[0];
                ls_actn = (PBString)(object)lv_site_into[1];
                ls_officer = (PBString)(object)lv_site_into[2];
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_entity))
                {
                    ls_entity = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_actn))
                {
                    ls_actn = new PBString("");
                }

                // The query selects comments recorded against the request itself (key_code equal
                // to the request id, class 'R') and comments recorded against any of its assigned
                // actions. For the second group, key_code matches an action_id converted to char
                // from sr_assigned_to, with class 'A' or 'Y'. The first argument is the request id
                // as a string and the second is the numeric id.
                string[] ls_cursor_sql = new string[]
                {
                    "   SELECT key_id,key_code,key_time,key_type,responsible_code,comment_txt,key_class    FROM sr_comments    where (key_code = ",
                    " and key_class = 'R')or (key_code in (Select convert (char,action_id)from sr_assigned_to where request_id = ",
                    ")and key_class in ('A','Y'))   order by key_time desc "
                };
                IPBValue[] lv_cursor_args = new IPBValue[] { (IPBValue)(object)ls_request_id, (IPBValue)(object)request_id };
                DBCursor lc_comments = new DBCursor("__DBVARPrefix_c1", ls_cursor_sql, lv_cursor_args, ltr_sqlca);

                PBSQL.Open(lp_rtthis, lc_comments);
                // The do-while always runs at least one fetch. The final fetch returns a nonzero
                // SQLCode, adds nothing, and ends the loop.
                do
                {
                    IPBValue[] lv_fetch_into = new IPBValue[]
                    {
                        (IPBValue)(object)ll_key_id,
                        (IPBValue)(object)ls_key_code,
                        (IPBValue)(object)ldt_key_time,
                        (IPBValue)(object)ls_key_type,
                        (IPBValue)(object)ls_responsible_code,
                        (IPBValue)(object)ls_comment_txt,
                        (IPBValue)(object)ls_key_class
                    };
                    DBOutputVarInfo[] lv_fetch_info = new DBOutputVarInfo[7];
                    for (int li_col = 0; li_col < lv_fetch_info.Length; li_col++)
                    {
                        lv_fetch_info[li_col] = new DBOutputVarInfo(false);
                    }
                    DBStatement lst_fetch = new DBStatement(lv_fetch_info, DBFetchDirection.Next);
                    PBDataType[] lv_fetch_types = new PBDataType[]
                    {
                        PBDataType.Long,
                        PBDataType.String,
                        PBDataType.DateTime,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String
                    };
                    PBSQL.Fetch(lp_rtthis, lc_comments, lst_fetch, lv_fetch_types, lv_fetch_into);
                    ll_key_id = (PBLong)(object)lv_fetch_into[0];
                    ls_key_code = (PBString)(object)lv_fetch_into[1];
                    ldt_key_time = (PBDateTime)(object)lv_fetch_into[2];
                    ls_key_type = (PBString)(object)lv_fetch_into[3];
                    ls_responsible_code = (PBString)(object)lv_fetch_into[4];
                    ls_comment_txt = (PBString)(object)lv_fetch_into[5];
                    ls_key_class = (PBString)(object)lv_fetch_into[6];

                    // Only a successful fetch adds a detail. ll_row starts at 0, so the details
                    // array is filled from element 1.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        ll_row++;
                        c__request_remark_details lnv_detail = (c__request_remark_details)((PBArray)lnv_remarks.req_remark_dets)[lnv_remarks.req_remark_dets.Extend((int)ll_row)];

                        // A key_code that differs from the request id is treated as an action id.
                        // For example, for request 42, key_code "42" gives action_id 0, and
                        // key_code "1057" gives 1057. That action_id decides whether the
                        // assignment lookups below run.
                        if ((bool)(ls_key_code != ls_request_id))
                        {
                            lnv_detail.action_id = PBSystemFunctions.Long((PBAny)ls_key_code);
                            ll_action_id = PBSystemFunctions.Long((PBAny)ls_key_code);
                        }
                        else
                        {
                            lnv_detail.action_id = (PBLong)new PBInt(0);
                            ll_action_id = (PBLong)new PBInt(0);
                        }
                        lnv_detail.note_id = ll_key_id;
                        lnv_detail.note_class = ls_key_class;
                        lnv_detail.note_type = new PBString("Comment");
                        lnv_detail.note_datetime = ldt_key_time;
                        lnv_detail.sub_type = ls_key_type;
                        // The comment text is Base64-encoded before it goes into the result, so
                        // callers must decode it.
                        lnv_detail.comment = c__f_encode_base64_string.f_encode_base64_string(ls_comment_txt);

                        IPBValue[] lv_officer_into = new IPBValue[] { (IPBValue)(object)ls_surname, (IPBValue)(object)ls_given_names };
                        IPBValue[] lv_officer_args = new IPBValue[] { (IPBValue)(object)ls_responsible_code };
                        DBStatement lst_officer = new DBStatement(
                            new DBStatement(new string[] { "select surname,given_names     from sr_responsible    where responsible_code = ", " " }, lv_officer_args),
                            new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                        // Run on ltr_lookup to keep SQLCA's cursor status intact. Null columns are
                        // replaced with empty strings so the concatenation below does not produce
                        // null.
                        PBSQL.Select(lp_rtthis, lst_officer, lv_officer_args, lv_officer_into, new PBDataType[] { PBDataType.String, PBDataType.String }, ltr_lookup);
                        ls_surname = (PBString)(object)lv_officer_into[0];
                        ls_given_names = (PBString)(object)lv_officer_into[1];
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                        {
                            ls_surname = new PBString("");
                        }
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                        {
                            ls_given_names = new PBString("");
                        }
                        // Given names and surname are joined with a space and trimmed. For
                        // example, "Ann" and "" give "Ann", and "" and "" give "", which falls
                        // back to the raw responsible_code.
                        ls_officer_name = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
                        if ((bool)(ls_officer_name == new PBString("")))
                        {
                            ls_officer_name = ls_responsible_code;
                        }
                        lnv_detail.officer = ls_officer_name;

                        // Only action comments have an assignment. Request-level comments, where
                        // action_id is 0, keep the default action_name.
                        if ((bool)(ll_action_id > (PBLong)new PBInt(0)))
                        {
                            IPBValue[] lv_reason_into = new IPBValue[] { (IPBValue)(object)ls_reason_assigned };
                            IPBValue[] lv_reason_args = new IPBValue[] { (IPBValue)(object)ll_action_id };
                            DBStatement lst_reason = new DBStatement(
                                new DBStatement(new string[] { "select reason_assigned     from sr_assigned_to    where action_id = ", " " }, lv_reason_args),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                            PBSQL.Select(lp_rtthis, lst_reason, lv_reason_args, lv_reason_into, new PBDataType[] { PBDataType.String }, ltr_lookup);
                            ls_reason_assigned = (PBString)(object)lv_reason_into[0];
                            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_reason_assigned))
                            {
                                ls_reason_assigned = new PBString("");
                            }

                            // An empty or null reason skips the name lookup, and action_name stays
                            // at its default.
                            if ((bool)(ls_reason_assigned != new PBString("")))
                            {
                                IPBValue[] lv_assign_into = new IPBValue[] { (IPBValue)(object)ls_assign_name };
                                IPBValue[] lv_assign_args = new IPBValue[] { (IPBValue)(object)ls_reason_assigned };
                                DBStatement lst_assign = new DBStatement(
                                    new DBStatement(new string[] { "select assign_name     from view_sr_actn_reqd    where assign_code = ", " " }, lv_assign_args),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                                // A null assign_name becomes "", so action_name is set to an empty
                                // string rather than null when the view has no match.
                                PBSQL.Select(lp_rtthis, lst_assign, lv_assign_args, lv_assign_into, new PBDataType[] { PBDataType.String }, ltr_lookup);
                                ls_assign_name = (PBString)(object)lv_assign_into[0];
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_assign_name))
                                {
                                    ls_assign_name = new PBString("");
                                }
                                lnv_detail.action_name = ls_assign_name;
                            }
                        }
                    }
                } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)));
                PBSQL.Close(lp_rtthis, lc_comments);
            }
            else
            {
                // The login status is returned together with this message, and no comment rows are
                // added.
                ls_message = new PBString("Inadequate Data Security to view request.");
                lnv_remarks.ws_status = ll_status;
                lnv_remarks.ws_message = ls_message;
            }

            PBSQL.Stop(lp_rtthis, ltr_lookup);

            // In the refused-security case this message contains no "database", so SQLCA is
            // stopped. Otherwise the decision follows the login message, the same as in
            // ws_get_udf_ddlb_dets.
            ll_pos = PBSystemFunctions.Pos(ls_message, new PBString("database"));
            if ((bool)(ll_pos == (PBLong)new PBInt(0)))
            {
                PBSQL.Stop(lp_rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return lnv_remarks;
    }
}
