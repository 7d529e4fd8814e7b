[Sybase.PowerBuilder.PBGroup("ws_portal", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\traveller.pbl", null)]
public partial class c__ws_portal : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Returns one reminder's details for a portal user. It first validates user_id and password
    /// through f_portal_login. On failure, the returned object carries only the login status and
    /// message. On success, it reads sr_reminders rows whose remind_guid equals reminder_guid
    /// through a cursor. In that branch this method sets no ws_status or ws_message on the result.
    /// Last, it calls PBSQL.Stop on sqlca unless the login message contains "database".
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("ws_get_reminders_details", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__remind_details ws_get_reminders_details(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString reminder_guid) {
        Sybase.PowerBuilder.PBLong status = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong row_count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong message_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong repeat_days = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong repeat_months = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString user_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString portal_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString remind_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString remind_text = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString active_ind = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString remind_guid = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBDateTime remind_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        // This instance is replaced by the cloned login result a few lines below; only the clone's
        // fields are read.
        c__portal_login login = (c__portal_login)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__portal_login));
        // The result object is created up front so that both the failed-login branch and the
        // cursor branch fill and return the same instance.
        c__remind_details details = (c__remind_details)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__remind_details));
        Sybase.PowerBuilder.DB.DBCursor reminder_cursor = null;
        // Every decision after this depends on the copied fields: s_validated picks the branch,
        // and ws_message later controls whether PBSQL.Stop runs.
        login = (c__portal_login)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));
        validated = login.s_validated;
        status = login.ws_status;
        message = login.ws_message;
        user_type = login.s_user_type;
        portal_id = login.s_portal_id;
        // The comparison is an explicit test against false on the PB boolean.
        if ((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false))) {
            // The login's own status and message are passed through unchanged, so callers see the
            // reason validation failed.
            details.ws_message = message;
            details.ws_status = status;
        } else {
            {
                // reminder_cursor binds reminder_guid as the single argument between the two SQL
                // fragments, giving "... where remind_guid = <reminder_guid> ".
                Sybase.PowerBuilder.IPBValue[] cursor_args = new Sybase.PowerBuilder.IPBValue[1];
                cursor_args[0] = reminder_guid;
                // The cursor runs against the application's shared sqlca transaction, so its
                // SQLCode is what the loop below tests after each fetch.
                reminder_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] { "select remind_dt,remind_type,remind_txt,repeat_days,repeat_mths,active_ind,remind_guid    from sr_reminders    where remind_guid = ", " " }, cursor_args, c__traveller.GetCurrentApplication().sqlca);
                Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, reminder_cursor);
                // The do-while fetches at least once and stops at the first fetch whose SQLCode is
                // not 0. That covers 100 for no more rows and -1 for an error.
                do {
                    // The seven slots must match the select list order and the seven PBDataType
                    // entries in the Fetch call. Reordering one without the others puts values
                    // into the wrong variables.
                    Sybase.PowerBuilder.IPBValue[] fetch_values = new Sybase.PowerBuilder.IPBValue[7];
                    fetch_values[0] = remind_date;
                    fetch_values[1] = remind_type;
                    fetch_values[2] = remind_text;
                    fetch_values[3] = repeat_days;
                    fetch_values[4] = repeat_months;
                    fetch_values[5] = active_ind;
                    fetch_values[6] = remind_guid;
                    // A single Next fetch fills fetch_values in place. The array is then read back
                    // into the typed locals below.
                    Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, reminder_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, fetch_values);
                    // These copies run after every fetch, including the final unsuccessful one,
                    // but details is only updated inside the SQLCode 0 check that follows.
                    remind_date = (Sybase.PowerBuilder.PBDateTime)fetch_values[0];
                    remind_type = (Sybase.PowerBuilder.PBString)fetch_values[1];
                    remind_text = (Sybase.PowerBuilder.PBString)fetch_values[2];
                    repeat_days = (Sybase.PowerBuilder.PBLong)fetch_values[3];
                    repeat_months = (Sybase.PowerBuilder.PBLong)fetch_values[4];
                    active_ind = (Sybase.PowerBuilder.PBString)fetch_values[5];
                    remind_guid = (Sybase.PowerBuilder.PBString)fetch_values[6];
                    // Only a successful fetch copies into details. With several matching rows,
                    // each one overwrites the previous, so the last row fetched is returned. With
                    // none, details keeps the values it had when created.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                        {
                            // row_count is only incremented here; nothing in this method reads it.
                            row_count = row_count + new Sybase.PowerBuilder.PBInt(1);
                            details.remind_date = remind_date;
                            details.remind_type = remind_type;
                            details.remind_text = remind_text;
                            details.repeat_days = repeat_days;
                            details.repeat_months = repeat_months;
                            details.active_ind = active_ind;
                            details.remind_guid = remind_guid;
                        }
                    }
                } while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
                // The cursor is closed only on the validated path, which is the only path that
                // opened it.
                Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, reminder_cursor);
            }
        }
        // Pos is 1-based and returns 0 when the text is absent. For example, a message of "Invalid
        // database login" gives a value above 0 and skips Stop, while an empty message gives 0 and
        // runs it.
        message_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(message, new Sybase.PowerBuilder.PBString("database"));
        if ((bool)(message_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            // PBSQL.Stop acts on the shared sqlca and is reached on both the failed and successful
            // login paths.
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return details;
    }

    /// <summary>
    /// Adds a knowledge-base entry tied to one request and action after validating the portal
    /// login. It looks up the caller's responsible_code and copies five codes from the request
    /// joined to its assignment. It then inserts them with the text and the current date-time into
    /// sr_portal_know inside an explicit commit or rollback. A null or empty knowledge_txt skips
    /// all database work, and the result is returned without this method setting its status or
    /// message.
    /// </summary>
    [Sybase.PowerBuilder.PBFunction("ws_add_knowledge", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__ws_result ws_add_knowledge(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString knowledge_txt, Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong action_id) {
        Sybase.PowerBuilder.PBLong status = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong message_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
        // name_id starts at 0 with scale 0 and is then loaded from the login result by AssignFrom.
        // The method sets it but does not read it again.
        Sybase.PowerBuilder.PBDecimal name_id = new Sybase.PowerBuilder.PBDecimal((new System.Decimal(0)), 0);
        Sybase.PowerBuilder.PBString message = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString user_type = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString portal_id = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString request_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString function_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString reason_assigned = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString sql_error = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBDateTime know_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
        c__portal_login login = (c__portal_login)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__portal_login));
        c__ws_result result = (c__ws_result)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__ws_result));
        // The login result decides the branch: only a validated login reaches the selects and the
        // insert.
        login = (c__portal_login)Sybase.PowerBuilder.PBSystemFunctions.PBClone((Sybase.PowerBuilder.PBPowerObject)c__f_portal_login.f_portal_login(user_id, password));
        validated = login.s_validated;
        status = login.ws_status;
        message = login.ws_message;
        user_type = login.s_user_type;
        portal_id = login.s_portal_id;
        name_id.AssignFrom(login.s_name_id);
        // A failed login returns the login's status and message as they are, without touching the
        // database.
        if ((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false))) {
            result.ws_message = message;
            result.ws_status = status;
        } else {
            // Both tests are evaluated, and either a null or an empty string skips the entry. In
            // that case result keeps its creation-time status and message.
            if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)knowledge_txt) | knowledge_txt == new Sybase.PowerBuilder.PBString(""))) {
                Sybase.PowerBuilder.IPBValue[] responsible_values = new Sybase.PowerBuilder.IPBValue[1];
                responsible_values[0] = responsible_code;
                // The match is case-insensitive on both sides, so user "abc" finds a row stored as
                // "ABC". This select's SQLCode is overwritten by the next select, which alone
                // decides whether the insert runs.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select responsible_code     from sr_responsible    where upper (user_id)= upper (", ")" }, new Sybase.PowerBuilder.IPBValue[] { user_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), new Sybase.PowerBuilder.IPBValue[] { user_id }, responsible_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                responsible_code = (Sybase.PowerBuilder.PBString)responsible_values[0];
                // The entry's timestamp combines today's date with the current time of day at the
                // moment of insertion.
                know_date = Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Today(), Sybase.PowerBuilder.PBSystemFunctions.Now());
                Sybase.PowerBuilder.IPBValue[] request_values = new Sybase.PowerBuilder.IPBValue[5];
                // These five slots line up with the select list and the five String types passed
                // to Select; the order must be kept.
                request_values[0] = service_code;
                request_values[1] = request_code;
                request_values[2] = function_code;
                request_values[3] = reason_assigned;
                request_values[4] = outcome_code;
                Sybase.PowerBuilder.IPBValue[] request_args = new Sybase.PowerBuilder.IPBValue[2];
                // request_id and action_id fill the two placeholders of the join query in that
                // order.
                request_args[0] = request_id;
                request_args[1] = action_id;
                // The join requires both the request and the given action under it. If nothing
                // matches or the select fails, no entry is inserted and an error status is returned.
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "select service_code,request_code,function_code,reason_assigned,outcome_code     from sr_requests    join sr_assigned_to on sr_requests.request_id = sr_assigned_to.request_id    where sr_requests.request_id = ", "    and sr_assigned_to.action_id = ", " " }, new Sybase.PowerBuilder.IPBValue[] { request_id, action_id }), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] { new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false) }), request_args, request_values, new Sybase.PowerBuilder.PBDataType[] { Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                service_code = (Sybase.PowerBuilder.PBString)request_values[0];
                request_code = (Sybase.PowerBuilder.PBString)request_values[1];
                function_code = (Sybase.PowerBuilder.PBString)request_values[2];
                reason_assigned = (Sybase.PowerBuilder.PBString)request_values[3];
                outcome_code = (Sybase.PowerBuilder.PBString)request_values[4];
                // Only a successful select, with SQLCode 0, leads to the insert. SQLCode 100 (no
                // row) or -1 (error) goes to the else branch below.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                // Turning AutoCommit off makes the insert part of a transaction. The explicit
                // Commit or Rollback below then decides its outcome.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
                Sybase.PowerBuilder.IPBValue[] insert_args = new Sybase.PowerBuilder.IPBValue[8];
                // The eight arguments fill the eight placeholders after newid(). For example,
                // reason_assigned lands in actn_reqd and outcome_code in actn_comp, because the
                // values are matched by position, not by name.
                insert_args[0] = know_date;
                insert_args[1] = service_code;
                insert_args[2] = request_code;
                insert_args[3] = function_code;
                insert_args[4] = reason_assigned;
                insert_args[5] = outcome_code;
                insert_args[6] = responsible_code;
                insert_args[7] = knowledge_txt;
                Sybase.PowerBuilder.IPBValue[] insert_values = new Sybase.PowerBuilder.IPBValue[8];
                insert_values[0] = know_date;
                insert_values[1] = service_code;
                insert_values[2] = request_code;
                insert_values[3] = function_code;
                insert_values[4] = reason_assigned;
                insert_values[5] = outcome_code;
                insert_values[6] = responsible_code;
                insert_values[7] = knowledge_txt;
                // pknow_guid is generated by the database through newid(), so no key value is
                // passed from here.
                Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new string[] { "insert into sr_portal_know (pknow_guid,pknow_dt,service_code,request_code,function_code,actn_reqd,actn_comp,responsible_code,know_text)   values (newid (),", ",", ",", ",", ",", ",", ",", ",", ")" }, insert_args), insert_values, c__traveller.GetCurrentApplication().sqlca);
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
                    // Commit runs only when the insert reported SQLCode 0; result keeps its unset
                    // status in that case.
                    Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                } else {
                    // The error text is saved before Rollback because Rollback runs another
                    // statement on sqlca, which can replace SQLErrText.
                    sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    // A status of -1 with the SQL error appended to the message is how both
                    // failure paths report back to the caller.
                    result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                    result.ws_message = new Sybase.PowerBuilder.PBString("Error adding to Knowledge base. SQLError: ") + sql_error;
                }
                } else {
                    // When the select found no row (SQLCode 100), SQLErrText may carry no text, so
                    // the message can end right after "SQLError: ".
                    sql_error = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    result.ws_status = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                    result.ws_message = new Sybase.PowerBuilder.PBString("Error adding to Knowledge base. SQLError: ") + sql_error;
                }
            }
        }
        // This is the same closing step as in ws_get_reminders_details: Pos returns 0 unless the
        // login message contains "database", and only then is PBSQL.Stop called on sqlca.
        message_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(message, new Sybase.PowerBuilder.PBString("database"));
        if ((bool)(message_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // On the success path, result carries only what CreateInstance gave it, because no branch
        // here sets its status or message after a commit.
        return result;
    }
}
