/*
 * Three web-service functions share one pattern: each first validates the caller through
 * f_check_login and, if that fails, returns a new result object holding only the login status and
 * message. ws_upd_help_notes keeps one row per responsible code, service, request and function in
 * sr_read_help, stamping last_viewed with the current date and time through an explicit
 * insert-or-update with commit or rollback. ws_get_screen_settings reads per-user ini strings and
 * splits them one character per position into screen-layout fields, and ws_set_screen_setting
 * joins the same fields back into strings under the same keys. After the work, each checks the
 * login message for "database" and, if found, calls PBSQL.Stop on the application's shared sqlca
 * transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;


[PBGroup("ws_merit_admin", PBGroupType.UserObject, @"c:\devt\merit\belnenor\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject {
    /// <summary>
    /// Returns ws_result; on success its status and message are never set here, so only a login
    /// failure or a failed insert or update fills them in.
    /// </summary>
    [PBFunction("ws_upd_help_notes", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_upd_help_notes(PBString user_id, PBString password, PBString service_code, PBString request_code, PBString function_code) {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong exists = PBLong.DefaultValue;
        PBLong pos = PBLong.DefaultValue;
        PBString message = PBString.DefaultValue;
        PBString sqlerrtext = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        PBDateTime last_viewed = PBDateTime.DefaultValue;
        c__login_result valid = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        c__ws_result ws_result = (c__ws_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result));
        // The instance created just above is replaced by a clone of the login check's result, so
        // later reads come from that copy.
        valid = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = valid.validated;
        ws_status = valid.ws_status;
        message = valid.ws_message;
        // On a failed login no database work is done and the login status and message are passed
        // straight back.
        if (validated == new PBBoolean(false)) {
            ws_result.ws_status = ws_status;
            ws_result.ws_message = message;
        } else {
            // get responsible code
            IPBValue[] responsible_out = new IPBValue[] {
                responsible_code
            };
            // Finds the caller's responsible code by a case-insensitive match on user_id; that
            // code becomes the first key column of sr_read_help.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                @"
                select responsible_code 
                    from sr_responsible 
                   where upper (user_id)= upper (",
                @")"
            }, new IPBValue[] {
                user_id
            }), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), new IPBValue[] {
                user_id
            }, responsible_out, new PBDataType[] {
                PBDataType.String
            }, c__traveller.GetCurrentApplication().sqlca);
            // PBSQL.Select writes into the output array, not into the local, so the value has to
            // be copied back before it is used.
            responsible_code = (PBString)responsible_out[0];
            // set all to ALL unless passed
            if (PBSystemFunctions.IsNull(request_code) | request_code == new PBString("")) {
                request_code = new PBString("ALL");
            }
            if (PBSystemFunctions.IsNull(function_code) | function_code == new PBString("")) {
                function_code = new PBString("ALL");
            }
            IPBValue[] exists_out = new IPBValue[] {
                exists
            };
            // The same array supplies both the SQL text placeholders and the bound values, so its
            // order must match the four where-clause columns.
            IPBValue[] key_values = new IPBValue[] {
                responsible_code,
                service_code,
                request_code,
                function_code
            };
            // Counts rows with the full four-part key; the count alone picks insert or update
            // below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                @"
                select count (responsible_code) 
                    from sr_read_help 
                    where responsible_code = ",
                @"  and service_code = ",
                @"  and request_code = ",
                @"  and function_code = ",
                @" 
                "
            }, key_values), new DBOutputVarInfo[] {
                new DBOutputVarInfo(false)
            }), key_values, exists_out, new PBDataType[] {
                PBDataType.Long
            }, c__traveller.GetCurrentApplication().sqlca);
            exists = (PBLong)exists_out[0];
            // Builds the timestamp from today's date and the current time, used for both insert
            // and update.
            last_viewed = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
            // With AutoCommit off, the insert or update stays pending until the explicit Commit or
            // Rollback below; the setting is not restored here, so it persists on the shared
            // sqlca.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // Only a count of exactly zero inserts; any count above zero takes the update path,
            // which sets last_viewed on every matching row.
            if (exists == new PBInt(0)) {
                // Values follow the insert's column list, ending with last_viewed.
                IPBValue[] insert_values = new IPBValue[] {
                    responsible_code,
                    service_code,
                    request_code,
                    function_code,
                    last_viewed
                };
                PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
                    @"
                    insert into sr_read_help 
                           ( responsible_code, 
          service_code, 
          request_code, 
          function_code, 
          last_viewed ) 
        values ( ",
                    @", 
        ",
                    @", 
        ",
                    @", 
        ",
                    @", 
        ",
                    @")
        "
                }, insert_values), insert_values, c__traveller.GetCurrentApplication().sqlca);
                // SQLCode 0 means the insert succeeded and is committed; otherwise the error text
                // is read before Rollback, because Rollback is a statement of its own and
                // overwrites sqlca's status.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                } else {
                    sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // Failure is reported as status -1 with the database error text after "Error -
                    // ".
                    ws_result.ws_status = new PBInt(-1);
                    ws_result.ws_message = new PBString("Error - ") + sqlerrtext;
                }
            } else {
                // last_viewed comes first because the SET placeholder precedes the four WHERE
                // placeholders in the statement text.
                IPBValue[] update_values = new IPBValue[] {
                    last_viewed,
                    responsible_code,
                    service_code,
                    request_code,
                    function_code
                };
                PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {
                    @"
                    update sr_read_help 
                set last_viewed = ",
                    @"
                    where responsible_code = ",
                    @"
                    and service_code = ",
                    @"
                    and request_code = ",
                    @"
                    and function_code = ",
                    @" 
                    "
                }, update_values), update_values, c__traveller.GetCurrentApplication().sqlca);
                // Same commit-or-rollback handling as the insert branch.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                } else {
                    sqlerrtext = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    ws_result.ws_status = new PBInt(-1);
                    ws_result.ws_message = new PBString("Error - ") + sqlerrtext;
                }
            }
            // message is the login check's text; a "database" mention there makes the function
            // call PBSQL.Stop on sqlca before returning.
            pos = PBSystemFunctions.Pos(message, new PBString("database"));
            if (pos != new PBInt(0)) {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return ws_result;
    }

    /// <summary>
    /// Only the screen names "NEW REQUEST" and "ACTION SUMMARY" are recognised, in any letter case;
    /// any other name returns an object with default field values.
    /// </summary>
    [PBFunction("ws_get_screen_settings", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__detail_screen_setting ws_get_screen_settings(PBString user_id, PBString password, PBString screen) {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong pos = PBLong.DefaultValue;
        PBString order = PBString.DefaultValue;
        PBString expand = PBString.DefaultValue;
        PBString message = PBString.DefaultValue;
        PBString show_next_acts = PBString.DefaultValue;
        PBString order_part = PBString.DefaultValue;
        PBString expand_part = PBString.DefaultValue;
        PBString screen_order = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__detail_screen_setting ws_screen = (c__detail_screen_setting)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__detail_screen_setting));
        c__login_result valid = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        valid = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = valid.validated;
        ws_status = valid.ws_status;
        message = valid.ws_message;
        if (validated == new PBBoolean(false)) {
            ws_screen.ws_status = ws_status;
            ws_screen.ws_message = message;
        } else {
            // Get the settings
            PBString screen_name = PBSystemFunctions.Upper(screen);
            if (screen_name == new PBString("NEW REQUEST")) {
                // The stored order string is read with "12345" as the third argument, the same
                // length as the five positions read below.
                screen_order = c__f_rs_get_ini_value.f_rs_get_ini_value(user_id, new PBString("TravellerNewReqOrder"), new PBString("12345"));
                // Position i of the string gives one section's order as a single digit; e.g.
                // "31245" sets issue 3, desc 1, name_addr 2, location 4 and notification 5.
                for (PBLong i = new PBInt(1); i <= new PBInt(5); i += new PBInt(1)) {
                    order_part = PBSystemFunctions.Mid(screen_order, i, new PBInt(1));
                    if (i == new PBInt(1)) {
                        ws_screen.request_order_issue = PBSystemFunctions.Long(order_part);
                    } else if (i == new PBInt(2)) {
                        ws_screen.request_order_desc = PBSystemFunctions.Long(order_part);
                    } else if (i == new PBInt(3)) {
                        ws_screen.request_order_name_addr = PBSystemFunctions.Long(order_part);
                    } else if (i == new PBInt(4)) {
                        ws_screen.request_order_location = PBSystemFunctions.Long(order_part);
                    } else if (i == new PBInt(5)) {
                        ws_screen.request_order_notification = PBSystemFunctions.Long(order_part);
                    }
                }
            } else if (screen_name == new PBString("ACTION SUMMARY")) {
                // Three separate keys hold the action-summary order digits, the expand flags and
                // the show-next flag.
                order = c__f_rs_get_ini_value.f_rs_get_ini_value(user_id, new PBString("TravellerActDetsOrder"), new PBString("12345678"));
                expand = c__f_rs_get_ini_value.f_rs_get_ini_value(user_id, new PBString("TravellerActDetsExpand"), new PBString("YYYYYYYY"));
                show_next_acts = c__f_rs_get_ini_value.f_rs_get_ini_value(user_id, new PBString("TravellerActDetsShowNext"), new PBString("Y"));
                // The order and expand strings are parallel: position i of each belongs to the
                // same section. E.g. order "21345678" with expand "NYYYYYYY" gives request_order
                // 2, request_expand "N", notes_order 1, notes_expand "Y".
                for (PBLong i = new PBInt(1); i <= new PBInt(8); i += new PBInt(1)) {
                    order_part = PBSystemFunctions.Mid(order, i, new PBInt(1));
                    expand_part = PBSystemFunctions.Mid(expand, i, new PBInt(1));
                    if (i == new PBInt(1)) {
                        ws_screen.request_order = PBSystemFunctions.Long(order_part);
                        ws_screen.request_expand = expand_part;
                    } else if (i == new PBInt(2)) {
                        ws_screen.notes_order = PBSystemFunctions.Long(order_part);
                        ws_screen.notes_expand = expand_part;
                    } else if (i == new PBInt(3)) {
                        ws_screen.notify_order = PBSystemFunctions.Long(order_part);
                        ws_screen.notify_expand = expand_part;
                    } else if (i == new PBInt(4)) {
                        ws_screen.attach_order = PBSystemFunctions.Long(order_part);
                        ws_screen.attach_expand = expand_part;
                    } else if (i == new PBInt(5)) {
                        ws_screen.docs_order = PBSystemFunctions.Long(order_part);
                        ws_screen.docs_expand = expand_part;
                    } else if (i == new PBInt(6)) {
                        ws_screen.prev_act_order = PBSystemFunctions.Long(order_part);
                        ws_screen.prev_act_expand = expand_part;
                    } else if (i == new PBInt(7)) {
                        ws_screen.audit_order = PBSystemFunctions.Long(order_part);
                        ws_screen.audit_expand = expand_part;
                    } else if (i == new PBInt(8)) {
                        ws_screen.output_order = PBSystemFunctions.Long(order_part);
                        ws_screen.output_expand = expand_part;
                    }
                }
                // The show-next value is copied whole, not split by position.
                ws_screen.show_next_acts = show_next_acts;
            }
            // Same "database" check on the login message as in ws_upd_help_notes.
            pos = PBSystemFunctions.Pos(message, new PBString("database"));
            if (pos != new PBInt(0)) {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return ws_screen;
    }

    /// <summary>
    /// Inverse of ws_get_screen_settings: it writes the same ini keys in the same positional
    /// layout. The returned result's status and message are set only on login failure.
    /// </summary>
    [PBFunction("ws_set_screen_setting", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_set_screen_setting(PBString user_id, PBString password, c__detail_screen_setting det_screen_setting, PBString screen) {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong pos = PBLong.DefaultValue;
        PBString order = PBString.DefaultValue;
        PBString expand = PBString.DefaultValue;
        PBString message = PBString.DefaultValue;
        PBString show_next_acts = PBString.DefaultValue;
        PBString screen_order = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__ws_result ws_result = (c__ws_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result));
        c__login_result valid = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__login_result));
        valid = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = valid.validated;
        ws_status = valid.ws_status;
        message = valid.ws_message;
        if (validated == new PBBoolean(false)) {
            ws_result.ws_status = ws_status;
            ws_result.ws_message = message;
        } else {
            PBString screen_name = PBSystemFunctions.Upper(screen);
            if (screen_name == new PBString("NEW REQUEST")) {
                // Fields are appended in the exact positions ws_get_screen_settings reads them
                // back from.
                screen_order = new PBString("");
                // Each value is appended as its full decimal text, so a round trip holds only
                // while every order value is a single digit; e.g. 10,2,3,4,5 becomes "102345" and
                // reads back as 1,0,2,3,4.
                screen_order += PBSystemFunctions.String(det_screen_setting.request_order_issue);
                screen_order += PBSystemFunctions.String(det_screen_setting.request_order_desc);
                screen_order += PBSystemFunctions.String(det_screen_setting.request_order_name_addr);
                screen_order += PBSystemFunctions.String(det_screen_setting.request_order_location);
                screen_order += PBSystemFunctions.String(det_screen_setting.request_order_notification);
                c__f_rs_set_ini_value.f_rs_set_ini_value(user_id, new PBString("TravellerNewReqOrder"), screen_order);
            } else if (screen_name == new PBString("ACTION SUMMARY")) {
                // Stored as given, matching how the get function copies it whole.
                show_next_acts = det_screen_setting.show_next_acts;
                order = new PBString("");
                // Concatenation order must match the eight positions the get loop assigns, request
                // first and output last.
                order = order + PBSystemFunctions.String(det_screen_setting.request_order);
                order = order + PBSystemFunctions.String(det_screen_setting.notes_order);
                order = order + PBSystemFunctions.String(det_screen_setting.notify_order);
                order = order + PBSystemFunctions.String(det_screen_setting.attach_order);
                order = order + PBSystemFunctions.String(det_screen_setting.docs_order);
                order = order + PBSystemFunctions.String(det_screen_setting.prev_act_order);
                order = order + PBSystemFunctions.String(det_screen_setting.audit_order);
                order = order + PBSystemFunctions.String(det_screen_setting.output_order);
                expand = new PBString("");
                // Expand flags follow the same section order; each must be one character to stay
                // aligned with its order digit.
                expand = expand + PBSystemFunctions.String(det_screen_setting.request_expand);
                expand = expand + PBSystemFunctions.String(det_screen_setting.notes_expand);
                expand = expand + PBSystemFunctions.String(det_screen_setting.notify_expand);
                expand = expand + PBSystemFunctions.String(det_screen_setting.attach_expand);
                expand = expand + PBSystemFunctions.String(det_screen_setting.docs_expand);
                expand = expand + PBSystemFunctions.String(det_screen_setting.prev_act_expand);
                expand = expand + PBSystemFunctions.String(det_screen_setting.audit_expand);
                expand = expand + PBSystemFunctions.String(det_screen_setting.output_expand);
                // The three keys are written one after another with no check of each call's
                // outcome.
                c__f_rs_set_ini_value.f_rs_set_ini_value(user_id, new PBString("TravellerActDetsOrder"), order);
                c__f_rs_set_ini_value.f_rs_set_ini_value(user_id, new PBString("TravellerActDetsExpand"), expand);
                c__f_rs_set_ini_value.f_rs_set_ini_value(user_id, new PBString("TravellerActDetsShowNext"), show_next_acts);
            }
            // Same "database" check on the login message as in the other two functions.
            pos = PBSystemFunctions.Pos(message, new PBString("database"));
            if (pos != new PBInt(0)) {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        return ws_result;
    }
}
