/*
 * Returns the service types a caller may see, after checking the caller's login. f_check_login
 * validates the user id and password, and if that fails, only its status and message go into the
 * returned list. Otherwise the code settles on a security role, maps that role to a data group
 * through sr_sys_funct_data, then reads the distinct service types linked to that data group,
 * ordered by name, into the list. Last, it calls PBSQL.Stop on sqlca unless the login message
 * contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject
{
    /// <summary>
    /// The list is returned on every path, so callers tell failure apart by its ws_status and
    /// ws_message or by an empty service_types_det array.
    /// </summary>
    [PBFunction("ws_get_wb_service_types", PBModifier.None, PBFunctionType.Function)]
    public virtual c__service_types_list ws_get_wb_service_types(PBString user_id, PBString password, PBString role)
    {
        // number_of_service_types counts fetched rows and gives the array slot where each new
        // detail is stored.
        PBLong ws_status = PBLong.DefaultValue;
        PBLong number_of_service_types = PBLong.DefaultValue;
        PBLong database_pos = PBLong.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString service_name = PBString.DefaultValue;
        PBString service_note = PBString.DefaultValue;
        PBString active_ind = PBString.DefaultValue;
        PBString message = PBString.DefaultValue;
        PBString security_group = PBString.DefaultValue;
        PBString data_group = PBString.DefaultValue;
        PBString service_auto_help_notes = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__service_types_list service_types_list = (c__service_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__service_types_list));
        c__service_types_details service_types_details = (c__service_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__service_types_details));
        c__login_result result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        DBCursor dBCursor = null;
        // Of the login result, only validated, ws_status and ws_message are read below.
        result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = result.validated;
        ws_status = result.ws_status;
        message = result.ws_message;
        // A failed login skips all queries and leaves service_types_det empty; status and message
        // are copied into the list only on this branch.
        if ((bool)(validated == new PBBoolean(false)))
        {
            service_types_list.ws_status = ws_status;
            service_types_list.ws_message = message;
        }
        else
        {
            PBSessionBase currentSession;
            DBStatement dBQuery;
            DBStatement dBStatement;
            // A role that f_chk_officer_role rejects is blanked, so the caller cannot pick a role
            // it does not hold, and the lookup below replaces it.
            if ((bool)(c__f_chk_officer_role.f_chk_officer_role(user_id, role) == new PBBoolean(false)))
            {
                role = new PBString("");
            }

            // A null or empty role, whether supplied that way or blanked above, falls back to the
            // user's own security_group.
            if ((bool)(PBSystemFunctions.IsNull(role) | role == new PBString("")))
            {
                IPBValue[] securityOutput = new IPBValue[]
                {
                    security_group
                };
                currentSession = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
                // The user id is wrapped in upper() on both sides, so the sr_responsible match
                // ignores case.
                dBQuery = new DBStatement(new string[]
                {
                    "select security_group     from sr_responsible    where upper (user_id)= upper (",
                    ")"
                }, new IPBValue[]
                {
                    user_id
                });
                dBStatement = new DBStatement(dBQuery, new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false)
                });
                PBSQL.Select(currentSession.rtthis, dBStatement, new IPBValue[]
                {
                    user_id
                }, securityOutput, new PBDataType[]
                {
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                security_group = (PBString)securityOutput[0];
                // The looked-up group becomes the role only when the select returns SQLCode 0;
                // otherwise the role stays null or empty, the next block is skipped, and
                // data_group keeps its default value.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                {
                    role = security_group;
                }
            }

            // The role, whether given by the caller or looked up, is the security_group key into
            // sr_sys_funct_data, limited to the SECURITY system code and the DATAGRP function
            // code.
            if (!(bool)(PBSystemFunctions.IsNull(role) | role == new PBString("")))
            {
                IPBValue[] dataGroupOutput = new IPBValue[]
                {
                    data_group
                };
                PBSessionBase currentSession2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession;
                DBStatement dBQuery2 = new DBStatement(new string[]
                {
                    "select wb_code     from sr_sys_funct_data    where security_group = ",
                    "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "
                }, new IPBValue[]
                {
                    role
                });
                DBStatement dBStatement2 = new DBStatement(dBQuery2, new DBOutputVarInfo[]
                {
                    new DBOutputVarInfo(false)
                });
                PBSQL.Select(currentSession2.rtthis, dBStatement2, new IPBValue[]
                {
                    role
                }, dataGroupOutput, new PBDataType[]
                {
                    PBDataType.String
                }, c__traveller.GetCurrentApplication().sqlca);
                data_group = (PBString)dataGroupOutput[0];
            }

            // With no data group, the login succeeded but no service query runs, so the list comes
            // back with an empty array.
            if (!(bool)(PBSystemFunctions.IsNull(data_group) | data_group == new PBString("")))
            {
                // The join through sr_data_service limits the rows to service codes assigned to
                // this data group, and distinct drops duplicate joined rows.
                dBCursor = new DBCursor("__DBVARPrefix_c1", new string[]
                {
                    "select distinct (a.service_code),a.service_name,a.service_note,a.active_ind,a.service_regular    from sr_service_types a,sr_data_service b    where a.service_code = b.service_code    and b.data_group = ",
                    " order by a.service_name "
                }, new IPBValue[]
                {
                    data_group
                }, c__traveller.GetCurrentApplication().sqlca);
                if (dBCursor == null)
                {
                    dBCursor = new DBCursor("__DBVARPrefix_c1", new string[]
                    {
                        "select distinct (a.service_code),a.service_name,a.service_note,a.active_ind,a.service_regular    from sr_service_types a,sr_data_service b    where a.service_code = b.service_code    and b.data_group = ",
                        " order by a.service_name "
                    }, new IPBValue[]
                    {
                        data_group
                    }, c__traveller.GetCurrentApplication().sqlca);
                }

                // The cursor must be opened before the fetch loop and is closed after it, inside
                // this same branch.
                PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor);
                while (true)
                {
                    // The fetch targets are rebuilt from the current variables on each pass, and
                    // the fifth selected column, service_regular, lands in
                    // service_auto_help_notes.
                    IPBValue[] fetchOutput = new IPBValue[]
                    {
                        service_code,
                        service_name,
                        service_note,
                        active_ind,
                        service_auto_help_notes
                    };
                    PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor, new DBStatement(new DBOutputVarInfo[]
                    {
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false),
                        new DBOutputVarInfo(false)
                    }, DBFetchDirection.Next), new PBDataType[]
                    {
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String
                    }, fetchOutput);
                    service_code = (PBString)fetchOutput[0];
                    service_name = (PBString)fetchOutput[1];
                    service_note = (PBString)fetchOutput[2];
                    active_ind = (PBString)fetchOutput[3];
                    service_auto_help_notes = (PBString)fetchOutput[4];
                    // For each row with SQLCode 0, the counter goes up and the reused details
                    // object is filled and stored through PBClone in the slot given by Extend of
                    // the new count. After three rows, for example, the count is 3 and three
                    // entries have been stored.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                    {
                        number_of_service_types += new PBLong(1);
                        service_types_details.service_code = service_code;
                        service_types_details.service_name = service_name;
                        service_types_details.service_note = service_note;
                        service_types_details.active_ind = active_ind;
                        service_types_details.service_auto_help_notes = service_auto_help_notes;
                        ((PBArray)service_types_list.service_types_det)[service_types_list.service_types_det.Extend((int)number_of_service_types)] = PBSystemFunctions.PBClone(service_types_details);
                    }

                    // Any nonzero SQLCode ends the loop, whether the rows have run out or the
                    // fetch has failed, so a failed fetch adds no entry.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
                    {
                        break;
                    }
                }

                PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, dBCursor);
            }
        }

        // Pos returns 0 when "database" is absent from the login message, and only then does
        // PBSQL.Stop run. A message that mentions the database therefore skips that call.
        database_pos = PBSystemFunctions.Pos(message, new PBString("database"));
        if ((bool)(database_pos == new PBLong(0)))
        {
            PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }

        return service_types_list;
    }
}
