/*
 * Checks the caller's login and, if it is valid, counts the service requests linked to any name
 * record whose surname and given names match exactly. The matching name ids are fetched through a
 * static cursor into an array and joined into a comma-separated list. That list feeds a dynamic
 * count of all distinct requests. If that count is above zero, a second count covers only
 * unfinalised requests, optionally narrowed by service, request and function code. Both counts are
 * returned in the result object, while the login status and message are copied into it only when
 * login fails.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Web.PBSession;

public partial class c__ws_merit_request : PBNonVisualObject
{
    public virtual c__name_history_list ws_get_name_history_cnt_v5( PBString user_id,  PBString password,  PBString service_code,  PBString request_code,  PBString function_code,  PBString surname,  PBString given_names)
    {
      // Receives each fetched name id, then is reused to read the array back while building the id
      // list.
      PBLong lNameId = PBLong.DefaultValue;
      PBLong totalCount = PBLong.DefaultValue;
      PBLong autoShowCount = PBLong.DefaultValue;
      PBLong lStatus = PBLong.DefaultValue;
      PBUnboundedLongArray nameId = new PBUnboundedLongArray();
      // Row counter used as the 1-based array index during the fetch, then reset to 1 as the loop
      // index when the list is joined.
      PBLong i = PBLong.DefaultValue;
      // Holds the position of "database" in the login message, which decides whether the
      // application transaction is stopped at the end.
      PBLong numLoops = PBLong.DefaultValue;
      PBString lMessage = PBString.DefaultValue;
      PBString entString = PBString.DefaultValue;
      PBString actnString = PBString.DefaultValue;
      PBString service_ent = PBString.DefaultValue;
      PBString lService = PBString.DefaultValue;
      PBString lRequest = PBString.DefaultValue;
      PBString lFunction = PBString.DefaultValue;
      PBString lSelect = PBString.DefaultValue;
      // Comma-separated id list for the IN clauses; ids 12, 40 and 7 give "12, 40, 7".
      PBString lProperty = PBString.DefaultValue;
      PBBoolean lValid = PBBoolean.DefaultValue;
      PBTransaction sqlca = null;
      c__name_history_list ls_result = (c__name_history_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_history_list));
      c__login_result returned_value = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
      DBCursor nameCursor = null;
      DBCursor cnt_cursor = null;
      DBCursor auto_cnt_cursor = null;
      // The login result is cloned, and only its validated flag, status and message are read
      // afterwards.
      returned_value = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login( user_id,  password));
      lValid = returned_value.validated;
      lStatus = returned_value.ws_status;
      lMessage = returned_value.ws_message;
      // On failed login no database work is done, and the counts keep whatever values the new
      // result object starts with.
      if ((bool)(lValid == new PBBoolean(false)))
      {
        ls_result.ws_status = lStatus;
        ls_result.ws_message = lMessage;
      }
      else
      {
        // A fresh transaction copies the application transaction's connection settings and is
        // connected here, but the queries below run on the application transaction; this one is
        // only stopped at the end.
        sqlca = (PBTransaction)CreateInstance(typeof(PBTransaction));
        sqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
        sqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
        sqlca.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
        sqlca.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
        sqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
        PBSQL.Start(PBSession.CurrentSession.rtthis, sqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
        // The configured system type becomes the system_code filter for the site setup lookup.
        service_ent = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("APPLICATION"), new PBString("SYSTEMTYPE"), new PBString("S"));
        IPBValue[] setupOut = new IPBValue[]{entString, actnString};
        // service_ent is bound as the query parameter, and the two selected columns come back in
        // setupOut, which is why they are copied out on the next lines.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select t_entity,t_actn" +
          "     from sr_site_setup" +
          "    where system_code = ", " "}, new IPBValue[]{service_ent}), new DBOutputVarInfo[2]{new DBOutputVarInfo(false),new DBOutputVarInfo(false)}), new IPBValue[]{service_ent}, setupOut, new PBDataType[2]{PBDataType.String,PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        entString = (PBString)setupOut[0];
        actnString = (PBString)setupOut[1];
        nameCursor = new DBCursor("__DBVARPrefix_c1",new string[]{"select name_id from sr_new_name" +
          "    where surname = ", " and" +
          "    given_names = ", " "}, new IPBValue[]{surname,given_names},c__traveller.GetCurrentApplication().sqlca);
        if (nameCursor == null)
        {
          nameCursor = new DBCursor("__DBVARPrefix_c1",new string[]{"select name_id from sr_new_name" +
            "    where surname = ", " and" +
            "    given_names = ", " "}, new IPBValue[]{surname,given_names},c__traveller.GetCurrentApplication().sqlca);
        }
        PBSQL.Open(PBSession.CurrentSession.rtthis, nameCursor);
        while (true)
        {
          IPBValue[] nameOut = new IPBValue[]{lNameId};
          // Fetch writes into nameOut rather than into lNameId, so the value must be copied back
          // afterwards.
          PBSQL.Fetch(PBSession.CurrentSession.rtthis, nameCursor, new DBStatement(new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[1]{PBDataType.Long}, nameOut);
          lNameId = (PBLong)nameOut[0];
          // SQLCode 0 means a row was read, so it is appended at index i, placing n rows at
          // indexes 1 to n.
          if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
          {
            i++;
            ((PBArray)nameId)[nameId.Extend((int)i)] = lNameId;
          }
          // Any nonzero SQLCode, whether end of rows or an error, ends the loop, so the cursor is
          // always closed after it.
          if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
          {
            break;
          }
        }
        PBSQL.Close(PBSession.CurrentSession.rtthis, nameCursor);
        // With no matching names, lProperty stays empty and both counts skip, because an empty IN
        // list would not be valid SQL.
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)nameId) > (PBLong)0))
        {
          for(i  = (PBLong)1; (bool)(i  <= PBSystemFunctions.UpperBound((PBAny)nameId)); i ++)
          {
            lNameId  = (PBLong)((PBArray)nameId)[(int)i];
            if ((bool)(i  == (PBLong)1))
            {
              lProperty = PBSystemFunctions.String((PBAny)lNameId);
            }
            else
            {
              lProperty += new PBString(", ") + PBSystemFunctions.String((PBAny)lNameId);
            } /* end if i == 1, else */
          } /* end for loop i */
        } /* end if UpperBound(nameId) > 0 */
        if ((bool)(PBSystemFunctions.UpperBound((PBAny)nameId) > (PBLong)0))
        {
          // The first count spans every request for these names, whether finalised or not.
          lSelect = new PBString("select count (distinct sr_requests.request_id) from sr_requests, sr_req_names where sr_requests.request_id = sr_req_names.request_id " + "and sr_req_names.name_id in (") + lProperty + new PBString(") ");
          cnt_cursor = new DBCursor("__DBVARPrefix_my_cursor",c__traveller.GetCurrentApplication().sqlsa);
          // The statement is prepared into the application's dynamic staging area before the
          // cursor bound to that area is opened, so Prepare must come first.
          PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, lSelect.Value, c__traveller.GetCurrentApplication().sqlca);
          if (cnt_cursor == null)
          {
            cnt_cursor = new DBCursor("__DBVARPrefix_my_cursor",c__traveller.GetCurrentApplication().sqlsa);
          }
          PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, cnt_cursor, new DBStatement("__DBVARPrefix_my_cursor"), null);
          IPBValue[] totalOut = new IPBValue[]{totalCount};
          PBSQL.Fetch(PBSession.CurrentSession.rtthis, cnt_cursor, new DBStatement(new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[1]{PBDataType.Long}, totalOut);
          totalCount = (PBLong)totalOut[0];
          PBSQL.Close(PBSession.CurrentSession.rtthis, cnt_cursor);
          // The narrower count runs only when at least one request exists at all; otherwise
          // autoShowCount keeps its default.
          if ((bool)(totalCount > (PBLong)0))
          {
            autoShowCount = (PBLong)0;
            lService = service_code;
            lRequest = request_code;
            lFunction = function_code;
            // Filtering by codes applies only when both service and request codes are non-empty;
            // otherwise the else branch counts every unfinalised request for the names.
            if ((bool)(lService != new PBString("") & lRequest != new PBString("")))
            {
              // A null or empty function code matches requests whose function code is empty, a
              // single space or null.
              if ((bool)(PBSystemFunctions.IsNull((PBAny)lFunction) | lFunction == new PBString("")))
              {
                // Single quotes in the codes are doubled so they stay inside the string literals;
                // a code written as A'B is sent as A''B.
                lSelect = new PBString("select count (distinct sr_requests.request_id) from sr_requests, sr_req_names where sr_requests.request_id = sr_req_names.request_id " + " and sr_requests.finalised_ind = 'N' " + " and sr_requests.service_code = '") + new PBString(lService.Value.Replace("'", "''")) + new PBString("' " + " and sr_requests.request_code = '") + new PBString(lRequest.Value.Replace("'", "''")) + new PBString("' " + " and (sr_requests.function_code = '' or sr_requests.function_code = ' ' or sr_requests.function_code is null) " + "and sr_req_names.name_id in (") + lProperty + new PBString(") ");
              }
              else
              {
                lSelect = new PBString("select count (distinct sr_requests.request_id) from sr_requests, sr_req_names where sr_requests.request_id = sr_req_names.request_id " + " and sr_requests.finalised_ind = 'N' " + " and sr_requests.service_code = '") + new PBString(lService.Value.Replace("'", "''")) + new PBString("' " + " and sr_requests.request_code = '") + new PBString(lRequest.Value.Replace("'", "''")) + new PBString("' " + " and sr_requests.function_code = '") + new PBString(lFunction.Value.Replace("'", "''")) + new PBString("' " + "and sr_req_names.name_id in (") + lProperty + new PBString(") ");
              } /* end if IsNull(lFunction), else */
            }
            else
            {
              lSelect = new PBString("select count (distinct sr_requests.request_id) from sr_requests, sr_req_names where sr_requests.request_id = sr_req_names.request_id " + " and sr_requests.finalised_ind = 'N' " + "and sr_req_names.name_id in (") + lProperty + new PBString(") ");
            } /* end if lService != "" & lRequest != "", else */
            // A different cursor name is used here, but it shares the same staging area, which the
            // Prepare below overwrites with the new statement.
            auto_cnt_cursor = new DBCursor("__DBVARPrefix_my_cursor2",c__traveller.GetCurrentApplication().sqlsa);
            PBSQL.Prepare(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, lSelect.Value, c__traveller.GetCurrentApplication().sqlca);
            if (auto_cnt_cursor == null)
            {
              auto_cnt_cursor = new DBCursor("__DBVARPrefix_my_cursor2",c__traveller.GetCurrentApplication().sqlsa);
            }
            PBSQL.OpenDynamically3(PBSession.CurrentSession.rtthis, auto_cnt_cursor, new DBStatement("__DBVARPrefix_my_cursor2"), null);
            IPBValue[] autoOut = new IPBValue[]{autoShowCount};
            PBSQL.Fetch(PBSession.CurrentSession.rtthis, auto_cnt_cursor, new DBStatement(new DBOutputVarInfo[1]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[1]{PBDataType.Long}, autoOut);
            autoShowCount = (PBLong)autoOut[0];
            PBSQL.Close(PBSession.CurrentSession.rtthis, auto_cnt_cursor);
          } /* end if totalCount > 0 */
        } /* end if UpperBound(nameId) > 0 */
        // Both counts are stored even when no names matched, in which case they hold their initial
        // default values.
        ls_result.auto_show_count = autoShowCount;
        ls_result.total_count = totalCount;
        // Pos returns 0 when "database" does not appear in the login message.
        numLoops = PBSystemFunctions.Pos(lMessage, new PBString("database"));
        if ((bool)(numLoops == (PBLong)0))
        {
          // The application transaction is stopped only when the login message lacks "database".
          PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // The locally created transaction is stopped on every successful login path.
        PBSQL.Stop(PBSession.CurrentSession.rtthis, sqlca);
      }
      // Return value:
      return ls_result;
    } /* end of public virtual c__name_history_list ws_get_name_history_cnt_v5 */
} /* end of ws_merit_request */
