/*
 * Checks the caller's credentials and, if they pass, returns the request types visible to the
 * caller's data group, each with its notification, document-save and ad hoc officer settings. A
 * failed login returns a list that carries only the status and message from c__f_check_login. A
 * successful login resolves a role, then a data group and a restrict flag, all on sqlca. It opens
 * a second transaction, comms, with the same connection settings. Cursor c1 walks the request
 * types on sqlca, while every per-row lookup, including the nested officer cursor c2, runs on
 * comms. Each kept row is cloned into the list, and comms is stopped before returning.
 */
using System.ComponentModel;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;


public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {
    
  [Sybase.PowerBuilder.PBFunctionAttribute("ws_get_wb_request_types", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__request_types_list ws_get_wb_request_types (PBString user_id, PBString password, PBString role) {
        
        // Working variables for one fetched row; they are overwritten on every c1 fetch, and the
        // ones that feed optional lookups are reset before each use further down.
        PBLong ws_status = PBLong.DefaultValue;
        PBLong response_days = PBLong.DefaultValue;
        PBLong response_hrs = PBLong.DefaultValue;
        PBLong response_mins = PBLong.DefaultValue;
        PBLong allowance_no = PBLong.DefaultValue;
        PBLong allowance_day = PBLong.DefaultValue;
        PBLong allowance_month = PBLong.DefaultValue;
        PBLong type_count = PBLong.DefaultValue;
        PBLong officer_count = PBLong.DefaultValue;
        PBLong max_no = PBLong.DefaultValue;
        // position_no is an int because c2 fetches that column as PBDataType.Int; it is widened to
        // PBLong only when it is stored on an officer entry.
        PBInt position_no = PBInt.DefaultValue;
        PBLong pos_no = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString user_security_group = PBString.DefaultValue;
        PBString data_group = PBString.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString request_name = PBString.DefaultValue;
        PBString count_only = PBString.DefaultValue;
        PBString priority_code = PBString.DefaultValue;
        PBString include_sat = PBString.DefaultValue;
        PBString include_sun = PBString.DefaultValue;
        PBString include_hols = PBString.DefaultValue;
        PBString include_shols = PBString.DefaultValue;
        PBString notify_client = PBString.DefaultValue;
        PBString acknowledge_code = PBString.DefaultValue;
        PBString request_note = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString mail_notify = PBString.DefaultValue;
        PBString internal_ind = PBString.DefaultValue;
        PBString name_type = PBString.DefaultValue;
        PBString name_type_desc = PBString.DefaultValue;
        PBString count_ind = PBString.DefaultValue;
        PBString need_provider = PBString.DefaultValue;
        PBString need_function = PBString.DefaultValue;
        PBString esc_notify = PBString.DefaultValue;
        PBString esc_officer = PBString.DefaultValue;
        PBString weekend_ind = PBString.DefaultValue;
        PBString active_ind = PBString.DefaultValue;
        PBString resp_from_actns = PBString.DefaultValue;
        PBString set_in_out_ind = PBString.DefaultValue;
        PBString set_esc_ind = PBString.DefaultValue;
        PBString cal_code = PBString.DefaultValue;
        PBString request_auto_help_notes = PBString.DefaultValue;
        // ws_role holds the wb_ntype parameter, which is the fallback name type for rows whose own
        // name_type is null or empty.
        PBString ws_role = PBString.DefaultValue;
        // restrict_request_ind is 'Y' or 'N'. It both filters rows in code and is bound into the
        // c1 SQL as its second parameter.
        PBString restrict_request_ind = PBString.DefaultValue;
        PBString customer_notify = PBString.DefaultValue;
        PBString oi_email_msg = PBString.DefaultValue;
        PBString oi_email_doc = PBString.DefaultValue;
        PBString oi_sms_msg = PBString.DefaultValue;
        PBString oi_email_ind = PBString.DefaultValue;
        PBString oi_sms_ind = PBString.DefaultValue;
        PBString oi_email_edit = PBString.DefaultValue;
        PBString oi_sms_edit = PBString.DefaultValue;
        PBString default_email_subject = PBString.DefaultValue;
        PBString default_email_msg = PBString.DefaultValue;
        PBString default_email_doc = PBString.DefaultValue;
        PBString default_sms_msg = PBString.DefaultValue;
        PBString oi_email_subject = PBString.DefaultValue;
        PBString edms_autosave_attach = PBString.DefaultValue;
        PBString edms_autoindex = PBString.DefaultValue;
        PBString assign_to_input_officer = PBString.DefaultValue;
        PBDateTime on_date = PBDateTime.DefaultValue;
        PBBoolean ws_validated = PBBoolean.DefaultValue;
        PBBoolean use_right_service = PBBoolean.DefaultValue;
        // comms stays null on a failed login, so it is created and used only inside the validated
        // branch.
        PBTransaction comms = null;
        
        // Placeholder instance; the loop makes a fresh details object for each kept row, so this
        // first one is never added to the list.
        c__request_types_details request_details = (c__request_types_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_details));
        // The result object. Its ws_status and ws_message are set only when login fails; on
        // success only request_types_det is filled.
        c__request_types_list request_types = (c__request_types_list) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_list));
        c__login_result login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));

        DBCursor c1 = null;
        DBCursor c2 = null;

        // check login and password parameters
    login_result=PBSystemFunctions.PBClone(c__f_check_login.f_check_login (user_id, password));
    // The login result is cloned before its fields are read, so request_types never shares state
    // with what c__f_check_login returned.
    ws_validated = login_result.validated;
    ws_status = login_result.ws_status;
    ws_message = login_result.ws_message;
    // A failed check skips every database step and returns the list with only status and message
    // set.
    if ((bool) 
      (ws_validated == new PBBoolean(false))) {
      request_types.ws_status = ws_status;
      request_types.ws_message = ws_message;
    }
    else {
      // comms copies DBMS, Database, ServerName and DBParm from sqlca, so both transactions reach
      // the same database. The copy must be made before PBSQL.Start, which connects comms.
      comms = (PBTransaction) this.CreateInstance (typeof(Sybase.PowerBuilder.PBTransaction));
      comms.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
      comms.Database = c__traveller.GetCurrentApplication().sqlca.Database;
      comms.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
      comms.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
      PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, comms, c__traveller.GetCurrentApplication().FreeDBLibraries);
      // A role the officer is not cleared for is blanked, which sends the code into the
      // sr_responsible lookup below in place of the caller's value.
      if ((bool) (c__f_chk_officer_role.f_chk_officer_role(user_id, role) == new PBBoolean(false))) {
        role = new PBString("");
      }
      // With no usable role, the security group is read from sr_responsible by user id, compared
      // case-insensitively on both sides. The role takes that group only if the select succeeds;
      // otherwise it stays empty and no data group is looked up.
      if ((bool) (PBSystemFunctions.IsNull((PBAny) role) | role == new PBString(""))) {
        IPBValue[] __inParms0 = new IPBValue[] { 
          null};
       __inParms0[0] = user_security_group;
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
          "select security_group " +
          "    from sr_responsible" +
          "    where upper (user_id)= upper (", 
          ")"}, new IPBValue[] { 
          user_id}), new DBOutputVarInfo[] { 
          new DBOutputVarInfo (false)}), 
          new IPBValue[] { 
          user_id}, __inParms0, new PBDataType[] { 
          PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        // user_security_group is copied back from the output slot whether or not a row was found,
        // and it is later passed to f_rs_chk_if_able.
        user_security_group = (PBString) __inParms0[0];
        if ((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt (0))) {
          role = user_security_group;
        }
      }
      else {
        // When a usable role was given, it also serves as the security group for the right-service
        // check.
        user_security_group = role;
      }
      // The data group is the wb_code of the SECURITY / DATAGRP function row for this role. Both
      // codes are matched case-insensitively, and the role must match exactly.
      if ((bool) !(PBSystemFunctions.IsNull((PBAny) role) | role == new PBString(""))) {
        IPBValue[] __inParms1 = new IPBValue[] { 
          null};
       __inParms1[0] = data_group;
        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
          "select wb_code " + 
          "    from sr_sys_funct_data" + 
          "    where security_group = ", 
          "    and upper (sys_code)= 'SECURITY'" + 
          "    and upper (function_code)= 'DATAGRP' "}, new IPBValue[] { 
          role}), new DBOutputVarInfo[] { 
          new DBOutputVarInfo (false)}), 
          new IPBValue[] { 
          role}, __inParms1, new PBDataType[] { 
          PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        data_group = (PBString) __inParms1[0];
      }
      // The check result becomes the restrict flag: true gives 'Y', which hides count-only request
      // types, and anything else gives 'N'.
      use_right_service = c__f_rs_chk_if_able.f_rs_chk_if_able (new PBString(
        "TRAVELLER"), new PBString("MAINT"), new PBString("EXCLUDE"), user_security_group);
      if ((bool) 
        (use_right_service == new PBBoolean(true))) {
        restrict_request_ind = new PBString("Y");
      }
      else {
        restrict_request_ind = new PBString("N");
      }
      IPBValue[] __inParms2 = new IPBValue[] { 
        null};
     __inParms2[0] = ws_role;
      // A single-column select with no WHERE clause; ws_role takes the wb_ntype value read from
      // sr_parameters.
      PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
          "select wb_ntype " + 
          "    from sr_parameters "},
           null), new DBOutputVarInfo[] { 
          new DBOutputVarInfo (false)}), 
          null, __inParms2, new PBDataType[] { 
          PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      ws_role = (PBString) __inParms2[0];

      // An empty or null data group skips the cursor altogether, so the list is returned with no
      // detail entries and no status.
      if ((bool) !(PBSystemFunctions.IsNull((PBAny) data_group) | data_group == new PBString(""))) {
        
        // Joins request types to the data group's services. Y, N and null count_ind rows always
        // pass, and E or D rows pass only if on_date is today or later, because AND binds tighter
        // than OR here. With restrict_request_ind 'Y', the final clause drops types that have an
        // override count-only function ('Y'/'Y') and no override function with count_only N, S,
        // empty or null. With 'N' the first sum is 0, so that clause removes nothing.
        c1 = new DBCursor("__DBVARPrefix_c1",
              new string[] {
              "select a.service_code,b.request_code,request_name,count_only,priority_code," +
              "   normal_response,normal_hours,normal_mins,include_sat,include_sun," +
              "   include_hols,include_shols,notify_client,acknowledge_code,request_note," +
              "   responsible_code,mail_notify,internal_ind,on_date,max_no,name_type," +
              "   count_ind,need_provider,need_function,esc_notify,esc_officer," + 
              "   active_ind,resp_from_actns,set_in_out_ind,set_esc_ind," +
              "   cal_code,weekend_ind,auto_help_ind,allow_no,allow_day,allow_mth " +
              "   from sr_request_types a,sr_data_service b " +
              "   where b.data_group = ", 
              "    and a.service_code = b.service_code" +
              "    and a.request_code = b.request_code" +
              "    and ((count_ind in ('Y','N')" +
              "OR count_ind is null)" +
              "OR count_ind in ('E','D')" +
              "AND on_date >= GETDATE ())" +
              "   and not ((select IsNull (SUM (CASE WHEN (f.count_only = 'Y' and f.oride_ind = 'Y' and ", 
              " = 'Y')" +
              "   THEN 1 ELSE 0 END),0)" +
              "   from sr_request_fncts f " +
              "   where a.service_code = f.service_code and a.request_code = f.request_code)> 0 " +
              "   and (select IsNull (SUM (CASE WHEN ((f.count_only = 'N' OR f.count_only = 'S' OR f.count_only = '' or Isnull (f.count_only,'')= '')" +
              "and f.oride_ind = 'Y')" +
              "   THEN 1 ELSE 0 END),0)" +
              "   from sr_request_fncts f " +
              "   where a.service_code = f.service_code and a.request_code = f.request_code)= 0)" +
              "   order by a.service_code,a.request_name "}, 
              new IPBValue[] { 
              data_group, restrict_request_ind}, c__traveller.GetCurrentApplication().sqlca);
        // c1 runs on sqlca, and the loop's exit test reads sqlca.SQLCode after the whole body. The
        // per-row selects therefore use comms, so their codes, such as 100 for no row, cannot end
        // the outer loop early.
        PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
        // A do-while loop: a fetch always happens first. Once a fetch returns a non-zero code (100
        // at the end, or an error), the body is skipped and the loop stops.
        do {
          // The 36 slots follow the select list in order; normal_response, normal_hours and
          // normal_mins land in the response fields, auto_help_ind in request_auto_help_notes, and
          // allow_no, allow_day and allow_mth in the allowance fields. Adding a column means
          // changing the select, this array, the type list and the copy-back together.
          IPBValue[] __inParms3 = new IPBValue[36];
          __inParms3[0] = service_code;
          __inParms3[1] = request_code;
          __inParms3[2] = request_name;
          __inParms3[3] = count_only;
          __inParms3[4] = priority_code;
          __inParms3[5] = response_days;
          __inParms3[6] = response_hrs;
          __inParms3[7] = response_mins;
          __inParms3[8] = include_sat;
          __inParms3[9] = include_sun;
          __inParms3[10] = include_hols;
          __inParms3[11] = include_shols;
          __inParms3[12] = notify_client;
          __inParms3[13] = acknowledge_code;
          __inParms3[14] = request_note;
          __inParms3[15] = responsible_code;
          __inParms3[16] = mail_notify;
          __inParms3[17] = internal_ind;
          __inParms3[18] = on_date;
          __inParms3[19] = max_no;
          __inParms3[20] = name_type;
          __inParms3[21] = count_ind;
          __inParms3[22] = need_provider;
          __inParms3[23] = need_function;
          __inParms3[24] = esc_notify;
          __inParms3[25] = esc_officer;
          __inParms3[26] = active_ind;
          __inParms3[27] = resp_from_actns;
          __inParms3[28] = set_in_out_ind;
          __inParms3[29] = set_esc_ind;
          __inParms3[30] = cal_code;
          __inParms3[31] = weekend_ind;
          __inParms3[32] = request_auto_help_notes;
          __inParms3[33] = allowance_no;
          __inParms3[34] = allowance_day;
          __inParms3[35] = allowance_month;
          // One output descriptor per fetched column; its length drives the fetch and must stay at
          // 36.
          DBOutputVarInfo[] __outInfo3 = new DBOutputVarInfo[36];
          for (int col = 0; col < __outInfo3.Length; col++) {
            __outInfo3[col] = new DBOutputVarInfo (false);
          }
          // The type list must line up slot for slot with __inParms3: five strings, three longs,
          // ten strings, a datetime and a long, thirteen strings, then three longs.
          PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new DBStatement (__outInfo3, DBFetchDirection.Next), 
            new PBDataType[] {
            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
            PBDataType.Long, PBDataType.Long, PBDataType.Long,
            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
            PBDataType.DateTime, PBDataType.Long,
            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
            PBDataType.String, PBDataType.String, PBDataType.String,
            PBDataType.Long, PBDataType.Long, PBDataType.Long}, 
            __inParms3);
          // The fetched values are copied back out of the array because the fetch writes into the
          // slots, not into the local variables.
          service_code = (PBString) __inParms3[0];
          request_code = (PBString) __inParms3[1];
          request_name = (PBString) __inParms3[2];
          count_only = (PBString) __inParms3[3];
          priority_code = (PBString) __inParms3[4];
          response_days = (PBLong) __inParms3[5];
          response_hrs = (PBLong) __inParms3[6];
          response_mins = (PBLong) __inParms3[7];
          include_sat = (PBString) __inParms3[8];
          include_sun = (PBString) __inParms3[9];
          include_hols = (PBString) __inParms3[10];
          include_shols = (PBString) __inParms3[11];
          notify_client = (PBString) __inParms3[12];
          acknowledge_code = (PBString) __inParms3[13];
          request_note = (PBString) __inParms3[14];
          responsible_code = (PBString) __inParms3[15];
          mail_notify = (PBString) __inParms3[16];
          internal_ind = (PBString) __inParms3[17];
          on_date = (PBDateTime) __inParms3[18];
          max_no = (PBLong) __inParms3[19];
          name_type = (PBString) __inParms3[20];
          count_ind = (PBString) __inParms3[21];
          need_provider = (PBString) __inParms3[22];
          need_function = (PBString) __inParms3[23];
          esc_notify = (PBString) __inParms3[24];
          esc_officer = (PBString) __inParms3[25];
          active_ind = (PBString) __inParms3[26];
          resp_from_actns = (PBString) __inParms3[27];
          set_in_out_ind = (PBString) __inParms3[28];
          set_esc_ind = (PBString) __inParms3[29];
          cal_code = (PBString) __inParms3[30];
          weekend_ind = (PBString) __inParms3[31];
          request_auto_help_notes = (PBString) __inParms3[32];
          allowance_no = (PBLong) __inParms3[33];
          allowance_day = (PBLong) __inParms3[34];
          allowance_month = (PBLong) __inParms3[35];
          // Only a successful fetch builds an entry; the final fetch that returns 100 falls
          // through to the loop test.
          if ((bool) 
            (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt (0))) {
            // Rows are kept unless both restrict_request_ind and count_only are 'Y'. For example,
            // restrict 'Y' with count_only 'N' is kept, and restrict 'N' keeps every row.
            if (!(bool) 
              (restrict_request_ind == new PBString("Y") & count_only == new PBString(
              "Y"))) {
              // type_count counts only kept rows, so entries fill consecutive slots. If rows 1 and
              // 3 pass and row 2 is dropped, they take slots 1 and 2.
              type_count = type_count + new PBInt(1);
              // A fresh details object per row, with officer_count reset to 0, so nothing carries
              // over from the previous request type.
              request_details = (c__request_types_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_types_details));
              officer_count = (PBLong) new PBInt (0);
              request_details.service_code = service_code;
              request_details.request_code = request_code;
              request_details.request_name = request_name;
              request_details.count_only = count_only;
              request_details.priority = priority_code;
              request_details.response_days = response_days;
              request_details.response_hrs = response_hrs;
              request_details.response_mins = response_mins;
              request_details.include_sat = include_sat;
              request_details.include_sun = include_sun;
              request_details.include_holiday = include_hols;
              request_details.include_sholiday = include_shols;
              request_details.notify_client = notify_client;
              // Several fields are stored under different names: acknowledge_code becomes
              // provider, priority_code becomes priority, and internal_ind becomes
              // assign_to_input_officer.
              request_details.provider = acknowledge_code;
              request_details.request_note = request_note;
              request_details.responsible_code = responsible_code;
              request_details.mail_notify = mail_notify;
              request_details.assign_to_input_officer = internal_ind;
              request_details.on_date = on_date;
              request_details.max_no = max_no;
              request_details.count_ind = count_ind;
              request_details.need_provider = need_provider;
              request_details.need_function = need_function;
              request_details.esc_notify = esc_notify;
              request_details.esc_officer = esc_officer;
              request_details.active_ind = active_ind;
              request_details.resp_from_actns = resp_from_actns;
              request_details.set_in_out_ind = set_in_out_ind;
              request_details.set_esc_ind = set_esc_ind;
              request_details.cal_code = cal_code;
              request_details.weekend_ind = weekend_ind;
              request_details.request_auto_help_notes = request_auto_help_notes;
              request_details.allowance_no = allowance_no;
              request_details.allowance_day = allowance_day;
              request_details.allowance_month = allowance_month;
              // A null name type is first turned into "" so the next test can replace it with the
              // wb_ntype default from sr_parameters.
              if ((bool) 
                PBSystemFunctions.IsNull((PBAny) name_type)) {
                name_type = new PBString("");
              }
              if ((bool) 
                (name_type == new PBString(""))) {
                name_type = ws_role;
              }
              request_details.name_type = name_type;
              // If the default was also empty, no description lookup is made and name_type_desc is
              // left unset on this entry.
              if ((bool) !(PBSystemFunctions.IsNull((PBAny) name_type) | name_type == new PBString(""))) {
                IPBValue[] __inParms4 = new IPBValue[] { 
                  null};
               __inParms4[0] = name_type_desc;
                // This select and the later ones run on comms, so sqlca.SQLCode still holds the c1
                // fetch result when the loop test reads it.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                  "select type_desc " + 
                  "    from sr_name_type" + 
                  "    where name_type = ", 
                  " "}, new IPBValue[] { 
                  name_type}), new DBOutputVarInfo[] { 
                  new DBOutputVarInfo (false)}), 
                  new IPBValue[] { 
                  name_type}, __inParms4, new PBDataType[] { 
                  PBDataType.String}, comms);
                name_type_desc = (PBString) __inParms4[0];
                // The description falls back to the name type code itself when the lookup gives
                // null or an empty string.
                if ((bool) 
                  (!(PBSystemFunctions.IsNull((PBAny) name_type_desc) | name_type_desc == new PBString("")))) {
                  request_details.name_type_desc = name_type_desc;
                }
                else {
                  request_details.name_type_desc = name_type;
                }
              }
              // The indicators are cleared before each lookup so this row starts from empty
              // values, which the checks below turn into 'N' unless sr_notify_cust supplies one.
              oi_email_ind =new PBString("");
              oi_sms_ind =new PBString("");
              customer_notify =new PBString("N");
              IPBValue[] __inParms5 = new IPBValue[] { 
                null, 
                null, 
                null, 
                null, 
                null, 
                null, 
                null, 
                null};
              __inParms5[0] = oi_email_ind;
              __inParms5[1] = oi_sms_ind;
              __inParms5[2] = oi_email_msg;
              __inParms5[3] = oi_email_subject;
              __inParms5[4] = oi_email_doc;
              __inParms5[5] = oi_sms_msg;
              __inParms5[6] = oi_email_edit;
              __inParms5[7] = oi_sms_edit;
              // Reads this request type's customer notification settings from the row with an
              // empty function_code.
              PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                  "select oi_email_ind,oi_sms_ind,oi_email_msg,oi_email_subject,oi_email_doc,oi_sms_msg,oi_email_edit,oi_sms_edit " +
                  "    from sr_notify_cust" +
                  "    where service_code = ", 
                  "    and request_code = ", 
                  "    and function_code = '' "}, new IPBValue[] { 
                  service_code, 
                  request_code}), new DBOutputVarInfo[] { 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false)}), 
                  new IPBValue[] { 
                  service_code, 
                  request_code}, __inParms5, new PBDataType[] { 
                  PBDataType.String, 
                  PBDataType.String, 
                  PBDataType.String, 
                  PBDataType.String, 
                  PBDataType.String, 
                  PBDataType.String, 
                  PBDataType.String, 
                  PBDataType.String}, comms);
              oi_email_ind = (PBString) __inParms5[0];
              oi_sms_ind = (PBString) __inParms5[1];
              oi_email_msg = (PBString) __inParms5[2];
              oi_email_subject = (PBString) __inParms5[3];
              oi_email_doc = (PBString) __inParms5[4];
              oi_sms_msg = (PBString) __inParms5[5];
              oi_email_edit = (PBString) __inParms5[6];
              oi_sms_edit = (PBString) __inParms5[7];
              // Null or empty indicators count as 'N'.
              if ((bool) 
                (PBSystemFunctions.IsNull((PBAny) oi_email_ind) | oi_email_ind == new PBString(""))) {
                oi_email_ind = new PBString("N");
              }
              if ((bool) 
                (PBSystemFunctions.IsNull((PBAny) oi_sms_ind) | oi_sms_ind == new PBString(""))) {
                oi_sms_ind = new PBString("N");
              }
              // Customer notification is on if either channel is 'Y'. For example, email 'N' with
              // SMS 'Y' gives customer_notify 'Y'.
              if ((bool) 
                (oi_email_ind == new PBString("Y") | oi_sms_ind == new PBString("Y"))) {
                customer_notify = new PBString("Y");
              }
              else {
                customer_notify = new PBString("N");
              }
              // Null texts become "" so the fallback test below can spot them. The two edit flags
              // default to 'N' instead.
              if ((bool) 
                PBSystemFunctions.IsNull((PBAny) oi_email_msg)) {
                oi_email_msg = new PBString("");
              }
              if ((bool) 
                PBSystemFunctions.IsNull((PBAny) oi_email_subject)) {
                oi_email_subject = new PBString("");
              }
              if ((bool) 
                PBSystemFunctions.IsNull((PBAny) oi_sms_msg)) {
                oi_sms_msg = new PBString("");
              }
              if ((bool) 
                PBSystemFunctions.IsNull((PBAny) oi_email_edit)) {
                oi_email_edit = new PBString("N");
              }
              if ((bool) 
                PBSystemFunctions.IsNull((PBAny) oi_sms_edit)) {
                oi_sms_edit = new PBString("N");
              }
              // Defaults are fetched only when notification is on and at least one message is
              // empty. They come from the sr_notify_cust row whose service, request and function
              // codes are all empty.
              if ((bool) 
                (customer_notify == new PBString("Y") & (oi_email_msg == new PBString(
                "") | oi_sms_msg == new PBString("")))) {
                IPBValue[] __inParms6 = new IPBValue[] { 
                  null, 
                  null, 
                  null, 
                  null};
                __inParms6[0] = default_email_subject;
                __inParms6[1] = default_email_msg;
                __inParms6[2] = default_email_doc;
                __inParms6[3] = default_sms_msg;
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                    "select oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg " + 
                    "    from sr_notify_cust" + 
                    "    where service_code = ''" + 
                    "    and request_code = ''" + 
                    "    and function_code = '' "}, null), 
                    new DBOutputVarInfo[] { 
                    new DBOutputVarInfo (false), 
                    new DBOutputVarInfo (false), 
                    new DBOutputVarInfo (false), 
                    new DBOutputVarInfo (false)}), null, 
                    __inParms6, new PBDataType[] { 
                    PBDataType.String, 
                    PBDataType.String, 
                    PBDataType.String, 
                    PBDataType.String}, comms);
                default_email_subject = (PBString) __inParms6[0];
                default_email_msg = (PBString) __inParms6[1];
                default_email_doc = (PBString) __inParms6[2];
                default_sms_msg = (PBString) __inParms6[3];
                // An empty email message replaces message, subject and document together with the
                // defaults, while an empty SMS replaces only the message. For example, an empty
                // email with SMS text "hi" takes the email defaults and keeps "hi".
                if ((bool) 
                  (oi_email_msg == new PBString(""))) {
                  oi_email_msg = default_email_msg;
                  oi_email_subject = default_email_subject;
                  oi_email_doc = default_email_doc;
                }
                if ((bool) 
                  (oi_sms_msg == new PBString(""))) {
                  oi_sms_msg = default_sms_msg;
                }
              }
              request_details.customer_notify = customer_notify;
              request_details.edit_cust_notify = oi_email_edit;
              request_details.edit_sms_notify = oi_sms_edit;
              // The four notification texts are passed through f_encode_base64_string before being
              // stored on the entry.
              request_details.email_notify_message = c__f_encode_base64_string.f_encode_base64_string (oi_email_msg);
              request_details.email_notify_subject = c__f_encode_base64_string.f_encode_base64_string(oi_email_subject);
              request_details.email_notify_doc = c__f_encode_base64_string.f_encode_base64_string(oi_email_doc);
              request_details.sms_notify_message = c__f_encode_base64_string.f_encode_base64_string(oi_sms_msg);
              // Both EDMS values are cleared before each lookup so this row starts from empty
              // values.
              edms_autosave_attach = new PBString("");
              edms_autoindex = new PBString("");
              IPBValue[] __inParms7 = new IPBValue[] { 
                null, 
                null};
              __inParms7[0] = edms_autosave_attach;
              __inParms7[1] = edms_autoindex;
              PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
                  "select rwb_attach_save,edms_srf_link " + 
                  "    from sr_request_doc_save" + 
                  "    where service_code = ", 
                  "    and request_code = ", 
                  "    and function_code = '' "}, new IPBValue[] { 
                  service_code, 
                  request_code}), new DBOutputVarInfo[] { 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false)}), 
                  new IPBValue[] { 
                  service_code, 
                  request_code}, __inParms7, new PBDataType[] { 
                  PBDataType.String, 
                  PBDataType.String}, comms);
              edms_autosave_attach = (PBString) __inParms7[0];
              edms_autoindex = (PBString) __inParms7[1];
              // A missing or empty rwb_attach_save becomes 'N'.
              if ((bool) 
                (PBSystemFunctions.IsNull((PBAny) edms_autosave_attach) | edms_autosave_attach == new PBString(""))) {
                edms_autosave_attach = new PBString("N");
              }
              request_details.edms_autosave_attach = edms_autosave_attach;
              // edms_srf_link is turned into a flag: any non-empty value gives 'Y', and null or
              // empty gives 'N'.
              if ((bool) 
                !(PBSystemFunctions.IsNull((PBAny) edms_autoindex) | edms_autoindex == new PBString(""))) {
                edms_autoindex = new PBString("Y");
              }
              else {
                edms_autoindex = new PBString("N");
              }
              request_details.edms_link = edms_autoindex;
              // Lists the ad hoc officers for this request type: profile rows with after_pos_no 0,
              // weekend_ind 'K' and an empty function_code. The cursor runs on comms so its fetch
              // codes do not touch the c1 loop.
              c2 = new DBCursor("__DBVARPrefix_c2",
                  new string[] {
                  "select position_no,assign_code from sr_req_profile" +
                  "    where after_pos_no = 0" +
                  "    and weekend_ind = 'K'" +
                  "    and service_code = ", 
                  "    and request_code = ", 
                  "    and function_code = '' "}, 
                      new IPBValue[] { 
                  service_code, 
                  request_code}, comms);
              PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);
              // Same do-while pattern as c1: the loop ends on the first non-zero comms.SQLCode,
              // and only successful fetches add an officer.
              do {
                IPBValue[] __inParms8 = new IPBValue[2];
                __inParms8[0] = position_no;
                __inParms8[1] = assign_to_input_officer;
                PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2, new DBStatement (new DBOutputVarInfo[] { 
                  new DBOutputVarInfo (false), 
                  new DBOutputVarInfo (false)}, DBFetchDirection.Next), 
                  new PBDataType[] { 
                  PBDataType.Int, 
                  PBDataType.String}, 
                  __inParms8);
                position_no = (PBInt) __inParms8[0];
                // assign_to_input_officer is reused to hold assign_code; it is not the entry's
                // assign_to_input_officer field, which was set from internal_ind.
                assign_to_input_officer = (PBString) __inParms8[1];
                if ((bool) 
                  (comms.SQLCode == (PBLong) new PBInt (0))) {
                  // officer_count starts at 0 for each row, so officers fill slots 1, 2, … in
                  // fetch order. Both statements below address the same slot.
                  officer_count = officer_count + new PBInt(1);
                  ((c__adhoc_officer_det) request_details.adhoc_officers[request_details.adhoc_officers.Extend((int) officer_count)]).position_no = (PBLong) position_no;
                  ((c__adhoc_officer_det) request_details.adhoc_officers[request_details.adhoc_officers.Extend((int) officer_count)]).action_reqd = assign_to_input_officer;
                }
              }while ( !((bool) (comms.SQLCode != (PBLong) new PBInt (0)))) ;
              // Closing c2 here lets the next kept row open it again with its own service and
              // request codes.
              PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c2);
              // The clone gives the list its own copy of this row's entry, stored in the slot
              // given by type_count.
              request_types.request_types_det[
                request_types.request_types_det.Extend((int) type_count)] = PBSystemFunctions.PBClone(request_details);
            }
          }
        }while ( !((bool) (c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong) new PBInt (0)))) ;
        // c1 is closed only on the path where it was opened, which requires a non-empty data
        // group.
        PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
      }
      // comms is stopped on every validated path, whether or not the cursor ran.
      PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, comms);
    }
    // Pos returns 0 when the text is absent. sqlca is stopped only when ws_message does not
    // contain "database"; if it does, the connection is left as it is.
    pos_no = PBSystemFunctions.Pos (ws_message, new PBString ("database"));
    if ((bool) (pos_no == (PBLong) new PBInt (0))) {
      PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
    }
    // The list is returned on every path; on success it holds one cloned entry per kept row.
    return request_types;
  }
}
