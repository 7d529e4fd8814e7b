/*
 * Builds the list of people to notify about a service request for a web-service caller, after
 * first checking the caller's credentials. On a failed login it returns only the login status and
 * message and opens no database work. Otherwise it appends, in this order, each distinct assigned
 * officer (type A), each name linked to the request (type D), the request's received_by officer
 * (type I) and its responsible officer (type R), each with name, email and mobile. It then picks a
 * sender address, from an ini setting or the caller's own mail_id, and disconnects before
 * returning.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_request: PBNonVisualObject {
    [PBFunction("ws_get_notify_officers_list", PBModifier.Public)]
    public virtual c__officer_notify_list ws_get_notify_officers_list(PBString user_id, PBString password, PBLong request_id, PBLong action_id) {
        // Running entry index shared by all four sections. Each section increments it before
        // writing, so the entries follow on from one another without gaps.
        PBLong ll_off_num = PBLong.DefaultValue;
        PBLong ll_code = PBLong.DefaultValue;
        // Holds the fetched sr_req_names.name_id. It is a number, so it is converted to a string
        // before being stored as officer_code.
        PBLong ll_type_present = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBString ls_ws_message = PBString.DefaultValue;
        PBString ls_off_code = PBString.DefaultValue;
        PBString ls_received_code = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_name = PBString.DefaultValue;
        PBString ls_email = PBString.DefaultValue;
        PBString ls_mobile = PBString.DefaultValue;
        PBString ls_full_name = PBString.DefaultValue;
        PBString ls_from_email_type = PBString.DefaultValue;
        PBString ls_ini_value = PBString.DefaultValue;
        PBBoolean lb_valid_login = PBBoolean.DefaultValue;
        PBTransaction ic_db = null;

        // The result object is created up front so the login-failure branch can return it with
        // only ws_status and ws_message set.
        c__officer_notify_list lds_ws_officers_list = (c__officer_notify_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__officer_notify_list));
        c__login_result lstr_login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor cur_customer_lookup_limited_1 = null;
        DBCursor cur_new_name_deatils_1 = null;
        // The login result is cloned, so the fields read below come from a copy of the value
        // returned by f_check_login.
        lstr_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_valid_login = lstr_login.validated;
        ll_code = lstr_login.ws_status;
        ls_request_id = PBSystemFunctions.String(request_id);
        ls_ws_message = lstr_login.ws_message;
        // A failed login skips every query. The result then carries no officer entries and no
        // from_email.
        if ((bool)(lb_valid_login == new PBBoolean(false))) {
            lds_ws_officers_list.ws_status = ll_code;
            lds_ws_officers_list.ws_message = ls_ws_message;
        } else {
            // ic_db copies DBMS, Database, LogID, LogPass and DBParm from sqlca, so it connects to
            // the same database as sqlca on a separate connection.
            ic_db = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            ic_db.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            ic_db.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            ic_db.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
            ic_db.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
            ic_db.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            // ic_db must be connected here, before the first loop, because the per-officer Select
            // calls inside that loop use it.
            PBSQL.Start(PBSession.CurrentSession.rtthis, ic_db, c__traveller.GetCurrentApplication().FreeDBLibraries);
            
            // Check assigned to
            cur_customer_lookup_limited_1 = new DBCursor("__DBVARPrefix_c1", new string[] {
               "select distinct (responsible_code)" + "from sr_assigned_to " + "where request_id = ",
               " "
            }, new IPBValue[] {
                request_id
            }, c__traveller.GetCurrentApplication().sqlca);
            if (cur_customer_lookup_limited_1 == null) {
                cur_customer_lookup_limited_1 = new DBCursor("__DBVARPrefix_c1", new string[] {
                "select distinct (responsible_code)" + "from sr_assigned_to " + "where request_id = ",
                " "
            }, new IPBValue[] {
                request_id
            }, c__traveller.GetCurrentApplication().sqlca);
            }
            // The cursor yields each distinct responsible_code in sr_assigned_to for this
            // request_id. It runs on sqlca.
            PBSQL.Open(PBSession.CurrentSession.rtthis, cur_customer_lookup_limited_1);



            // The loop runs while sqlca.SQLCode is 0. It stops on the first fetch that returns no
            // row (100) or fails, so an empty cursor adds no entries.
            do {
                IPBValue[] lv_fetch_officer = { ls_off_code };
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_customer_lookup_limited_1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String }, lv_fetch_officer);
                ls_off_code = (PBString)lv_fetch_officer[0];
                // The entry is written only after a successful fetch, so the final failed fetch
                // does not create a blank entry.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
                    // The index is incremented before the writes. Every field assignment below
                    // then addresses entry ll_off_num through Extend.
                    ll_off_num++;
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_code = ls_off_code;
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_type = new PBString("A");
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_type_name = new PBString("Action");
                    // The buffers are reset to empty strings before each lookup. If no
                    // sr_responsible row matches, the entry then gets empty values rather than the
                    // previous officer's details.
                    ls_surname = new PBString("");
                    ls_name = new PBString("");
                    ls_email = new PBString("");
                    ls_mobile = new PBString("");
                    IPBValue[] lv_officer_details = {
                        ls_surname,
                        ls_name,
                        ls_email,
                        ls_mobile};
                    // Looks up the officer's details in sr_responsible by responsible_code, on
                    // ic_db. That connection is separate from sqlca, which the open cursor is
                    // still using.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname," + "given_names," + "mail_id," + "mobile_no " + "    from sr_responsible " + "   where responsible_code = ", " " }, new IPBValue[] {
                        ls_off_code
                    }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }), new IPBValue[] {
                        ls_off_code
                    }, lv_officer_details, new PBDataType[] {
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String
                    }, ic_db);
                    // The four Select outputs are read back from the value array by position:
                    // surname, given_names, mail_id, mobile_no.
                    ls_surname = (PBString)lv_officer_details[0];
                    ls_name = (PBString)lv_officer_details[1];
                    ls_email = (PBString)lv_officer_details[2];
                    ls_mobile = (PBString)lv_officer_details[3];
                    // Null name parts become empty strings so the concatenation below still
                    // produces a usable name. Email and mobile are stored as returned, nulls
                    // included.
                    if (!(bool)PBSystemFunctions.IsNull(ls_surname)) {
                    } else {
                        ls_surname = new PBString("");
                    }
                    if (!(bool)PBSystemFunctions.IsNull(ls_name)) {
                    } else {
                        ls_name = new PBString("");
                    }
                    // Builds "given surname" and trims it. For example, a null given name with
                    // surname "Lee" gives Trim("" + " " + "Lee") = "Lee", and two null parts give
                    // "".
                    ls_full_name = PBSystemFunctions.Trim(ls_name + new PBString(" ") + ls_surname);
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_name = ls_full_name;
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_email = ls_email;
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_mobile = ls_mobile;
                }
            } while (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));

            // Check the customer
            PBSQL.Close(PBSession.CurrentSession.rtthis, cur_customer_lookup_limited_1);
            // Second cursor: each name_id in sr_req_names for the request. It is opened only after
            // the first cursor is closed.
            cur_new_name_deatils_1 = new DBCursor("__DBVARPrefix_c2", new string[] {
               "select name_id from sr_req_names " + "where request_id = ",
               " "
            }, new IPBValue[] {
                request_id
            }, c__traveller.GetCurrentApplication().sqlca);
            if (cur_new_name_deatils_1 == null) {
                cur_new_name_deatils_1 = new DBCursor("__DBVARPrefix_c2", new string[] {
                "select name_id from sr_req_names " + "where request_id = ",
                " "
            }, new IPBValue[] {
                request_id
            }, c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(PBSession.CurrentSession.rtthis, cur_new_name_deatils_1);



            // Same loop shape as the assigned-officer loop. It continues on SQLCode 0 and stops on
            // the first non-zero code, so numbering carries on from the last A entry.
            do {
                IPBValue[] lv_fetch_name = { ll_type_present };
                // The fetch asks for Int even though the target is a PBLong. The value is cast
                // back to PBLong on the next line.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_new_name_deatils_1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Int }, lv_fetch_name);
                ll_type_present = (PBLong)lv_fetch_name[0];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))) {
                    // Customer entries use type D. Their officer_code is name_id converted to
                    // text, not a responsible_code.
                    ll_off_num++;
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_code = PBSystemFunctions.String(ll_type_present);
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_type = new PBString("D");
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_type_name = new PBString("Customer");
                    ls_surname = new PBString("");
                    ls_name = new PBString("");
                    ls_email = new PBString("");
                    ls_mobile = new PBString("");
                    IPBValue[] lv_name_details = {
                        ls_surname,
                        ls_name,
                        ls_email,
                        ls_mobile};
                    // Customer details come from sr_new_name by name_id, and its email column is
                    // email_address rather than mail_id. This lookup also runs on ic_db.
                    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname," + "given_names," + "email_address," + "mobile_no " + "    from sr_new_name " + "   where name_id = ", " " }, new IPBValue[] {
                        ll_type_present
                    }), new DBOutputVarInfo[] {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }), new IPBValue[] {
                        ll_type_present
                    }, lv_name_details, new PBDataType[] {
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String
                    }, ic_db);
                    ls_surname = (PBString)lv_name_details[0];
                    ls_name = (PBString)lv_name_details[1];
                    ls_email = (PBString)lv_name_details[2];
                    ls_mobile = (PBString)lv_name_details[3];
                    // Same null-to-empty handling as in the officer loop, so trimmed full names
                    // are built the same way for every entry type.
                    if (!(bool)PBSystemFunctions.IsNull(ls_surname)) {
                    } else {
                        ls_surname = new PBString("");
                    }
                    if (!(bool)PBSystemFunctions.IsNull(ls_name)) {
                    } else {
                        ls_name = new PBString("");
                    }
                    ls_full_name = PBSystemFunctions.Trim(ls_name + new PBString(" ") + ls_surname);
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_name = ls_full_name;
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_email = ls_email;
                    ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_mobile = ls_mobile;
                }
            } while (!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));

            // Check the input officer
            PBSQL.Close(PBSession.CurrentSession.rtthis, cur_new_name_deatils_1);
            // The select below overwrites ls_off_code, which the first loop last left holding the
            // final fetched assigned code.
            IPBValue[] lv_request_officers = {
                ls_off_code,
                ls_received_code};
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select responsible_code," + "received_by " + "    from sr_requests " + "   where request_id = ", " " }, new IPBValue[] {
                request_id
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                request_id
            }, lv_request_officers, new PBDataType[] {
                PBDataType.String,
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_off_code = (PBString)lv_request_officers[0];
            ls_received_code = (PBString)lv_request_officers[1];
            // The Input entry (type I) always follows the last customer entry. Its code is the
            // request's received_by value.
            ll_off_num++;
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_code = ls_received_code;
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_type = new PBString("I");
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_type_name = new PBString("Input");

            // Reset so a missing sr_responsible row for received_by yields empty details instead
            // of the last customer's details.
            ls_surname = new PBString("");
            ls_name = new PBString("");
            ls_email = new PBString("");
            ls_mobile = new PBString("");
            IPBValue[] lv_input_details = {
                ls_surname,
                ls_name,
                ls_email,
                ls_mobile};
            // Same sr_responsible lookup as in the first loop, keyed by received_by. It runs on
            // sqlca, which is free now that both cursors are closed.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname," + "given_names," + "mail_id," + "mobile_no " + "    from sr_responsible " + "   where responsible_code = ", " " }, new IPBValue[] {
                ls_received_code
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                ls_received_code
            }, lv_input_details, new PBDataType[] {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_surname = (PBString)lv_input_details[0];
            ls_name = (PBString)lv_input_details[1];
            ls_email = (PBString)lv_input_details[2];
            ls_mobile = (PBString)lv_input_details[3];
            if (!(bool)PBSystemFunctions.IsNull(ls_surname)) {
            } else {
                ls_surname = new PBString("");
            }
            if (!(bool)PBSystemFunctions.IsNull(ls_name)) {
            } else {
                ls_name = new PBString("");
            }
            ls_full_name = PBSystemFunctions.Trim(ls_name + new PBString(" ") + ls_surname);
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_name = ls_full_name;
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_email = ls_email;
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_mobile = ls_mobile;
            // The Request entry (type R) is always the last entry. Its code is
            // sr_requests.responsible_code.
            ll_off_num++;
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_code = ls_off_code;
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_type = new PBString("R");
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_type_name = new PBString("Request");

            ls_surname = new PBString("");
            ls_name = new PBString("");
            ls_email = new PBString("");
            ls_mobile = new PBString("");
            IPBValue[] lv_request_details = {
                ls_surname,
                ls_name,
                ls_email,
                ls_mobile};
            // The responsible officer's details, keyed by ls_off_code as set from sr_requests
            // above.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select surname," + "given_names," + "mail_id," + "mobile_no " + "    from sr_responsible " + "   where responsible_code = ", " " }, new IPBValue[] {
                ls_off_code
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                ls_off_code
            }, lv_request_details, new PBDataType[] {
                PBDataType.String,
                PBDataType.String,
                PBDataType.String,
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            ls_surname = (PBString)lv_request_details[0];
            ls_name = (PBString)lv_request_details[1];
            ls_email = (PBString)lv_request_details[2];
            ls_mobile = (PBString)lv_request_details[3];
            if (!(bool)PBSystemFunctions.IsNull(ls_surname)) {
            } else {
                ls_surname = new PBString("");
            }
            if (!(bool)PBSystemFunctions.IsNull(ls_name)) {
            } else {
                ls_name = new PBString("");
            }
            ls_full_name = PBSystemFunctions.Trim(ls_name + new PBString(" ") + ls_surname);
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_name = ls_full_name;
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_email = ls_email;
            ((c__officer_notify_details)((PBArray)lds_ws_officers_list.officer_notify_dets)[lds_ws_officers_list.officer_notify_dets.Extend((int)(ll_off_num))]).officer_mobile = ls_mobile;


            // Reads the NotifyCustomerFromEmail setting in the Application section, with "" as the
            // default.
            ls_ini_value = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("Application"), new PBString("NotifyCustomerFromEmail"), new PBString(""));
            ls_from_email_type = new PBString("GENERIC");
            // Any non-empty ini value is used as-is with type GENERIC. A null or empty value falls
            // through to the caller's own address.
            if ((bool)(PBSystemFunctions.IsNull(ls_ini_value) | ls_ini_value == new PBString(""))) {
                IPBValue[] lv_from_email = { ls_ini_value };
                // The match on user_id is case-insensitive because both sides are upper-cased. The
                // result overwrites ls_ini_value, so from_email below holds this mail_id.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select mail_id " + "    from sr_responsible " + "   where upper (user_id)= upper (", ")" }, new IPBValue[] {
                    user_id
                }), new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false)
                }), new IPBValue[] {
                    user_id
                }, lv_from_email, new PBDataType[] {
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                ls_ini_value = (PBString)lv_from_email[0];
                // PERSONAL marks that from_email came from the caller's sr_responsible record
                // rather than from the ini setting.
                ls_from_email_type = new PBString("PERSONAL");

            }
            lds_ws_officers_list.from_email = ls_ini_value;
            lds_ws_officers_list.from_email_type = ls_from_email_type;



            // Pos returns 0 when the login message does not contain "database". Only in that case
            // is sqlca disconnected below.
            ll_pos = PBSystemFunctions.Pos(ls_ws_message, new PBString("database"));
            if ((bool)(ll_pos == new PBInt(0))) {
                // When the login message does contain "database", sqlca is left connected.
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // ic_db is always disconnected on the successful-login path, after all queries that
            // use it have run.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, ic_db);
        }
        // Both paths return the same object. On login failure it holds only ws_status and
        // ws_message.
        return lds_ws_officers_list;
    }
}
