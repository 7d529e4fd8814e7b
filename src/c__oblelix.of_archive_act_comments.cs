/*
 * Reassigns every comment recorded against one action to a request, rewriting each comment as a
 * note about the action. of_archive_act_comments first reads all matching sr_comments rows through
 * a cursor into five parallel arrays and closes the cursor. It then updates each row in turn. The
 * updates use the application's shared transaction object with AutoCommit off, and each row is
 * committed or rolled back on its own. of_create_audit only returns zero.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
using PBSession = Sybase.PowerBuilder.Web.PBSession;
using PBWebFunctions = Sybase.PowerBuilder.Web.PBSystemFunctions;

public partial class c__oblelix : PBNonVisualObject
{
    /// <summary>
    /// Takes the action whose comments are read, the request they are moved to, and the officer
    /// code recorded as the new responsible code. It returns nothing and shows a message box for
    /// each row that fails to update.
    /// </summary>
    [PBFunction("of_archive_act_comments", PBModifier.None, PBFunctionType.Other)]
    public virtual void of_archive_act_comments(PBLong action_id, PBLong a_request_id, PBString officer_code)
    {
        PBLong ll_action_id = PBLong.DefaultValue;
        PBUnboundedLongArray ll_act_ids = new PBUnboundedLongArray();
        PBLong ll_act_id = PBLong.DefaultValue;
        PBLong ll_counter = PBLong.DefaultValue;
        PBLong ll_sqlcode = PBLong.DefaultValue;
        PBString ls_action_id = PBString.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBUnboundedStringArray ls_comment_texts = new PBUnboundedStringArray();
        PBString ls_comment = PBString.DefaultValue;
        PBUnboundedStringArray ls_responsibles = new PBUnboundedStringArray();
        PBString ls_responsible = PBString.DefaultValue;
        PBUnboundedStringArray ls_key_types = new PBUnboundedStringArray();
        PBString ls_key_type = PBString.DefaultValue;
        PBString ls_who = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBString ls_note = PBString.DefaultValue;
        PBUnboundedDateTimeArray ldt_keytimes = new PBUnboundedDateTimeArray();
        PBDateTime ldt_key_time = PBDateTime.DefaultValue;
        PBDateTime ldt_now = PBDateTime.DefaultValue;
        PBDate ld_date = PBDate.DefaultValue;
        PBTime lt_time = PBTime.DefaultValue;
        // One code-lookup structure is reused for every row; only its code number and key are set
        // before each description lookup.
        c__st_rs_code_ret lstr_code_obj = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        DBCursor ld_comments_cursor = null;
        ls_officer_code = officer_code;
        // Date and time are read once, so every row updated in this call gets the same key_date
        // and key_time.
        ld_date = PBSystemFunctions.Today();
        lt_time = PBSystemFunctions.Now();
        ldt_now = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
        ll_action_id = action_id;
        ls_request_id = PBSystemFunctions.String((PBAny)a_request_id);
        ls_action_id = PBSystemFunctions.String((PBAny)ll_action_id);
        // Selects the comments whose key_code equals the action id, which is bound as its string
        // form.
        ld_comments_cursor = new DBCursor("__DBVARPrefix_c1", new string[]
        {
            "   select key_id,comment_txt,key_time,responsible_code,key_type    from sr_comments    where key_code = ",
            " "
        }, new IPBValue[]
        {
            ls_action_id
        }, c__traveller.GetCurrentApplication().sqlca);
        PBSQL.Open(PBSession.CurrentSession.rtthis, ld_comments_cursor);
        ll_sqlcode = (PBLong)new PBInt(0);
        ll_counter = (PBLong)new PBInt(0);
        // The loop stops on any nonzero SQLCode, whether for end of data or for an error; the
        // failed fetch is not stored.
        while ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
        {
            IPBValue[] lv_fetch_values = new IPBValue[]
            {
                ll_act_id,
                ls_comment,
                ldt_key_time,
                ls_responsible,
                ls_key_type
            };
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, ld_comments_cursor, new DBStatement(new DBOutputVarInfo[]
            {
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false),
                new DBOutputVarInfo(false)
            }, DBFetchDirection.Next), new PBDataType[]
            {
                PBDataType.Long,
                PBDataType.String,
                PBDataType.DateTime,
                PBDataType.String,
                PBDataType.String
            }, lv_fetch_values);
            ll_act_id = (PBLong)lv_fetch_values[0];
            ls_comment = (PBString)lv_fetch_values[1];
            ldt_key_time = (PBDateTime)lv_fetch_values[2];
            ls_responsible = (PBString)lv_fetch_values[3];
            ls_key_type = (PBString)lv_fetch_values[4];
            ll_sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            // Extend(ll_counter) grows each array so the new index exists. On the third fetched
            // row, for example, ll_counter becomes 3 and all five arrays reach an upper bound of 3
            // together.
            if ((bool)(ll_sqlcode == (PBLong)new PBInt(0)))
            {
                ll_counter += (PBLong)new PBInt(1);
                ((PBArray)ll_act_ids)[ll_act_ids.Extend((int)ll_counter)] = ll_act_id;
                ((PBArray)ls_comment_texts)[ls_comment_texts.Extend((int)ll_counter)] = ls_comment;
                ((PBArray)ldt_keytimes)[ldt_keytimes.Extend((int)ll_counter)] = ldt_key_time;
                ((PBArray)ls_responsibles)[ls_responsibles.Extend((int)ll_counter)] = ls_responsible;
                ((PBArray)ls_key_types)[ls_key_types.Extend((int)ll_counter)] = ls_key_type;
            }
        }
        // All rows are buffered before the cursor closes, so no update runs while the cursor over
        // the same table is still open.
        PBSQL.Close(PBSession.CurrentSession.rtthis, ld_comments_cursor);
        // When no comments matched, UpperBound is 0 and no update is made.
        for (ll_counter = (PBLong)new PBInt(1); (bool)(ll_counter <= PBSystemFunctions.UpperBound((PBAny)ll_act_ids)); ll_counter += (PBLong)new PBInt(1))
        {
            // The note is rebuilt from this fixed heading on every pass, so text from one row
            // never carries into the next.
            ls_note = new PBString("Action Note prior to Recategorisation");
            ll_act_id = (PBLong)(object)((PBArray)ll_act_ids)[ll_counter];
            ls_comment = (PBString)(object)((PBArray)ls_comment_texts)[ll_counter];
            ldt_key_time = (PBDateTime)(object)((PBArray)ldt_keytimes)[ll_counter];
            ls_responsible = (PBString)(object)((PBArray)ls_responsibles)[ll_counter];
            ls_key_type = (PBString)(object)((PBArray)ls_key_types)[ll_counter];
            ls_note += new PBString("\r\n") + new PBString("Type: ") + ls_key_type;
            // Code number 6 with the responsible code as key gives the description shown in the
            // "Who:" line.
            lstr_code_obj.s_code_no = new PBInt(6);
            lstr_code_obj.s_key1 = ls_responsible;
            ls_who = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_code_obj);
            ls_note += new PBString("\r\n") + new PBString("Who: ") + ls_who;
            // The original key_time is kept inside the note text, because the update overwrites
            // the column with the current time.
            ls_note += new PBString("\r\n") + new PBString("When: ") + PBSystemFunctions.String((PBAny)ldt_key_time, new PBString("dd/mm/yyyy hh:mm AM/PM"));
            ls_note += new PBString("\r\n") + new PBString("Comment: ") + ls_comment;
            // With AutoCommit off, each update stays pending until the explicit Commit or Rollback
            // below.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // The WHERE clause matches both key_id and the old action key_code, so only the
            // fetched row changes. After this, key_code holds the request id, and a second run for
            // the same action finds nothing.
            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]
            {
                "update sr_comments    Set key_code = ",
                ",   key_class = 'R',   key_date = ",
                ",   key_time = ",
                ",   responsible_code = ",
                ",   comment_txt = ",
                ",   key_type = 'Recategorised'    Where key_id = ",
                " and key_code = ",
                " "
            }, new IPBValue[]
            {
                ls_request_id,
                ld_date,
                ldt_now,
                ls_officer_code,
                ls_note,
                ll_act_id,
                ls_action_id
            }), new IPBValue[]
            {
                ls_request_id,
                ld_date,
                ldt_now,
                ls_officer_code,
                ls_note,
                ll_act_id,
                ls_action_id
            }, c__traveller.GetCurrentApplication().sqlca);
            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
            {
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            else
            {
                // A failure rolls back only this row's update; the loop goes on with the remaining
                // rows.
                PBWebFunctions.MessageBox(new PBString("Error"), new PBString("Error updating action comments with action id ") + ls_action_id, new PBIconValue(PBIcon.StopSign));
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
    }

    [PBFunction("of_create_audit", PBModifier.None, PBFunctionType.Other)]
    public virtual PBInt of_create_audit()
    {
        // Returns 0 without doing any other work.
        return new PBInt(0);
    }
}
