/*
 * Changes or cancels the pending resubmit timer for one action of a request, on behalf of a user
 * who must first pass a login check. It looks up the action's assignment name and its earliest
 * pending timer time, then, inside a manually committed transaction, either deletes the pending
 * timer rows or rewrites their date and time. Only when that statement succeeds does it write an
 * audit entry and a traveller event describing the change. The returned result carries status and
 * message only from a failed login or a failed SQL statement; on success this method leaves them
 * as constructed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System;
public partial class c__ws_merit_action : PBNonVisualObject
{
   /// <summary>
   /// mode is compared upper-cased, so "cancel" in any case removes the timers; any other mode
   /// reschedules using new_resubmit_date, unless its year is 1900 or 1, which is treated as no
   /// date and changes nothing.
   /// </summary>
   [PBFunctionAttribute("ws_modify_resubmit", PBModifier.None, PBFunctionType.Function)]
   public virtual c__ws_result ws_modify_resubmit( PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString mode, PBDateTime new_resubmit_date)
   {
      PBLong ws_status= PBLong.DefaultValue;
      PBString ws_message= PBString.DefaultValue;
      PBString assign_code= PBString.DefaultValue;
      PBString assign_name= PBString.DefaultValue;
      PBString action_no= PBString.DefaultValue;
      PBString msg= PBString.DefaultValue;
      PBString s_key_value= PBString.DefaultValue;
      PBDateTime ldt_resubmit= PBDateTime.DefaultValue;
      PBDateTime old_resubmit_date= PBDateTime.DefaultValue;
      PBBoolean validated= PBBoolean.DefaultValue;
      // Gates the audit and event step at the end: it stays true only when the delete or update
      // ran with SQLCode 0 and was committed.
      PBBoolean transaction_extension= PBBoolean.DefaultValue;
      
      c__ws_result result = new c__ws_result();
      
      
      // !validate the user
      // !
      c__login_result l_login_result = new c__login_result();
      // A failed login returns at once with the login check's own status and message, before any
      // database access.
      l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
      validated = l_login_result.validated;
      ws_status = l_login_result.ws_status;
      ws_message = l_login_result.ws_message;
      if(validated == false)
      {
         result.ws_status = ws_status;
         result.ws_message = ws_message;
         return result;
      }
      else
      {
         
         
         
         // !get the assign name from the action id
         IPBValue[] assign_code_out = new IPBValue[] {assign_code};
         // Reads the action's assignment code; an empty or null code skips the name lookup, so
         // assign_name keeps its initial value and appears that way in the event message.
         PBSQL.Select(/* rt thispointer */PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select reason_assigned     from sr_assigned_to    where request_id = ", "    and action_id = ", " "} , new IPBValue[] {request_id, action_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {request_id, action_id} , assign_code_out , 
            new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
         assign_code = (PBString)assign_code_out[0];
         if(!(assign_code.IsNull() || assign_code == ""))
         {
            DBCursor assign_name_select = new DBCursor("__DBVARPrefix_c2", new string[] {"select assign_name from view_sr_actn_reqd where assign_code = ", " "} , new IPBValue[] {assign_code} , c__traveller.GetCurrentApplication().sqlca);
            if(assign_name_select == null)
            {
               assign_name_select = new DBCursor("__DBVARPrefix_c2", new string[] {"select assign_name from view_sr_actn_reqd where assign_code = ", " "} , new IPBValue[] {assign_code} , c__traveller.GetCurrentApplication().sqlca);
            }
            PBSQL.Open(/* rt thispointer */PBSession.CurrentSession.rtthis, assign_name_select);
            
            IPBValue[] assign_name_out = new IPBValue[] {assign_name};
            // Only the first row is fetched, so if several rows share the code, the first one
            // returned is used.
            PBSQL.Fetch(/* rt thispointer */PBSession.CurrentSession.rtthis, assign_name_select, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)} , DBFetchDirection.Next), new PBDataType[] {PBDataType.String}, assign_name_out);
            assign_name = (PBString)assign_name_out[0];
            
            PBSQL.Close(/* rt thispointer */PBSession.CurrentSession.rtthis, assign_name_select);
         }
         
         // !get the existing resubmit date
         
         DBCursor get_resubmit = new DBCursor("__DBVARPrefix_c1", new string[] {"select timer_time from sr_timer_tasks where request_id = ", " and action_id = ", " and process_type = 'N' order by timer_time asc "} , new IPBValue[] {request_id, action_id} , c__traveller.GetCurrentApplication().sqlca);
         if(get_resubmit == null)
         {
            get_resubmit = new DBCursor("__DBVARPrefix_c1", new string[] {"select timer_time from sr_timer_tasks where request_id = ", " and action_id = ", " and process_type = 'N' order by timer_time asc "} , new IPBValue[] {request_id, action_id} , c__traveller.GetCurrentApplication().sqlca);
         }
         PBSQL.Open(/* rt thispointer */PBSession.CurrentSession.rtthis, get_resubmit);
         
         IPBValue[] old_resubmit_out = new IPBValue[] {old_resubmit_date};
         PBSQL.Fetch(/* rt thispointer */PBSession.CurrentSession.rtthis, get_resubmit, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)} , DBFetchDirection.Next), new PBDataType[] {PBDataType.DateTime}, old_resubmit_out);
         old_resubmit_date = (PBDateTime)old_resubmit_out[0];
         
         PBSQL.Close(/* rt thispointer */PBSession.CurrentSession.rtthis, get_resubmit);
         transaction_extension = true;
         // With autocommit off, the delete or update below is committed or rolled back explicitly
         // according to its SQLCode.
         c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
         if(PBSystemFunctions.Upper(mode) == "CANCEL")
         {
            // Removes every pending timer row for this request and action, not just the earliest
            // one read above.
            PBSQL.Delete(/* rt thispointer */PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"delete from sr_timer_tasks where process_type = 'N'    and request_id = ", "    and action_id = ", " "} , new IPBValue[] {request_id, action_id}), new IPBValue[] {request_id, action_id} , c__traveller.GetCurrentApplication().sqlca);
            if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
            {
               PBSQL.Commit(/* rt thispointer */PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
               // On cancel the audit's new value is an empty string.
               s_key_value = new PBString("");
            }
            else
            {
               PBSQL.Rollback(/* rt thispointer */PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
               result.ws_status = -1;
               // The error text from the connection is appended so the caller sees the database's
               // reason; no audit or event follows.
               result.ws_message = "Error Removing Resubmit. SQL Error: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
               transaction_extension = false;
            }
         }
         else
         {
            // For example, 1900-01-01 00:00 or 0001-01-01 00:00 falls into the else branch: no
            // update, no commit, no audit and no event.
            if(! (PBSystemFunctions.Year(PBSystemFunctions.Date(new_resubmit_date)) == 1900 || PBSystemFunctions.Year(PBSystemFunctions.Date(new_resubmit_date)) == 1))
            {
               // timer_date gets the date part at midnight while timer_time keeps the full value;
               // a value of day D at 14:30 stores D 00:00 and D 14:30.
               ldt_resubmit = PBSystemFunctions.DateTime(PBSystemFunctions.Date(new_resubmit_date));
               // Rewrites all pending rows for this request and action to the same new date and
               // time.
               PBSQL.Update(/* rt thispointer */PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"update sr_timer_tasks    set timer_date = ", ",   timer_time = ", "    where request_id = ", "    and action_id = ", "    and process_type = 'N' "} , new IPBValue[] {ldt_resubmit, new_resubmit_date, request_id, action_id}), new IPBValue[] {ldt_resubmit, new_resubmit_date, request_id, action_id} , c__traveller.GetCurrentApplication().sqlca);
               if(c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
               {
                  PBSQL.Commit(/* rt thispointer */PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                  // The new value is stored in the audit in day-month-year 12-hour form.
                  s_key_value = PBSystemFunctions.String(new_resubmit_date ,"dd-mm-yyyy hh:mm AM/PM" );
               }
               else
               {
                  PBSQL.Rollback(/* rt thispointer */PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                  transaction_extension = false;
                  result.ws_status = -1;
                  result.ws_message = "Error updating resubmit. SQL Error: " + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
               }
            }
            else
            {
               // Leaving the flag false here is what suppresses the audit and event when no usable
               // date was given.
               transaction_extension = false;
            }
         }
         if(transaction_extension == true)
         {
            // !add an audit entry
            action_no = PBSystemFunctions.String(action_id );
            // Records the old earliest timer time beside the new value, keyed by the action
            // number; user_id is passed by reference.
            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id, "ACTION", "RESUBMIT", "RESUBMIT", "D", action_no, PBSystemFunctions.String(old_resubmit_date ,"dd-mm-yyyy hh:mm AM/PM" ), s_key_value);
            if(PBSystemFunctions.Upper(mode) == "CANCEL")
            {
               msg = "Cancel resubmit of action " + assign_name;
            }
            else
            {
               // The message quotes the assignment name and both dates, so an unmatched assignment
               // code leaves the name part blank or unset.
               msg = "Resubmit of action " + assign_name + " date was updated from " + PBSystemFunctions.String(old_resubmit_date ,"dd-mm-yyyy hh:mm AM/PM" ) + " to " + PBSystemFunctions.String(new_resubmit_date ,"dd-mm-yyyy hh:mm AM/Pm" );
            }
            // The event is keyed by the action id with class "A" and type "ACTION", and carries
            // the message built above as its description.
            c__st_rs_event_ret l_struct = new c__st_rs_event_ret();
            // add a traveller timer task event
            l_struct.s_key_id.AssignFrom(action_id);
            l_struct.s_class = "A";
            l_struct.s_type = "ACTION";
            l_struct.s_desc = msg;
            c__f_rs_set_event_entry.f_rs_set_event_entry(l_struct);
         }
      }
      // Reached on success as well as on SQL failure; only the failure paths set status and
      // message.
      return result;
   }
}
