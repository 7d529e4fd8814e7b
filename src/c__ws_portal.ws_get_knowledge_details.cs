/*
 * Serves a portal request for help and knowledge notes: it checks the caller's credentials, reads
 * three tables, gathers the rows into a datastore, sorts them by category and returns them as a
 * c__knowledge_list. Help text from sr_serv_prov_hlp and sr_help_texts is stored in numbered
 * parts, and each run of parts that begins with part 1 is joined into one note. Each
 * sr_portal_know row becomes its own entry, with officer and action names looked up through the
 * application transaction. One counter, ll_count, runs across all three loops, so each query adds
 * rows after the ones before it. A failed login returns only the login status and message.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Empty or null service_code, request_code and function_code mean no filter on that column,
    /// except that function_code then matches only 'ALL' in the second and third queries. The
    /// user_id and password go only to f_portal_login.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_knowledge_details", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__knowledge_list ws_get_knowledge_details(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString service_code, Sybase.PowerBuilder.PBString request_code, Sybase.PowerBuilder.PBString function_code)
    {
        PBLong ll_status = PBLong.DefaultValue;
        // ll_count is the datastore row currently being filled. It starts at zero and is shared by
        // all three fetch loops, then reused as the loop index when the results are copied out.
        PBLong ll_count = PBLong.DefaultValue;
        PBLong ll_number = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString ls_user_type = PBString.DefaultValue;
        PBString ls_portal_id = PBString.DefaultValue;
        PBString ls_actn_reqd_name = PBString.DefaultValue;
        PBString ls_conv = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_actn_comp_name = PBString.DefaultValue;
        PBString ls_category = PBString.DefaultValue;
        PBString ls_notes = PBString.DefaultValue;
        PBString ls_notes_concat = PBString.DefaultValue;
        PBString ls_actn_reqd = PBString.DefaultValue;
        PBString ls_actn_comp = PBString.DefaultValue;
        PBString ls_prep_by = PBString.DefaultValue;
        PBString ls_prep_by_name = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_sql_where = PBString.DefaultValue;
        PBString sqlstr = PBString.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        PBDateTime ldtm_prep_date = PBDateTime.DefaultValue;
        PBDataStore ds_knowledge = null;
        c__portal_login luo_knowledge;
        c__knowledge_list lstr_results;
        PBTransaction my_trans = null;
        PBTransaction my_trans2 = null;
        DBCursor dynamicCursor1 = null;
        DBCursor dynamicCursor2 = null;
        DBCursor dynamicCursor3 = null;
        IPBValue[] lv_values;
        luo_knowledge = (c__portal_login)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        lstr_results = (c__knowledge_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__knowledge_list));
        // The login result is cloned, and its validated flag, status, message, user type and
        // portal id are copied into locals. The message is checked again at the end, when deciding
        // whether to disconnect sqlca.
        luo_knowledge = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
        lb_validated = luo_knowledge.s_validated;
        ll_status = luo_knowledge.ws_status;
        ls_message = luo_knowledge.ws_message;
        ls_user_type = luo_knowledge.s_user_type;
        ls_portal_id = luo_knowledge.s_portal_id;
        // On a failed login, only the message and status are passed back, and knowledge_dets stays
        // empty.
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            lstr_results.ws_message = ls_message;
            lstr_results.ws_status = ll_status;
        }
        else
        {
            // The datastore acts as a scratch table. Rows are written into it by index and read
            // back after sorting.
            ds_knowledge = (PBDataStore)this.CreateInstance(typeof(PBDataStore));
            ds_knowledge.DataObject = new PBString("d_knowledge_list");
            ds_knowledge.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
            // my_trans copies the connection settings of the application's sqlca and opens its own
            // connection, which the three cursors below use. The name lookups inside the third
            // loop still go through sqlca.
            my_trans = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            my_trans.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            my_trans.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            my_trans.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
            my_trans.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
            my_trans.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            Sybase.PowerBuilder.DB.PBSQL.Start((PBSession.CurrentSession).rtthis, my_trans, c__traveller.GetCurrentApplication().FreeDBLibraries);
            // my_trans2 is set up and connected the same way as my_trans, and it is disconnected
            // after the third loop.
            my_trans2 = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            my_trans2.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            my_trans2.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            my_trans2.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
            my_trans2.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
            my_trans2.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            Sybase.PowerBuilder.DB.PBSQL.Start((PBSession.CurrentSession).rtthis, my_trans2, c__traveller.GetCurrentApplication().FreeDBLibraries);
            // The first query reads only area-wide help rows, where both area_code and
            // subarea_code are 'ALL'. Its optional filter is appended after this WHERE, which is
            // why the fragment starts with "and".
            sqlstr = new PBString("select part_text, part_no, service_code from sr_serv_prov_hlp where area_code = 'ALL' and subarea_code = 'ALL' ");
            // The filter is applied only when service_code is neither null nor empty. Single
            // quotes are doubled before the value is placed in the SQL text, so O'Neil becomes
            // 'O''Neil'.
            if ((bool)(!((PBSystemFunctions.IsNull((PBAny)service_code)) | service_code == new PBString(""))))
            {
                ls_sql_where = new PBString("and service_code = '") + new PBString(service_code.Value.Replace("'", "''")) + new PBString("' ");
            }
            // With service_code "X", the statement ends "... subarea_code = 'ALL' and service_code
            // = 'X'  order by service_code, area_code, subarea_code". The ordering keeps the parts
            // of each note together in sequence.
            sqlstr = sqlstr + ls_sql_where + new PBString(" order by service_code, area_code, subarea_code");
            // The cursor is declared on the dynamic staging area sqlsa, prepared against my_trans,
            // and then opened.
            dynamicCursor1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
            Sybase.PowerBuilder.DB.PBSQL.Prepare((PBSession.CurrentSession).rtthis, c__traveller.GetCurrentApplication().sqlsa, sqlstr.Value, my_trans);
            if (dynamicCursor1 == null)
            {
                dynamicCursor1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
            }
            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3((PBSession.CurrentSession).rtthis, dynamicCursor1, new DBStatement("__DBVARPrefix_c1"), null);
            // Each pass fetches one row, and the loop continues only while SQLCode is 0. The end
            // of data, or an error, ends it, and that last fetch writes nothing because of the
            // check inside the loop.
            do
            {
                // Fetch writes into lv_values, so the array is rebuilt around the current
                // variables on every pass and each value is copied back out after the fetch.
                lv_values = new IPBValue[] {ls_notes_concat, ll_number, ls_conv};
                Sybase.PowerBuilder.DB.PBSQL.Fetch((PBSession.CurrentSession).rtthis, dynamicCursor1, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.String}, lv_values);
                ls_notes_concat = (PBString)lv_values[0];
                ll_number = (PBLong)lv_values[1];
                ls_conv = (PBString)lv_values[2];
                if ((bool)(my_trans.SQLCode == (PBLong)new PBInt(0)))
                {
                    // Part 1 starts a new datastore row and a new note. Each later part adds to
                    // that note. For example, parts (1,"A"), (2,"B"), (1,"C") leave row 1 holding
                    // "AB" and row 2 holding "C".
                    if ((bool)(ll_number == (PBLong)new PBInt(1)))
                    {
                        ll_count = ll_count + new PBInt(1);
                        ls_notes = ls_notes_concat;
                    }
                    if ((bool)(ll_number > (PBLong)new PBInt(1)))
                    {
                        ls_notes += ls_notes_concat;
                    }
                    // All columns of the current row are written again on every part, so the row
                    // ends up with the category and text of its last part. The category comes from
                    // f_rs_get_service_type on the fetched service_code.
                    ls_category = c__f_rs_get_service_type.f_rs_get_service_type(ls_conv);
                    ds_knowledge.Object[new PBString("category_txt"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_category;
                    ds_knowledge.Object[new PBString("helpnotes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_notes;
                    ds_knowledge.Object[new PBString("service_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_conv;
                    // Area-wide help has no request or function code, so these columns are filled
                    // with the literal 'ALL'.
                    ds_knowledge.Object[new PBString("request_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)new PBString("ALL");
                    ds_knowledge.Object[new PBString("function_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)new PBString("ALL");
                    ds_knowledge.Object[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)new PBString("helpnote");
                }
            }
            while (!(bool)(my_trans.SQLCode != (PBLong)new PBInt(0)));
            // ls_sql_where is cleared because the second query builds its clause from scratch.
            // Otherwise the first query's service filter would be repeated.
            Sybase.PowerBuilder.DB.PBSQL.Close((PBSession.CurrentSession).rtthis, dynamicCursor1);
            ls_sql_where = new PBString("");
            // This statement has no WHERE yet. Each filter below is appended with a leading "and",
            // and that prefix is trimmed afterwards.
            sqlstr = new PBString("select part_text,part_no, service_code, request_code, function_code from sr_help_texts ");
            if ((bool)(!((PBSystemFunctions.IsNull((PBAny)service_code)) | service_code == new PBString(""))))
            {
                ls_sql_where += new PBString("and service_code = '") + new PBString(service_code.Value.Replace("'", "''")) + new PBString("' ");
            }
            if ((bool)(!((PBSystemFunctions.IsNull((PBAny)request_code)) | request_code == new PBString(""))))
            {
                ls_sql_where += new PBString("and request_code = '") + new PBString(request_code.Value.Replace("'", "''")) + new PBString("' ");
            }
            // Because this branch or its else always adds a function_code term, ls_sql_where is
            // never empty at this point.
            if ((bool)(!((PBSystemFunctions.IsNull((PBAny)function_code)) | function_code == new PBString(""))))
            {
                ls_sql_where += new PBString("and function_code = '") + new PBString(function_code.Value.Replace("'", "''")) + new PBString("' ");
            }
            else
            {
                ls_sql_where += new PBString("and function_code = 'ALL' ");
            }
            // Mid from position 4 removes the leading "and". For example, "and service_code = 'X'
            // and function_code = 'ALL' " becomes "Where  service_code = 'X' and function_code =
            // 'ALL' ".
            ls_sql_where = new PBString("Where ") + PBSystemFunctions.Mid(ls_sql_where, (PBLong)new PBInt(4));
            // The finished ls_sql_where is also reused unchanged as the WHERE clause of the third
            // query.
            sqlstr = sqlstr + ls_sql_where + new PBString(" order by service_code, request_code, function_code");
            dynamicCursor2 = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
            Sybase.PowerBuilder.DB.PBSQL.Prepare((PBSession.CurrentSession).rtthis, c__traveller.GetCurrentApplication().sqlsa, sqlstr.Value, my_trans);
            if (dynamicCursor2 == null)
            {
                dynamicCursor2 = new DBCursor("__DBVARPrefix_c3", c__traveller.GetCurrentApplication().sqlsa);
            }
            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3((PBSession.CurrentSession).rtthis, dynamicCursor2, new DBStatement("__DBVARPrefix_c3"), null);
            // This loop follows the same part-joining rules as the first loop. Because ll_count
            // carries over, new notes are added after the area-wide ones. ls_notes also carries
            // over, so a part above 1 arriving first would be appended to the last note of the
            // first loop.
            do
            {
                lv_values = new IPBValue[] {ls_notes_concat, ll_number, ls_conv, ls_request_code, ls_function_code};
                Sybase.PowerBuilder.DB.PBSQL.Fetch((PBSession.CurrentSession).rtthis, dynamicCursor2, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, lv_values);
                ls_notes_concat = (PBString)lv_values[0];
                ll_number = (PBLong)lv_values[1];
                ls_conv = (PBString)lv_values[2];
                ls_request_code = (PBString)lv_values[3];
                ls_function_code = (PBString)lv_values[4];
                if ((bool)(my_trans.SQLCode == (PBLong)new PBInt(0)))
                {
                    if ((bool)(ll_number == (PBLong)new PBInt(1)))
                    {
                        ll_count = ll_count + new PBInt(1);
                        ls_notes = ls_notes_concat;
                    }
                    if ((bool)(ll_number > (PBLong)new PBInt(1)))
                    {
                        ls_notes += ls_notes_concat;
                    }
                    // The category comes from f_rs_get_srf_desc using the service, request and
                    // function codes of the fetched row. Those codes are also stored on the row,
                    // instead of the 'ALL' placeholders used in the first loop.
                    ls_category = c__f_rs_get_srf_desc.f_rs_get_srf_desc(ls_conv, ls_request_code, ls_function_code);
                    ds_knowledge.Object[new PBString("category_txt"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_category;
                    ds_knowledge.Object[new PBString("helpnotes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_notes;
                    ds_knowledge.Object[new PBString("service_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_conv;
                    ds_knowledge.Object[new PBString("request_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_request_code;
                    ds_knowledge.Object[new PBString("function_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_function_code;
                    ds_knowledge.Object[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)new PBString("helpnote");
                }
            }
            while (!(bool)(my_trans.SQLCode != (PBLong)new PBInt(0)));
            Sybase.PowerBuilder.DB.PBSQL.Close((PBSession.CurrentSession).rtthis, dynamicCursor2);
            // The knowledge query uses the same filters as the help-text query but has no ORDER
            // BY, so entries are added in whatever order the database returns them.
            sqlstr = new PBString("select know_text, service_code, request_code, function_code, actn_reqd, actn_comp, responsible_code, pknow_dt ") + new PBString("from sr_portal_know ");
            sqlstr += ls_sql_where;
            dynamicCursor3 = new DBCursor("__DBVARPrefix_c5", c__traveller.GetCurrentApplication().sqlsa);
            Sybase.PowerBuilder.DB.PBSQL.Prepare((PBSession.CurrentSession).rtthis, c__traveller.GetCurrentApplication().sqlsa, sqlstr.Value, my_trans);
            if (dynamicCursor3 == null)
            {
                dynamicCursor3 = new DBCursor("__DBVARPrefix_c5", c__traveller.GetCurrentApplication().sqlsa);
            }
            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3((PBSession.CurrentSession).rtthis, dynamicCursor3, new DBStatement("__DBVARPrefix_c5"), null);
            do
            {
                // Here ls_conv receives know_text, not a service code. The service code arrives
                // separately in ls_service_code.
                lv_values = new IPBValue[] {ls_conv, ls_service_code, ls_request_code, ls_function_code, ls_actn_reqd, ls_actn_comp, ls_prep_by, ldtm_prep_date};
                Sybase.PowerBuilder.DB.PBSQL.Fetch((PBSession.CurrentSession).rtthis, dynamicCursor3, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime}, lv_values);
                ls_conv = (PBString)lv_values[0];
                ls_service_code = (PBString)lv_values[1];
                ls_request_code = (PBString)lv_values[2];
                ls_function_code = (PBString)lv_values[3];
                ls_actn_reqd = (PBString)lv_values[4];
                ls_actn_comp = (PBString)lv_values[5];
                ls_prep_by = (PBString)lv_values[6];
                ldtm_prep_date = (PBDateTime)lv_values[7];
                if ((bool)(my_trans.SQLCode == (PBLong)new PBInt(0)))
                {
                    // Knowledge rows have no part numbering, so every fetched row takes a new
                    // datastore row.
                    ll_count = ll_count + new PBInt(1);
                    ls_category = c__f_rs_get_srf_desc.f_rs_get_srf_desc(ls_service_code, ls_request_code, ls_function_code);
                    ds_knowledge.Object[new PBString("category_txt"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_category;
                    // The knowledge text is stored in the same helpnotes column as help text, and
                    // note_type 'knowledge' tells the two kinds apart.
                    ds_knowledge.Object[new PBString("helpnotes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_conv;
                    ds_knowledge.Object[new PBString("service_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_service_code;
                    ds_knowledge.Object[new PBString("request_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_request_code;
                    ds_knowledge.Object[new PBString("function_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_function_code;
                    ds_knowledge.Object[new PBString("know_created_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ldtm_prep_date;
                    ds_knowledge.Object[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)new PBString("knowledge");
                    // The officer name, completed-action name and required-action name are each
                    // written only when their code is present. Otherwise those columns are left as
                    // they are on the row.
                    if ((bool)(!((PBSystemFunctions.IsNull((PBAny)ls_prep_by)) | ls_prep_by == new PBString(""))))
                    {
                        ls_prep_by_name = c__f_rs_get_officer_name.f_rs_get_officer_name(ls_prep_by);
                        ds_knowledge.Object[new PBString("know_created_by"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_prep_by_name;
                    }
                    if ((bool)(!((PBSystemFunctions.IsNull((PBAny)ls_actn_comp)) | ls_actn_comp == new PBString(""))))
                    {
                        lv_values = new IPBValue[] {ls_actn_comp_name};
                        // This is a singleton select on sqlca that binds the code as a parameter
                        // and returns one action_name into lv_values.
                        Sybase.PowerBuilder.DB.PBSQL.Select((PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select action_name     from view_sr_actn_comp    where action_code = ", " "}, new IPBValue[] {ls_actn_comp}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_actn_comp}, lv_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_actn_comp_name = (PBString)lv_values[0];
                        ds_knowledge.Object[new PBString("know_actn_comp"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_actn_comp_name;
                    }
                    if ((bool)(!((PBSystemFunctions.IsNull((PBAny)ls_actn_reqd)) | ls_actn_reqd == new PBString(""))))
                    {
                        lv_values = new IPBValue[] {ls_actn_reqd_name};
                        // This is the same lookup pattern as the one above, this time reading
                        // assign_name from view_sr_actn_reqd.
                        Sybase.PowerBuilder.DB.PBSQL.Select((PBSession.CurrentSession).rtthis, new DBStatement(new DBStatement(new string[] {"select assign_name     from view_sr_actn_reqd    where assign_code = ", " "}, new IPBValue[] {ls_actn_reqd}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {ls_actn_reqd}, lv_values, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                        ls_actn_reqd_name = (PBString)lv_values[0];
                        ds_knowledge.Object[new PBString("know_actn_reqd"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count})] = (PBAny)ls_actn_reqd_name;
                    }
                }
            }
            while (!(bool)(my_trans.SQLCode != (PBLong)new PBInt(0)));
            Sybase.PowerBuilder.DB.PBSQL.Close((PBSession.CurrentSession).rtthis, dynamicCursor3);
            // Both extra connections are closed here, after all three cursors are done.
            Sybase.PowerBuilder.DB.PBSQL.Stop((PBSession.CurrentSession).rtthis, my_trans);
            Sybase.PowerBuilder.DB.PBSQL.Stop((PBSession.CurrentSession).rtthis, my_trans2);
            // Rows are copied out only when the datastore has any. Otherwise the result keeps an
            // empty knowledge_dets.
            if ((bool)(ds_knowledge.RowCount() > (PBLong)new PBInt(0)))
            {
                // Sorting by category_txt mixes help and knowledge rows together. The order of
                // rows with the same category is not set by this code.
                ds_knowledge.SetSort(new PBString("category_txt asc"));
                ds_knowledge.Sort();
                // Element ll_count of knowledge_dets is filled from sorted row ll_count, so the
                // output array follows the sort. Each field assignment addresses that element
                // through Extend.
                for (ll_count = (PBLong)new PBInt(1); (bool)(ll_count <= ds_knowledge.RowCount()); ll_count++)
                {
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).category_txt = (PBString)(ds_knowledge.Object[new PBString("category_txt"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).helpnotes = c__f_encode_base64_string.f_encode_base64_string((PBString)(ds_knowledge.Object[new PBString("helpnotes"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]));
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).note_type = (PBString)(ds_knowledge.Object[new PBString("note_type"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).know_created_by = (PBString)(ds_knowledge.Object[new PBString("know_created_by"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).know_created_date = (PBDateTime)(ds_knowledge.Object[new PBString("know_created_date"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).know_actn_reqd = (PBString)(ds_knowledge.Object[new PBString("know_actn_reqd"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).know_actn_comp = (PBString)(ds_knowledge.Object[new PBString("know_actn_comp"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).service_code = (PBString)(ds_knowledge.Object[new PBString("service_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).request_code = (PBString)(ds_knowledge.Object[new PBString("request_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                    ((c__knowledge_details)((PBArray)lstr_results.knowledge_dets)[lstr_results.knowledge_dets.Extend((int)ll_count)]).function_code = (PBString)(ds_knowledge.Object[new PBString("function_code"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] {ll_count}), PBBoolean.True]);
                }
            }
        }
        // ll_status is reused here only as the position of "database" in the login message. The
        // status returned to the caller was already set earlier.
        ll_status = PBSystemFunctions.Pos(ls_message, new PBString("database"));
        // sqlca is disconnected only when the login message does not contain "database"; if it
        // does, sqlca is left as it is.
        if ((bool)(ll_status == (PBLong)new PBInt(0)))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop((PBSession.CurrentSession).rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // The result is returned on both paths: with the login message and status on failure, or
        // with the collected notes after a successful login.
        return lstr_results;
    }
}
