/*
 * Builds the remark history for one action as a web-service result. Once the user and password
 * pass the shared login check, it reads the site's entity and action codes. It then pulls rows
 * from three tables into one array of remark details, in this order: comments, escalation log
 * entries, then events. A single counter runs across the three fetch loops, so entries are
 * numbered by source table in that order and not by time. Notification and event subtypes are
 * translated with the site codes, comment subtypes pass through as fetched, and every comment text
 * is Base64-encoded.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;



public partial class c__ws_merit_action : PBNonVisualObject
{
    /// <summary>
    /// Returns a new action-remarks object on every path. When login fails, callers read ws_status
    /// and ws_message from it; when login succeeds, they read action_id and act_remark_dets.
    /// </summary>
    [PBFunctionAttribute("ws_get_action_remarks", PBModifier.None, PBFunctionType.Other)]
    public virtual c__action_remarks ws_get_action_remarks(PBString user_id, PBString password, PBLong action_id)
    {
        PBLong ws_status = PBLong.DefaultValue;
        // The one-based index of the last filled remark slot, shared by all three fetch loops;
        // near the end it is reused to hold a Pos result.
        PBLong l_count = PBLong.DefaultValue;
        PBString ls_message = PBString.DefaultValue;
        PBString lger_type = PBString.DefaultValue;
        PBString lger_sub_type = PBString.DefaultValue;
        PBString lger_officer = PBString.DefaultValue;
        // These buffers and curr_dt are reused by every cursor. Each fetch starts from an array
        // built from their previous values and writes the new row into that array, so the values
        // must be read back from the array after each fetch.
        PBString lger_comment = PBString.DefaultValue;
        PBString l_entity = PBString.DefaultValue;
        PBString l_actn = PBString.DefaultValue;
        PBString l_officer = PBString.DefaultValue;
        PBString l_sys_code = PBString.DefaultValue;
        PBString l_action_id = PBString.DefaultValue;
        PBString lger_sent_by = PBString.DefaultValue;
        PBBoolean l_sec_flag = PBBoolean.DefaultValue;
        PBDateTime curr_dt = PBDateTime.DefaultValue;

        c__action_remarks lnv_actna = (c__action_remarks)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_remarks));
        c__login_result lnv_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

        DBCursor lc_comments = null;
        DBCursor lc_escalate_log = null;
        DBCursor lc_events = null;

        // The login result is cloned and its validated flag, status and message copied out. The
        // message is checked again at the end to decide whether the transaction is stopped.
        lnv_result = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
        l_sec_flag = lnv_result.validated;
        ws_status = lnv_result.ws_status;
        ls_message = lnv_result.ws_message;
        // On a failed login only the status and message are set, action_id and the remark array
        // keep their defaults, and no database query runs.
        if ((bool)(l_sec_flag == new PBBoolean(false)))
        {
            lnv_actna.ws_status = ws_status;
            lnv_actna.ws_message = ls_message;
        }
        else
        {
            lnv_actna.action_id = action_id;
            // The comments table is keyed by a text code, so the action id is also held as a
            // string; the other two tables are queried with the numeric id.
            l_action_id = PBSystemFunctions.String((PBAny)action_id);
            // The system code comes from the APPLICATION/SYSTEMTYPE setting, with "S" as the
            // default, and chooses which sr_site_setup row is read.
            l_sys_code = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
            IPBValue[] site_vals = new IPBValue[] { (IPBValue)(object)l_entity, (IPBValue)(object)l_actn, (IPBValue)(object)l_officer };
            DBStatement site_sql = new DBStatement(
                new DBStatement(new string[] { "select t_entity,t_actn,t_officer     from sr_site_setup    where system_code = ", " " }, new IPBValue[] { (IPBValue)(object)l_sys_code }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            // Selected values come back through site_vals rather than the variables themselves,
            // which is why they are copied out below.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, site_sql, new IPBValue[] { (IPBValue)(object)l_sys_code }, site_vals,
                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            l_entity = (PBString)(object)site_vals[0];
            l_actn = (PBString)(object)site_vals[1];
            l_officer = (PBString)(object)site_vals[2];
            // Entity and action codes are passed to the notify-type lookup for every notification
            // and event, so a null is replaced with an empty string first; the officer value is
            // left as fetched.
            if ((bool)PBSystemFunctions.IsNull((PBAny)l_entity))
            {
                l_entity = new PBString("");
            }
            if ((bool)PBSystemFunctions.IsNull((PBAny)l_actn))
            {
                l_actn = new PBString("");
            }
            // Reads only comments for this action whose key_class is A or Y.
            lc_comments = new DBCursor("__DBVARPrefix_c1", new string[] { "   SELECT key_time,key_type,responsible_code,comment_txt    FROM sr_comments    where key_code = ", " and key_class in ('A','Y')" }, new IPBValue[] { (IPBValue)(object)l_action_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_comments);
            // Because this is a do-while, one fetch always happens. On an empty cursor that first
            // fetch sets a nonzero SQLCode, nothing is added, and the loop ends.
            do
            {
                IPBValue[] comment_vals = new IPBValue[] { (IPBValue)(object)curr_dt, (IPBValue)(object)lger_type, (IPBValue)(object)lger_officer, (IPBValue)(object)lger_comment };
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_comments,
                    new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                    new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String }, comment_vals);
                curr_dt = (PBDateTime)(object)comment_vals[0];
                lger_type = (PBString)(object)comment_vals[1];
                lger_officer = (PBString)(object)comment_vals[2];
                lger_comment = (PBString)(object)comment_vals[3];
                // SQLCode 0 means a row was fetched. Any other code, whether end of data or an
                // error, skips the append and ends the loop.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    // The counter is incremented before use, so the first comment goes to element
                    // 1. Each field write below passes the same l_count to Extend, so all writes
                    // for one row land in that one element. For example, two comments fill
                    // elements 1 and 2, and the first notification then goes to 3.
                    l_count++;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).note_type = new PBString("Comment");
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).note_datetime = curr_dt;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).sub_type = lger_type;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).officer = lger_officer;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(lger_comment);
                }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            // The cursor is closed before the next one is declared, including when its loop ended
            // on an error code.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_comments);
            // Escalation log rows are selected by the numeric action id, with no class filter.
            lc_escalate_log = new DBCursor("__DBVARPrefix_c2", new string[] { "   SELECT escalate_time,log_type,responsible_code,comments,sender_code    FROM sr_escalate_log    where action_id = ", " " }, new IPBValue[] { (IPBValue)(object)action_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_escalate_log);
            do
            {
                IPBValue[] escalate_vals = new IPBValue[] { (IPBValue)(object)curr_dt, (IPBValue)(object)lger_type, (IPBValue)(object)lger_officer, (IPBValue)(object)lger_comment, (IPBValue)(object)lger_sent_by };
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_escalate_log,
                    new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                    new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, escalate_vals);
                curr_dt = (PBDateTime)(object)escalate_vals[0];
                lger_type = (PBString)(object)escalate_vals[1];
                lger_officer = (PBString)(object)escalate_vals[2];
                lger_comment = (PBString)(object)escalate_vals[3];
                lger_sent_by = (PBString)(object)escalate_vals[4];
                // Same row test as the comment loop; the counter carries on from where the
                // comments stopped.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    // Notification rows map their log type through f_rs_get_notify_type using the
                    // site's entity and action codes. They are the only rows that also record
                    // sent_by.
                    l_count++;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).note_type = new PBString("Notification");
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).note_datetime = curr_dt;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(lger_type, l_entity, l_actn);
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).officer = lger_officer;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(lger_comment);
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).sent_by = lger_sent_by;
                }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_escalate_log);
            // Events are limited to key_class A for this action id.
            lc_events = new DBCursor("__DBVARPrefix_c3", new string[] { "   SELECT event_datetime,event_type,responsible_code,event_desc    FROM sr_event_det    where key_id = ", " and key_class = 'A' " }, new IPBValue[] { (IPBValue)(object)action_id }, c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_events);
            do
            {
                IPBValue[] event_vals = new IPBValue[] { (IPBValue)(object)curr_dt, (IPBValue)(object)lger_type, (IPBValue)(object)lger_officer, (IPBValue)(object)lger_comment };
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_events,
                    new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                    new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String }, event_vals);
                curr_dt = (PBDateTime)(object)event_vals[0];
                lger_type = (PBString)(object)event_vals[1];
                lger_officer = (PBString)(object)event_vals[2];
                lger_comment = (PBString)(object)event_vals[3];
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                {
                    // Events use the same subtype mapping as notifications but carry no sender.
                    l_count++;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).note_type = new PBString("Event");
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).note_datetime = curr_dt;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).sub_type = c__f_rs_get_notify_type.f_rs_get_notify_type(lger_type, l_entity, l_actn);
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).officer = lger_officer;
                    ((c__action_remark_details)((PBArray)lnv_actna.act_remark_dets)[lnv_actna.act_remark_dets.Extend((int)l_count)]).comment = c__f_encode_base64_string.f_encode_base64_string(lger_comment);
                }
            } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)));
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lc_events);
            // Here l_count no longer counts remarks: it takes the position of "database" in the
            // login message, which is 0 when that text is absent.
            l_count = PBSystemFunctions.Pos(ls_message, new PBString("database"));
            // When the login message does not contain "database", the shared transaction is
            // stopped after the three queries; otherwise it is left as is.
            if ((bool)(l_count == (PBLong)new PBInt(0)))
            {
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // The same object is returned on both paths; on the success path its ws_status and
        // ws_message are not set here.
        return lnv_actna;
    }
}
