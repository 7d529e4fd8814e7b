/*
 * Reopens one closed action through the shared application sqlca transaction, and checks both the
 * caller and the target officer before it writes anything. All reads come first: the caller's
 * officer code, the action's current assignment, the target officer's record and the request's
 * finalised flag. Each write then turns AutoCommit off and is committed or rolled back on its own,
 * so a later failure leaves earlier commits in place. Once the action update has been committed,
 * helper functions write audit entries, a request comment and event entries. The event_ret and
 * code_ret structures are filled for the action event and then reused for the request event.
 */
using System;
using System.Runtime.CompilerServices;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject
{
  /// <summary>
  /// Reopens a closed action and reassigns it to action_officer. Steps run in this order: check the
  /// login, check that the new officer exists and is neither terminated nor unavailable, create the
  /// REOPEN status if it is missing, update the action, then reopen the request if it was finalised.
  /// Returns "SUCCESS" or a message beginning "Error -", or the login message when the login check
  /// fails.
  /// </summary>
  [PBFunction("ws_reopen_action_v5", PBModifier.None, PBFunctionType.Other)]
  public virtual PBString ws_reopen_action_v5(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString action_officer, PBString comment_text)
  {
    // Locals start at PowerBuilder default values. Several of them seed the output arrays of the
    // selects below and are then reassigned from those arrays.
    PBLong ws_status = PBLong.DefaultValue;
    PBLong sql_code = PBLong.DefaultValue;
    PBLong pos = PBLong.DefaultValue;
    PBString result = PBString.DefaultValue;
    PBString old_officer = PBString.DefaultValue;
    PBString div_code = PBString.DefaultValue;
    PBString dep_code = PBString.DefaultValue;
    PBString terminate_ind = PBString.DefaultValue;
    PBString status_ind = PBString.DefaultValue;
    PBString user_officer = PBString.DefaultValue;
    PBString surname = PBString.DefaultValue;
    PBString given_names = PBString.DefaultValue;
    PBString officer_name = PBString.DefaultValue;
    PBString request_finalised = PBString.DefaultValue;
    PBString temp_text = PBString.DefaultValue;
    PBString old_desc = PBString.DefaultValue;
    PBString new_desc = PBString.DefaultValue;
    PBString status_code = PBString.DefaultValue;
    PBString new_officer_name = PBString.DefaultValue;
    PBString old_officer_name = PBString.DefaultValue;
    PBBoolean validated = PBBoolean.DefaultValue;
    PBDateTime outcome_date = PBDateTime.DefaultValue;
    PBDateTime outcome_time = PBDateTime.DefaultValue;
    PBDate today = PBDate.DefaultValue;
    PBTime now_time = PBTime.DefaultValue;
    // All three instances are created up front. login is replaced at once by a clone of the login
    // check's result, while event_ret and code_ret are only filled in near the end.
    c__login_result login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__login_result));
    c__st_rs_event_ret event_ret = (c__st_rs_event_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_event_ret));
    c__st_rs_code_ret code_ret = (c__st_rs_code_ret) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__st_rs_code_ret));
    login = (c__login_result) PBSystemFunctions.PBClone((PBPowerObject) c__f_check_login.f_check_login(user_id, password));
    validated = login.validated;
    ws_status = login.ws_status;
    result = login.ws_message;
    // A failed login returns the login check's own message before any database access.
    if (validated == new PBBoolean(false))
      return result;
    else
    {
      // result is set to SUCCESS before any work is done, and each error path below replaces it
      // with a message and returns at once.
      result = new PBString("SUCCESS");
      // Each select writes into the slots of its output array, and the cast after the call copies
      // the value back into the local. Here the caller's officer code is matched on user_id
      // without regard to case, and it later becomes the author of the comment and events.
      IPBValue[] officer_out = new IPBValue[1]{ user_officer };
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
      {
        "select responsible_code     from sr_responsible    where upper (user_id)= upper (",
        ")"
      }, new IPBValue[1]{ user_id }), new DBOutputVarInfo[1]
      {
        new DBOutputVarInfo(false)
      }), new IPBValue[1]{ user_id }, officer_out, new PBDataType[1]{ PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
      user_officer = (PBString) officer_out[0];
      // Reads the action's current assignment. old_officer is kept for the audit entry and event
      // text, while div_code and dep_code are overwritten by the next select.
      IPBValue[] assigned_out = new IPBValue[3]
      {
        old_officer,
        div_code,
        dep_code
      };
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
      {
        "select responsible_code,div_code,dep_code     from sr_assigned_to    where action_id = ",
        " "
      }, new IPBValue[1]{ action_id }), new DBOutputVarInfo[3]
      {
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false)
      }), new IPBValue[1]{ action_id }, assigned_out, new PBDataType[3]
      {
        PBDataType.String,
        PBDataType.String,
        PBDataType.String
      }, c__traveller.GetCurrentApplication().sqlca);
      old_officer = (PBString) assigned_out[0];
      div_code = (PBString) assigned_out[1];
      dep_code = (PBString) assigned_out[2];
      if (old_officer == action_officer)
        action_officer = old_officer;
      // Reads the target officer's record by responsible_code. Only this select's SQLCode decides
      // the not-found error below.
      IPBValue[] responsible_out = new IPBValue[6]
      {
        terminate_ind,
        status_ind,
        div_code,
        dep_code,
        surname,
        given_names
      };
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
      {
        "select terminate_ind,status_ind,div_code,dep_code,surname,given_names     from sr_responsible    where responsible_code = ",
        " "
      }, new IPBValue[1]{ action_officer }), new DBOutputVarInfo[6]
      {
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false),
        new DBOutputVarInfo(false)
      }), new IPBValue[1]{ action_officer }, responsible_out, new PBDataType[6]
      {
        PBDataType.String,
        PBDataType.String,
        PBDataType.String,
        PBDataType.String,
        PBDataType.String,
        PBDataType.String
      }, c__traveller.GetCurrentApplication().sqlca);
      terminate_ind = (PBString) responsible_out[0];
      status_ind = (PBString) responsible_out[1];
      // These overwrite the division and department read from sr_assigned_to above, so the
      // reopened action takes the new officer's division and department, not the old assignment's.
      div_code = (PBString) responsible_out[2];
      dep_code = (PBString) responsible_out[3];
      surname = (PBString) responsible_out[4];
      given_names = (PBString) responsible_out[5];
      // An officer code with no sr_responsible row is rejected before any write.
      if (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt(0))
      {
        result = new PBString("Error - Action Officer ") + action_officer + new PBString(" not found");
        return result;
      }
      // Null name parts become empty strings so officer_name is never null; for example, null
      // given names with surname Smith give " Smith".
      if (PBSystemFunctions.IsNull((PBAny) surname))
        surname = new PBString("");
      if (PBSystemFunctions.IsNull((PBAny) given_names))
        given_names = new PBString("");
      officer_name = given_names + new PBString(" ") + surname;
      // Termination is checked before availability, so a terminated officer whose status_ind is
      // also N gets the terminated message.
      if (terminate_ind == new PBString("Y"))
      {
        result = new PBString("Error - Action Officer ") + officer_name + new PBString(" is terminated");
        return result;
      }
      else
      {
        if (status_ind == new PBString("N"))
        {
          result = new PBString("Error - Action Officer ") + officer_name + new PBString(" is not available");
          return result;
        }
        else
        {
          // The request's finalised flag is read here but only acted on after the action update.
          // It decides whether the request is reopened, commented on and given its own event and
          // audit entry.
          IPBValue[] finalised_out = new IPBValue[1]{ request_finalised };
          PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
          {
            "select finalised_ind     from sr_requests    where request_id = ",
            " "
          }, new IPBValue[1]{ request_id }), new DBOutputVarInfo[1]
          {
            new DBOutputVarInfo(false)
          }), new IPBValue[1]{ request_id }, finalised_out, new PBDataType[1]{ PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
          request_finalised = (PBString) finalised_out[0];
          // The REOPEN status row is looked up first, and any nonzero SQLCode, whether it means no
          // row or an error, leads to inserting that row.
          status_code = new PBString("REOPEN");
          IPBValue[] status_out = new IPBValue[1]{ temp_text };
          PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[2]
          {
            "select status_name     from sr_status_types    where status_code = ",
            " "
          }, new IPBValue[1]{ status_code }), new DBOutputVarInfo[1]
          {
            new DBOutputVarInfo(false)
          }), new IPBValue[1]{ status_code }, status_out, new PBDataType[1]{ PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
          temp_text = (PBString) status_out[0];
          sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
          if (sql_code != (PBLong) new PBInt(0))
          {
            // temp_text is emptied so the insert stores empty strings for letter_code and
            // log_letter, beside the fixed name Re-open and finalised_ind N. AutoCommit is off, so
            // the row is kept only through the explicit commit below.
            temp_text = new PBString("");
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[4]
            {
              "insert INTO sr_status_types    (status_code,   status_name,   finalised_ind,   letter_code,   log_letter)   VALUES (",
              ",   'Re-open',   'N',   ",
              ",   ",
              ")"
            }, new IPBValue[3]
            {
              status_code,
              temp_text,
              temp_text
            }), new IPBValue[3]
            {
              status_code,
              temp_text,
              temp_text
            }, c__traveller.GetCurrentApplication().sqlca);
            sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (sql_code == (PBLong) new PBInt(0))
              PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            else
            {
              // A failed status insert is rolled back and its error is returned before the action
              // is touched.
              result = new PBString("Error - inserting REOPEN status ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
              PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
              return result;
            }
          }
          // temp_text now carries N, the finalised_ind value for the action update.
          temp_text = new PBString("N");
          today = PBSystemFunctions.Today();
          now_time = PBSystemFunctions.Now();
          // outcome_date is today's date with a zero time, while outcome_time joins today's date
          // with the current clock time, so both columns receive datetimes.
          outcome_date = PBSystemFunctions.DateTime((PBAny) today);
          outcome_time = PBSystemFunctions.DateTime(today, now_time);
          // Moves the action to action_officer with that officer's division and department, clears
          // finalised_ind, sets the REOPEN status and stores the fixed outcome_code NORESPONSE.
          c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
          PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[9]
          {
            "update sr_assigned_to    SET responsible_code = ",
            ",   finalised_ind = ",
            ",   status_code = ",
            ",   outcome_code = 'NORESPONSE',   outcome_date = ",
            ",   outcome_time = ",
            ",   div_code = ",
            ",   dep_code = ",
            "    WHERE action_id = ",
            " "
          }, new IPBValue[8]
          {
            action_officer,
            temp_text,
            status_code,
            outcome_date,
            outcome_time,
            div_code,
            dep_code,
            action_id
          }), new IPBValue[8]
          {
            action_officer,
            temp_text,
            status_code,
            outcome_date,
            outcome_time,
            div_code,
            dep_code,
            action_id
          }, c__traveller.GetCurrentApplication().sqlca);
          sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
          // Audit entries are written only after the commit. The responsible-officer entry is
          // skipped when the officer is unchanged, but the finalised Y to N entry is written on
          // every successful update.
          if (sql_code == (PBLong) new PBInt(0))
          {
            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            if (old_officer != action_officer)
            {
              // The audit entry records officer names, not codes, and looks up a name for each
              // side.
              old_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(old_officer);
              new_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(action_officer);
              c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("DETAIL"), new PBString("RESPONSIBLE"), new PBString("M"), PBSystemFunctions.String((PBAny) action_id), old_officer_name, new_officer_name);
            }
            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("ACTION"), new PBString("DETAIL"), new PBString("FINALISED"), new PBString("M"), PBSystemFunctions.String((PBAny) action_id), new PBString("Y"), new PBString("N"));
          }
          else
          {
            // A failed action update is rolled back and returned, so no request update, comment,
            // event or audit entry follows. A REOPEN status inserted earlier stays committed.
            result = new PBString("Error - Reopen Action ") + PBSystemFunctions.String((PBAny) action_id) + new PBString(" - ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            return result;
          }
          // The request is reopened only when its finalised flag was Y. Date and time are taken
          // afresh in the same way as for the action update.
          if (request_finalised == new PBString("Y"))
          {
            temp_text = new PBString("N");
            status_code = new PBString("REOPEN");
            today = PBSystemFunctions.Today();
            now_time = PBSystemFunctions.Now();
            outcome_date = PBSystemFunctions.DateTime((PBAny) today);
            outcome_time = PBSystemFunctions.DateTime(today, now_time);
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[6]
            {
              "update sr_requests    SET finalised_ind = ",
              ",   status_code = ",
              ",   status_date = ",
              ",   status_time = ",
              "    WHERE request_id = ",
              " "
            }, new IPBValue[5]
            {
              temp_text,
              status_code,
              outcome_date,
              outcome_time,
              request_id
            }), new IPBValue[5]
            {
              temp_text,
              status_code,
              outcome_date,
              outcome_time,
              request_id
            }, c__traveller.GetCurrentApplication().sqlca);
            // A failed request update is rolled back without changing result, so the caller still
            // receives SUCCESS and the comment, event and audit steps below still run.
            sql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if (sql_code == (PBLong) new PBInt(0))
              PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            else
              PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
          }
          if (request_finalised == new PBString("Y"))
          {
            // The comment is keyed by the request id as a string, with type R, label Reopen and
            // the caller's officer code as its author.
            temp_text = PBSystemFunctions.String((PBAny) request_id);
            c__f_rs_set_comment.f_rs_set_comment(temp_text, new PBString("R"), new PBString("Reopen"), comment_text, user_officer);
          }
          // Code table 6, keyed by officer code, gives each officer's description. Equal
          // descriptions produce the "for" text, and different ones produce "move from ... to".
          // The id follows "Reopen Action" with no space, so action 42 reads "Reopen Action42 for
          // ...".
          event_ret.s_key_id.AssignFrom((PBDecimal) action_id);
          event_ret.s_class = new PBString("A");
          event_ret.s_type = new PBString("Reopen");
          code_ret.s_code_no = new PBInt(6);
          code_ret.s_key1 = old_officer;
          old_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_ret);
          code_ret.s_code_no = new PBInt(6);
          code_ret.s_key1 = action_officer;
          new_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_ret);
          if (old_desc == new_desc)
            temp_text = new PBString("Reopen Action") + PBSystemFunctions.String((PBAny) action_id) + new PBString(" for ") + old_desc;
          else
            temp_text = new PBString("Reopen Action") + PBSystemFunctions.String((PBAny) action_id) + new PBString(" and move from ") + old_desc + new PBString(" to ") + new_desc;
          event_ret.s_desc = temp_text;
          event_ret.s_officer = user_officer;
          c__f_rs_set_event_entry.f_rs_set_event_entry(event_ret);
          if (request_finalised == new PBString("Y"))
          {
            // The same event_ret is reused with the request id and class R. The descriptions are
            // looked up again with the same keys, so the request event's text still names the
            // action.
            event_ret.s_key_id.AssignFrom((PBDecimal) request_id);
            event_ret.s_class = new PBString("R");
            event_ret.s_type = new PBString("Reopen");
            code_ret.s_code_no = new PBInt(6);
            code_ret.s_key1 = old_officer;
            old_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_ret);
            code_ret.s_code_no = new PBInt(6);
            code_ret.s_key1 = action_officer;
            new_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(code_ret);
            if (old_desc == new_desc)
              temp_text = new PBString("Reopen Action") + PBSystemFunctions.String((PBAny) action_id) + new PBString(" for ") + old_desc;
            else
              temp_text = new PBString("Reopen Action") + PBSystemFunctions.String((PBAny) action_id) + new PBString(" and move from ") + old_desc + new PBString(" to ") + new_desc;
            event_ret.s_desc = temp_text;
            event_ret.s_officer = user_officer;
            c__f_rs_set_event_entry.f_rs_set_event_entry(event_ret);
            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, new PBString("REQUEST"), new PBString("DETAIL"), new PBString("FINALISED"), new PBString("M"), PBSystemFunctions.String((PBAny) request_id), new PBString("Y"), new PBString("N"));
          }
          // At this point result is still SUCCESS, because every path that sets an error message
          // has already returned. Pos therefore finds no "database", and PBSQL.Stop runs on the
          // shared sqlca before the return.
          pos = PBSystemFunctions.Pos(result, new PBString("database"));
          if (pos == (PBLong) new PBInt(0))
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
          return result;
        }
      }
    }
  }
}
