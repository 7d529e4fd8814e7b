/*
 * Lists the open appointment slots for one appointment type and reason, as a date list, after
 * checking the caller's portal login. When the login fails, only the login's status and message go
 * back. Otherwise a second transaction is opened with the application connection's settings. An
 * outer cursor on the application connection walks the matching appointment types, and an inner
 * cursor on the second transaction walks each type's dates. Slots still below the type's maximum
 * are appended into the returned list. Both cursors are closed and the second transaction is
 * stopped before returning.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : PBNonVisualObject
{
    [PBFunction("ws_get_appt_dates", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__appt_date_list ws_get_appt_dates(PBString user_id, PBString password, PBString appt_reason, PBString appt_type)
    {
        PBLong ws_status = PBLong.DefaultValue;
        PBLong appt_max = PBLong.DefaultValue;
        PBLong checktime = PBLong.DefaultValue;
        PBLong num = PBLong.DefaultValue;
        PBLong appd_cnt = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString s_user_type = PBString.DefaultValue;
        PBString s_portal_id = PBString.DefaultValue;
        PBString appt_guids = PBString.DefaultValue;
        PBString appt_location = PBString.DefaultValue;
        PBString appd_guid = PBString.DefaultValue;
        PBDateTime appd_dt = PBDateTime.DefaultValue;
        PBBoolean s_validated = PBBoolean.DefaultValue;
        c__portal_login uo_login = (c__portal_login) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        c__appt_date_list ds_date_list = (c__appt_date_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__appt_date_list));
        PBTransaction ltr_trvl = null;
        DBCursor cur_appt_avail = null;
        DBCursor cur_appt_dates = null;
        // The login result is cloned into uo_login, replacing the instance created above, and its
        // validation flag, status, message, user type and portal id are copied out.
        uo_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
        s_validated = uo_login.s_validated;
        ws_status = uo_login.ws_status;
        ws_message = uo_login.ws_message;
        s_user_type = uo_login.s_user_type;
        s_portal_id = uo_login.s_portal_id;
        // On a failed login no database work is done, and the caller sees only the login's message
        // and status.
        if (s_validated == new PBBoolean(false))
        {
            ds_date_list.ws_message = ws_message;
            ds_date_list.ws_status = ws_status;
        }
        else
        {
            // A separate transaction is built from the application connection's DBMS, database,
            // server and parameters, and the inner cursor runs on it. Its SQLCode therefore never
            // overwrites the application connection's SQLCode, which ends the outer loop.
            ltr_trvl = (PBTransaction) this.CreateInstance(typeof(PBTransaction));
            ltr_trvl.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            ltr_trvl.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            ltr_trvl.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            ltr_trvl.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            PBSQL.Start(PBSession.CurrentSession.rtthis, ltr_trvl, c__traveller.GetCurrentApplication().FreeDBLibraries);
            // The lookup runs only when appt_type is non-null and non-empty; appt_reason is passed
            // to the query unchecked, and otherwise the list comes back empty.
            if (!PBSystemFunctions.IsNull(appt_type) & !(appt_type == new PBString("")) & !PBSystemFunctions.IsNull(appt_type) & !(appt_type == new PBString("")))
            {
                cur_appt_avail = new DBCursor("__DBVARPrefix_c1", new string[]{"select appt_guid,appt_location,appt_max_slot from sr_appoint_type    where appt_type = ", " and appt_reason = ", " order by appt_day asc "}, new IPBValue[]{appt_type, appt_reason}, c__traveller.GetCurrentApplication().sqlca);
                if (cur_appt_avail == null)
                {
                    cur_appt_avail = new DBCursor("__DBVARPrefix_c1", new string[]{"select appt_guid,appt_location,appt_max_slot from sr_appoint_type    where appt_type = ", " and appt_reason = ", " order by appt_day asc "}, new IPBValue[]{appt_type, appt_reason}, c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, cur_appt_avail);
                // Each pass fetches one type row, and the loop stops once the application
                // connection's SQLCode is nonzero, whether from running out of rows or from an
                // error.
                do
                {
                    IPBValue[] temp;
                    temp = new IPBValue[]{appt_guids, appt_location, appt_max};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_appt_avail, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false) /* appt_guid */, new DBOutputVarInfo(false) /* appt_location */, new DBOutputVarInfo(false) /* appt_max_slot */}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.Long}, temp);
                    appt_guids = (PBString) temp[0];
                    appt_location = (PBString) temp[1];
                    appt_max = (PBLong) temp[2];
                    // checktime counts type rows fetched so far and is the index of that type's
                    // entry in appt_datetime_dets, starting at 1. num counts the slots added to
                    // that entry. appt_location is overwritten on each row, so the last type
                    // fetched decides it.
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0))
                    {
                        checktime++;
                        num = new PBInt(0);
                        ds_date_list.appt_location = appt_location;
                        cur_appt_dates = new DBCursor("__DBVARPrefix_c2", new string[]{"select appd_guid,appd_dt,appd_cnt    from sr_appoint_dates    where appt_guid = ", "    order by appd_dt asc "}, new IPBValue[]{appt_guids}, ltr_trvl);
                        if (cur_appt_dates == null)
                        {
                            cur_appt_dates = new DBCursor("__DBVARPrefix_c2", new string[]{"select appd_guid,appd_dt,appd_cnt    from sr_appoint_dates    where appt_guid = ", "    order by appd_dt asc "}, new IPBValue[]{appt_guids}, ltr_trvl);
                        }
                        PBSQL.Open(PBSession.CurrentSession.rtthis, cur_appt_dates);
                        // A row fetched with a nonzero SQLCode is skipped by the check below, so
                        // the loop adds nothing once the cursor is exhausted.
                        do
                        {
                            IPBValue[] temp1;
                            temp1 = new IPBValue[]{appd_guid, appd_dt, appd_cnt};
                            PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_appt_dates, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false) /* appd_guid */, new DBOutputVarInfo(false) /* appd_dt */, new DBOutputVarInfo(false) /* appd_cnt */}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.DateTime, PBDataType.Long}, temp1);
                            appd_guid = (PBString) temp1[0];
                            appd_dt = (PBDateTime) temp1[1];
                            appd_cnt = (PBLong) temp1[2];
                            if (ltr_trvl.SQLCode == new PBInt(0))
                            {
                                // A null booking count counts as zero booked, so that date stays
                                // open.
                                if (PBSystemFunctions.IsNull(appd_cnt))
                                {
                                    appd_cnt = new PBInt(0);
                                }
                                // A date is open while its count is below the type's
                                // appt_max_slot. For example, with a maximum of 3 and counts 3, 1
                                // and null, the first date is skipped and the other two become
                                // slots 1 and 2.
                                if (appd_cnt < appt_max)
                                {
                                    // Only the first open slot of a type sets the entry's date.
                                    // Later slots add their times and guids under that date even
                                    // when their appd_dt falls on another day. A type with no open
                                    // slot still uses up its checktime index but gets no date.
                                    if (num == new PBInt(0))
                                    {
                                        ((c__appt_datetime_details) ((PBArray) ds_date_list.appt_datetime_dets)[ds_date_list.appt_datetime_dets.Extend((int)checktime)]).appt_date = PBSystemFunctions.Date(appd_dt);
                                    }
                                    // num goes up before the writes, so the times and guids sit at
                                    // indexes 1, 2, … in step with each other.
                                    num++;
                                    ((PBArray) ((c__appt_datetime_details) ((PBArray) ds_date_list.appt_datetime_dets)[ds_date_list.appt_datetime_dets.Extend((int)checktime)]).appt_time)[((c__appt_datetime_details) ((PBArray) ds_date_list.appt_datetime_dets)[ds_date_list.appt_datetime_dets.Extend((int)checktime)]).appt_time.Extend((int)num)] = PBSystemFunctions.Time(appd_dt);
                                    ((PBArray) ((c__appt_datetime_details) ((PBArray) ds_date_list.appt_datetime_dets)[ds_date_list.appt_datetime_dets.Extend((int)checktime)]).appt_date_guid)[((c__appt_datetime_details) ((PBArray) ds_date_list.appt_datetime_dets)[ds_date_list.appt_datetime_dets.Extend((int)checktime)]).appt_date_guid.Extend((int)num)] = appd_guid;
                                }
                            }
                        }
                        while (!(ltr_trvl.SQLCode != new PBInt(0)));
                        PBSQL.Close(PBSession.CurrentSession.rtthis, cur_appt_dates);
                    }
                }
                while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)));
                PBSQL.Close(PBSession.CurrentSession.rtthis, cur_appt_avail);
            }
            PBSQL.Stop(PBSession.CurrentSession.rtthis, ltr_trvl);
        }
        // Pos returns 0 when the message does not contain "database". Only then is the application
        // connection stopped, and this also happens after a failed login.
        if (PBSystemFunctions.Pos(ws_message, new PBString("database")) == new PBInt(0))
        {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return ds_date_list;
    }
}
