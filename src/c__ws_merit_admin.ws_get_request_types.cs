/*
 * Returns the request types that a caller's security role may use, as a list of detail records
 * with a status and message. The method first checks the login, then resolves the role (from the
 * argument or from the user's security group) to a data group code. It then reads every request
 * type mapped to that data group through a cursor and copies each accepted row into the list. All
 * queries run on the application's shared sqlca transaction, which is stopped at the end unless
 * the login message mentions "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {

#region Global Functions
  /// <summary>
  /// Exposed as a public web service operation; on a failed login the list carries only the login
  /// status and message, and when no data group is found it comes back with no entries and its
  /// status fields untouched.
  /// </summary>
  [PBFunction("ws_get_request_types", PBModifier.Public, PBFunctionType.Other)]
  public virtual c__request_types_list ws_get_request_types(PBString user_id, PBString password, PBString role) {
      PBLong ll_ret = PBLong.DefaultValue;
      PBLong ll_counter = PBLong.DefaultValue;
      PBLong li_allowance_no = PBLong.DefaultValue;
      PBLong li_allowance_day = PBLong.DefaultValue;
      PBLong li_allowance_month = PBLong.DefaultValue;
      PBLong response_days = PBLong.DefaultValue;
      PBLong response_hrs = PBLong.DefaultValue;
      PBLong li_response_mins = PBLong.DefaultValue;
      PBLong li_max_no = PBLong.DefaultValue;
      PBLong li_pos = PBLong.DefaultValue;
      PBString service_code = PBString.DefaultValue;
      PBString request_code = PBString.DefaultValue;
      PBString request_name = PBString.DefaultValue;
      PBString ls_count_only = PBString.DefaultValue;
      PBString ls_include_sat = PBString.DefaultValue;
      PBString ls_include_sun = PBString.DefaultValue;
      PBString ls_include_holiday = PBString.DefaultValue;
      PBString ls_include_sholiday = PBString.DefaultValue;
      PBString ls_notify_client = PBString.DefaultValue;
      PBString ls_provider = PBString.DefaultValue;
      PBString ls_request_note = PBString.DefaultValue;
      PBString ls_responsible_code = PBString.DefaultValue;
      PBString ls_mail_notify = PBString.DefaultValue;
      PBString ls_assign_to_input_officer = PBString.DefaultValue;
      PBString ls_active_ind = PBString.DefaultValue;
      PBString ls_priority = PBString.DefaultValue;
      PBString ls_mapping_value = PBString.DefaultValue;
      PBString ls_name_type = PBString.DefaultValue;
      PBString ls_count_ind = PBString.DefaultValue;
      PBString ls_need_provider = PBString.DefaultValue;
      PBString ls_need_function = PBString.DefaultValue;
      PBString ls_esc_notify = PBString.DefaultValue;
      PBString ls_esc_officer = PBString.DefaultValue;
      PBString ls_resp_from_actns = PBString.DefaultValue;
      PBString ls_set_in_out_ind = PBString.DefaultValue;
      PBString ls_set_esc_ind = PBString.DefaultValue;
      PBString ls_cal_code = PBString.DefaultValue;
      PBString ls_weekend_ind = PBString.DefaultValue;
      PBString ls_message = PBString.DefaultValue;
      PBString ls_sql = PBString.DefaultValue;
      PBString ls_exclude = PBString.DefaultValue;
      PBDateTime adt_on_date = PBDateTime.DefaultValue;
      PBBoolean lb_validated = PBBoolean.DefaultValue;
      PBBoolean lb_is_able = PBBoolean.DefaultValue;
      // One details object is reused for every fetched row; each accepted row is stored as a
      // clone, so refilling it does not change entries already in the list.
      c__request_types_details lnv_request_types = (c__request_types_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_details));
      c__request_types_list lnv_request_types_list = (c__request_types_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_list));
      c__login_result lnv_login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
      // Stays null unless a data group code is found, in which case it is opened, read to the end
      // and closed inside that branch.
      DBCursor cur_request_types = null;

      // TEST FOR Valid Login
      lnv_login_result = PBSystemFunctions.PBClone( c__f_check_login.f_check_login(user_id,password));
      lb_validated = lnv_login_result.validated;
      ll_ret = lnv_login_result.ws_status;
      ls_message = lnv_login_result.ws_message;

      // A failed login skips every database query, but control still falls through to the sqlca
      // stop check at the end.
      if ( /* IF */ lb_validated == new PBBoolean(false) /* THEN */){
         // Invalid login
         lnv_request_types_list.ws_status = ll_ret;
         lnv_request_types_list.ws_message = ls_message;
      } else {
         // With no role given, the user's security group is looked up by a case-insensitive match
         // on user_id and is taken as the role only when the select succeeds.
         if ( /* IF */ PBSystemFunctions.IsNull(role) || role == new PBString("") /* THEN */){
            IPBValue[] lv_security_group = new IPBValue[] {ls_sql};
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select security_group     from sr_responsible    where upper (user_id)= upper (",")"}, new IPBValue[] {user_id}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {user_id}, lv_security_group, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_sql = (PBString) lv_security_group[0];
            // SQLCode 0 means a row was found; if the lookup fails, role stays null or empty and
            // the data group lookup below is skipped.
            if ( /* IF */ c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) /* THEN */){
               role = ls_sql;
            }
         } else {
            // ls_sql holds the effective security group in both branches, since it is the value
            // later passed to the exclusion check.
            ls_sql = role;
         }


         // The data group code comes from sr_sys_funct_data for this security group under sys_code
         // SECURITY and function_code DATAGRP; without a role it stays at its default and no
         // request types are read.
         if ( /* IF */ ! (PBSystemFunctions.IsNull(role) || role == new PBString("")) /* THEN */){
            IPBValue[] lv_mapping_value = new IPBValue[] {ls_mapping_value};
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {"select gen_code     from sr_sys_funct_data    where security_group = ","    and upper (sys_code)= 'SECURITY'    and upper (function_code)= 'DATAGRP' "}, new IPBValue[] {role}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), new IPBValue[] {role}, lv_mapping_value, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_mapping_value = (PBString) lv_mapping_value[0];
         }
         // Sets the exclusion flag for this security group, which feeds both the cursor's SQL and
         // the per-row filter below.
         lb_is_able = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"),new PBString("MAINT"),new PBString("EXCLUDE"),ls_sql);
         if ( /* IF */ lb_is_able == new PBBoolean(true) /* THEN */){
            ls_exclude = new PBString("Y");
         } else {
            ls_exclude = new PBString("N");
         }
         if ( /* IF */ ! (PBSystemFunctions.IsNull(ls_mapping_value) || ls_mapping_value == new PBString("")) /* THEN */){
            // Joins request types to their data-group mapping, sorted by service code then request
            // name. The NOT clause drops a type only when both hold: at least one sr_request_fncts
            // row has count_only 'Y' and oride_ind 'Y' while the exclusion flag is 'Y', and no row
            // has a count_only of 'N', empty or null together with oride_ind 'Y'. Example: with
            // the flag 'Y', a type whose only function row is count_only 'Y', oride_ind 'Y' is
            // dropped, but adding a count_only 'N', oride_ind 'Y' row keeps it.
            cur_request_types = new DBCursor(
               "__DBVARPrefix_c1",
               new string[] {"select a.service_code,b.request_code,request_name,count_only,priority_code,   normal_response,normal_hours,normal_mins,include_sat,include_sun,   include_hols,include_shols,notify_client,acknowledge_code,request_note,   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type,   count_ind,need_provider,need_function,esc_notify,esc_officer,   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind,   cal_code,weekend_ind,allow_no,allow_day,allow_mth    from sr_request_types a,sr_data_service b    where b.data_group = ","    and a.service_code = b.service_code    and a.request_code = b.request_code    and not ((select SUM (CASE WHEN (f.count_only = 'Y' and f.oride_ind = 'Y' and "," = 'Y')   THEN 1 ELSE 0 END)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)> 0    and (select SUM (CASE WHEN ((f.count_only = 'N' OR f.count_only = '' or Isnull (f.count_only,'')= '')and f.oride_ind = 'Y')   THEN 1 ELSE 0 END)   from sr_request_fncts f    where a.service_code = f.service_code and a.request_code = f.request_code)= 0)   order by a.service_code,a.request_name "},
               new IPBValue[] {ls_mapping_value,ls_exclude},
               c__traveller.GetCurrentApplication().sqlca);
            PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_request_types /*cur_request_types*/);
            // Each pass fetches one row and handles it only if SQLCode is 0; the loop ends on the
            // first fetch that returns any other code, such as end of rows.
            do {
               IPBValue[] lv_fetch = new IPBValue[] {service_code,request_code,request_name,ls_count_only,ls_priority,response_days,response_hrs,li_response_mins,ls_include_sat,ls_include_sun,ls_include_holiday,ls_include_sholiday,ls_notify_client,ls_provider,ls_request_note,ls_responsible_code,ls_mail_notify,ls_assign_to_input_officer,adt_on_date,li_max_no,ls_name_type,ls_count_ind,ls_need_provider,ls_need_function,ls_esc_notify,ls_esc_officer,ls_active_ind,ls_resp_from_actns,ls_set_in_out_ind,ls_set_esc_ind,ls_cal_code,ls_weekend_ind,li_allowance_no,li_allowance_day,li_allowance_month};
               // The 35 here must equal the number of selected columns, the fetch variables and
               // the data type list; adding a column means changing all of these and the index
               // reads below.
               DBOutputVarInfo[] lv_fetch_info = new DBOutputVarInfo[35];
               for (int li_col = 0; li_col < 35; li_col++) {
                  lv_fetch_info[li_col] = new DBOutputVarInfo(false);
               }
               // Output values land positionally in lv_fetch, so the data type at each position
               // must match both the select column and the variable at that index.
               PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_request_types /*cur_request_types*/, new DBStatement(lv_fetch_info, DBFetchDirection.Next), new PBDataType[] {PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.DateTime,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.Long}, lv_fetch);
               // Each fetched value is read back from its slot in the order of the select list, so
               // index 5 is normal_response and index 34 is allow_mth.
               service_code = (PBString) lv_fetch[0];
               request_code = (PBString) lv_fetch[1];
               request_name = (PBString) lv_fetch[2];
               ls_count_only = (PBString) lv_fetch[3];
               ls_priority = (PBString) lv_fetch[4];
               response_days = (PBLong) lv_fetch[5];
               response_hrs = (PBLong) lv_fetch[6];
               li_response_mins = (PBLong) lv_fetch[7];
               ls_include_sat = (PBString) lv_fetch[8];
               ls_include_sun = (PBString) lv_fetch[9];
               ls_include_holiday = (PBString) lv_fetch[10];
               ls_include_sholiday = (PBString) lv_fetch[11];
               ls_notify_client = (PBString) lv_fetch[12];
               ls_provider = (PBString) lv_fetch[13];
               ls_request_note = (PBString) lv_fetch[14];
               ls_responsible_code = (PBString) lv_fetch[15];
               ls_mail_notify = (PBString) lv_fetch[16];
               ls_assign_to_input_officer = (PBString) lv_fetch[17];
               adt_on_date = (PBDateTime) lv_fetch[18];
               li_max_no = (PBLong) lv_fetch[19];
               ls_name_type = (PBString) lv_fetch[20];
               ls_count_ind = (PBString) lv_fetch[21];
               ls_need_provider = (PBString) lv_fetch[22];
               ls_need_function = (PBString) lv_fetch[23];
               ls_esc_notify = (PBString) lv_fetch[24];
               ls_esc_officer = (PBString) lv_fetch[25];
               ls_active_ind = (PBString) lv_fetch[26];
               ls_resp_from_actns = (PBString) lv_fetch[27];
               ls_set_in_out_ind = (PBString) lv_fetch[28];
               ls_set_esc_ind = (PBString) lv_fetch[29];
               ls_cal_code = (PBString) lv_fetch[30];
               ls_weekend_ind = (PBString) lv_fetch[31];
               li_allowance_no = (PBLong) lv_fetch[32];
               li_allowance_day = (PBLong) lv_fetch[33];
               li_allowance_month = (PBLong) lv_fetch[34];
               // Guards against the final failing fetch, whose values must not be added to the
               // list.
               if ( /* IF */ c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0) /* THEN */){
                  // Count-only request types are left out for excluded roles.
                  if ( /* IF */ ! (ls_exclude == new PBString("Y") && ls_count_only == new PBString("Y")) /* THEN */){
                     // The counter counts only kept rows, so it also gives the list length.
                     // Example: with the exclusion flag 'Y' and rows A (count_only 'N'), B ('Y')
                     // and C ('N'), A and C are stored at positions 1 and 2, and B is skipped.
                     ll_counter = ll_counter + new PBInt(1);
                     lnv_request_types.service_code = service_code;
                     lnv_request_types.request_code = request_code;
                     lnv_request_types.request_name = request_name;
                     lnv_request_types.count_only = ls_count_only;
                     lnv_request_types.priority = ls_priority;
                     lnv_request_types.response_days = response_days;
                     lnv_request_types.response_hrs = response_hrs;
                     lnv_request_types.response_mins = li_response_mins;
                     lnv_request_types.include_sat = ls_include_sat;
                     lnv_request_types.include_sun = ls_include_sun;
                     lnv_request_types.include_holiday = ls_include_holiday;
                     lnv_request_types.include_sholiday = ls_include_sholiday;
                     lnv_request_types.notify_client = ls_notify_client;
                     lnv_request_types.provider = ls_provider;
                     lnv_request_types.request_note = ls_request_note;
                     lnv_request_types.responsible_code = ls_responsible_code;
                     lnv_request_types.mail_notify = ls_mail_notify;
                     lnv_request_types.assign_to_input_officer = ls_assign_to_input_officer;
                     lnv_request_types.on_date = adt_on_date;
                     lnv_request_types.max_no = li_max_no;
                     lnv_request_types.name_type = ls_name_type;
                     lnv_request_types.count_ind = ls_count_ind;
                     lnv_request_types.need_provider = ls_need_provider;
                     lnv_request_types.need_function = ls_need_function;
                     lnv_request_types.esc_notify = ls_esc_notify;
                     lnv_request_types.esc_officer = ls_esc_officer;
                     lnv_request_types.active_ind = ls_active_ind;
                     lnv_request_types.resp_from_actns = ls_resp_from_actns;
                     lnv_request_types.set_in_out_ind = ls_set_in_out_ind;
                     lnv_request_types.set_esc_ind = ls_set_esc_ind;
                     lnv_request_types.cal_code = ls_cal_code;
                     lnv_request_types.weekend_ind = ls_weekend_ind;
                     lnv_request_types.allowance_no = li_allowance_no;
                     lnv_request_types.allowance_day = li_allowance_day;
                     lnv_request_types.allowance_month = li_allowance_month;
                     // Extend grows request_types_det to the new counter, and the clone is written
                     // into the slot it returns, so entries keep the cursor's order.
                     lnv_request_types_list.request_types_det[lnv_request_types_list.request_types_det.Extend((int) ll_counter)] = PBSystemFunctions.PBClone( lnv_request_types);
                  }
               }
            } while (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
            // Closed only when it was opened; the cursor variable is local, so it is not reused
            // across calls.
            PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur_request_types /*cur_request_types*/);
         }
      }
      // Only the login message is searched, and Pos is case-sensitive, so only the exact lowercase
      // word "database" counts; queries run later in this method never change ls_message.
      li_pos = PBSystemFunctions.Pos(ls_message,new PBString("database"));
      if ( /* IF */ li_pos == new PBInt(0) /* THEN */){
         // Runs for successful and failed logins alike whenever that word is absent, and acts on
         // the application-wide sqlca rather than on a connection owned by this call.
         PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      }
      // The caller gets the same list object in every case; its entry count equals the final
      // counter value.
      return lnv_request_types_list;
    }
#endregion


}
