/*
 * Returns a summary of the attribute types recorded against one address, and only after the
 * caller's login has been checked. A failed login returns the login status and message with no
 * further work. On success, the user's security group decides whether attributes are read at all.
 * If they are, the address row gives a property number, the property system is connected, and when
 * istr_property_sys is "P" a grouped cursor on proptransobj adds one detail entry per row.
 * ws_connect_prop_sys must run before the cursor opens, because the cursor's SQLCode is read from
 * proptransobj.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
    [PBFunction("ws_get_addr_attributes", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__attrib_sum_list ws_get_addr_attributes(PBString user_id, PBString password, PBLong address_id, PBString history_ind)
    {
        PBLong ws_status = PBLong.DefaultValue, zero = PBLong.DefaultValue, type_cnt = PBLong.DefaultValue, i_start_pos = PBLong.DefaultValue, li_prop_cnt = PBLong.DefaultValue;
        PBString ls_temp_message = PBString.DefaultValue, ls_security_group = PBString.DefaultValue, ls_responsible_code = PBString.DefaultValue, ls_addr_profile = PBString.DefaultValue, type_txt = PBString.DefaultValue, type_desc = PBString.DefaultValue, type_key = PBString.DefaultValue, ls_attribute_no = PBString.DefaultValue, ls_attribute_type = PBString.DefaultValue, status_ind = PBString.DefaultValue, ls_status_code = PBString.DefaultValue, ls_address_id = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue, lb_is_profile_sys = PBBoolean.DefaultValue;
        PBTransaction lt_transobj = null;
        IPBValue[] la_values;

        c__attrib_sum_list ltr_attrib_sum_list = (c__attrib_sum_list)this.CreateInstance(typeof(c__attrib_sum_list));
        c__attrib_sum_details ltr_attrib_sum_details = (c__attrib_sum_details)this.CreateInstance(typeof(c__attrib_sum_details));
        c__login_result ltr_login_result = (c__login_result)this.CreateInstance(typeof(c__login_result));
        c__db_connection_result ltr_db_connection_result = (c__db_connection_result)this.CreateInstance(typeof(c__db_connection_result));

        // The login message kept here is searched for "database" near the end to decide whether
        // sqlca is stopped.
        ltr_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = ltr_login_result.validated;
        ws_status = ltr_login_result.ws_status;
        ls_temp_message = ltr_login_result.ws_message;
        ltr_attrib_sum_list.address_id = address_id;

        // On a failed login the list carries only address_id plus the login status and message.
        if (validated == false)
        {
            ltr_attrib_sum_list.ws_status = ws_status;
            ltr_attrib_sum_list.ws_message = ls_temp_message;
        }
        else
        {
            // The new transaction takes only DBMS, Database, ServerName and DBParm from sqlca
            // before it is started.
            lt_transobj = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            lt_transobj.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            lt_transobj.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            lt_transobj.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            lt_transobj.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            PBSQL.Start(PBSession.CurrentSession.rtthis, lt_transobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
            la_values = new IPBValue[] { ls_security_group, ls_responsible_code };
            // Both sides are upper-cased, so user_id matches regardless of case; the query runs on
            // sqlca.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, la_values, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_security_group = (PBString)la_values[0];
            ls_responsible_code = (PBString)la_values[1];
            ls_address_id = PBSystemFunctions.String(address_id);
            // When this check fails for the user's security group, no attribute query runs and the
            // list holds only address_id.
            lb_is_profile_sys = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM5"), new PBString("ATTRIB"), ls_security_group);
            if (lb_is_profile_sys == true)
            {
                la_values = new IPBValue[] { ls_addr_profile, li_prop_cnt };
                // The property_no read here into ls_addr_profile is later bound as
                // nucAttribute.table_no in the cursor.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select property_no,address_ctr     from sr_new_address    where address_id = ", " " }, new IPBValue[] { address_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { address_id }, la_values, new PBDataType[] { PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);
                ls_addr_profile = (PBString)la_values[0];
                li_prop_cnt = (PBLong)la_values[1];
                ltr_db_connection_result = PBSystemFunctions.PBClone(this.ws_connect_prop_sys());
                ws_status = ltr_db_connection_result.ws_status;
                // A nonzero status means the property connection failed, and its status and
                // message are copied to the list.
                if (ws_status == (PBLong)(0))
                {
                    // For any other istr_property_sys value the list comes back with no details
                    // and no status set.
                    if (istr_property_sys == "P")
                    {
                        ls_status_code = "C";
                        ls_attribute_no = "F";
                        // The three status filters are "C", "F" and this value: with "Y" the
                        // cursor accepts C, F or P, and otherwise "C" repeats, so only C or F rows
                        // count.
                        if (history_ind == "Y")
                        {
                            ls_attribute_type = "P";
                        }
                        else
                        {
                            ls_attribute_type = "C";
                        }
                        type_cnt = 0;
                        zero = 0;
                        // Bound values fill the gaps in order: ls_addr_profile to table_no, then
                        // the three status values. Grouping yields one row per table, type,
                        // description and status, with its row count, ordered by description.
                        DBCursor prop_attrib_cur = new DBCursor("__DBVARPrefix_c1", new string[] { "   Select nucAttribute.attribute_type,nucAttributeControl.description,Count (*),nucAttributeControl.related_table,nucAttribute.status    From nucAttribute,nucAttributeControl    Where nucAttribute.attribute_type = nucAttributeControl.attribute_type    and (nucAttributeControl.related_table = 'Pr' or nucAttributeControl.related_table = 'Addr')   and nucAttribute.table_no = ", "    and (nucAttribute.status = ", " or nucAttribute.status = ", " or nucAttribute.status = ", ")   GROUP BY nucAttributeControl.related_table,nucAttribute.attribute_type,nucAttributeControl.description,nucAttribute.status    ORDER BY nucAttributeControl.description    " }, new IPBValue[] { ls_addr_profile, ls_status_code, ls_attribute_no, ls_attribute_type }, proptransobj);
                        PBSQL.Open(PBSession.CurrentSession.rtthis, prop_attrib_cur);
                        // i_start_pos holds the last SQLCode here; it starts at 0 so the loop runs
                        // at least one fetch.
                        i_start_pos = 0;
                        // PowerBuilder sets SQLCode to 100 when no rows remain and -1 on error,
                        // and either value ends the loop.
                        while ((long)(i_start_pos) == 0)
                        {
                            la_values = new IPBValue[] { type_txt, type_desc, type_cnt, type_key, status_ind };
                            PBSQL.Fetch(PBSession.CurrentSession.rtthis, prop_attrib_cur, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String }, la_values);
                            type_txt = (PBString)la_values[0];
                            type_desc = (PBString)la_values[1];
                            type_cnt = (PBLong)la_values[2];
                            type_key = (PBString)la_values[3];
                            status_ind = (PBString)la_values[4];
                            // SQLCode is read from proptransobj because the cursor was declared on
                            // that transaction, not on sqlca.
                            i_start_pos = proptransobj.SQLCode;
                            // A fetch that did not succeed appends nothing, so the row values just
                            // read are ignored.
                            if ((long)(i_start_pos) == 0)
                            {
                                ltr_attrib_sum_details.type_txt = type_txt;
                                ltr_attrib_sum_details.type_desc = type_desc;
                                ltr_attrib_sum_details.type_cnt = type_cnt;
                                ltr_attrib_sum_details.type_key = type_key;
                                ltr_attrib_sum_details.status_ind = status_ind;
                                // Every entry gets type_code 1 and empty form and key names.
                                ltr_attrib_sum_details.type_code = 1;
                                ltr_attrib_sum_details.form_name = "";
                                ltr_attrib_sum_details.key_name = "";
                                // zero counts the rows appended so far, so the first fetched row
                                // goes to position 1 and the second to 2.
                                zero = zero + 1;
                                ltr_attrib_sum_list.attrib_sum_det[ltr_attrib_sum_list.attrib_sum_det.Extend((int)(zero))] = PBSystemFunctions.PBClone(ltr_attrib_sum_details);
                            }
                        }
                        // The cursor is closed only on the "P" path that opened it.
                        PBSQL.Close(PBSession.CurrentSession.rtthis, prop_attrib_cur);
                    }
                }
                else
                {
                    // Any details are left empty in this case.
                    ltr_attrib_sum_list.ws_status = ltr_db_connection_result.ws_status;
                    ltr_attrib_sum_list.ws_message = ltr_db_connection_result.ws_message;
                }
            }
            // sqlca is stopped only when the login message contains
            // "database"; with any other message sqlca is left open on return.
            i_start_pos = PBSystemFunctions.Pos(ls_temp_message, new PBString("database"));
            if ((long)(i_start_pos) != 0)
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // lt_transobj is stopped on every path that follows a successful login, whichever
            // branch ran before.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, lt_transobj);
        }

        // address_id is set on every path, so the caller can match the reply to its request even
        // when nothing else was filled.
        return (ltr_attrib_sum_list);
    }
}
