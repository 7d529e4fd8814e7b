/*
 * Builds an officer's action in-tray for a web service call. It checks the caller's login, then
 * reads site settings and one stored filter, turns the decoded filter values into SQL conditions,
 * runs the resulting statement through a dynamic cursor, and returns one detail record per fetched
 * row. Control returns early with only a status and message when the login is not validated, and
 * returns no detail rows when the filter row or its decoded values are missing. Two transactions
 * share the work: the application's main transaction runs the settings reads, the officer-group
 * cursor and the main cursor, while a second transaction opened with the same connection settings
 * serves the per-row name, facility and note lookups. of_escape_quotes doubles single quotes in
 * values that are pasted into the statement text.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web; 

public partial class c__ws_merit_action : Sybase.PowerBuilder.PBNonVisualObject
{
   #region Methods

   /// <summary>
   /// Takes the caller's credentials, a data group, a stored filter number and a from/to date pair,
   /// and returns a c__action_intray_list whose action_intray_det array holds one entry per fetched
   /// row. The from_date and to_date arguments are used as given only when the filter's date option
   /// is "R". For "N" no date condition is written, and for any other option f_get_dates replaces
   /// both dates before they are used.
   /// </summary>
   [Sybase.PowerBuilder.PBFunction("ws_get_action_intray", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
   public virtual c__action_intray_list ws_get_action_intray(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString data_group, Sybase.PowerBuilder.PBLong filter_no, Sybase.PowerBuilder.PBDate from_date, Sybase.PowerBuilder.PBDate to_date)
   {
      // ws_status and ws_message hold the login outcome. Only the failed-login path copies them
      // into the returned list. ws_message is searched again at the end to decide whether the main
      // transaction is stopped.
      Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong filter_no2 = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong request_id = Sybase.PowerBuilder.PBLong.DefaultValue;
      // num_resp counts the officer codes appended during the group expansion. It is later reused
      // as the 1-based loop index when those codes are joined into a quoted list.
      Sybase.PowerBuilder.PBLong num_resp = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong action_id = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong location_id = Sybase.PowerBuilder.PBLong.DefaultValue;
      // row_count is the 1-based index of the last filled action_intray_det slot. It grows only
      // when a fetch succeeds, so at the end it equals the number of detail rows returned.
      Sybase.PowerBuilder.PBLong row_count = Sybase.PowerBuilder.PBLong.DefaultValue;
      // i receives 1-based character positions from Pos. It is used first to strip the leading
      // "and" from the condition text and then to search ws_message; zero means the text was not
      // found.
      Sybase.PowerBuilder.PBLong i = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBLong sqlcode = Sybase.PowerBuilder.PBLong.DefaultValue;
      Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString filter_data = Sybase.PowerBuilder.PBString.DefaultValue;
      // a_filter_data receives the decoded filter fields. The code reads them by fixed 1-based
      // position, so the stored filter string must decode into that positional layout for each
      // value to land in the right variable.
      Sybase.PowerBuilder.PBUnboundedStringArray a_filter_data = new Sybase.PowerBuilder.PBUnboundedStringArray();
      Sybase.PowerBuilder.PBString responsible_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString level_no = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString computer_point = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString div_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString dep_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_responsible = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_finalised = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString search_by = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_filter_option = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_priority = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_provider_type = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_provider_no = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_provider_notified = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_onbehalf = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_filter_extra = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_language_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_status_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_service_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_request_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_function_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_reason_assigned = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_date_option = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_date_type = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString filter_share = Sybase.PowerBuilder.PBString.DefaultValue;
      // a_officer_codes collects the officer codes of the filter's group. It is filled only when a
      // shared filter carries the "******" responsible marker, and its entries later become the
      // quoted IN list.
      Sybase.PowerBuilder.PBUnboundedStringArray a_officer_codes = new Sybase.PowerBuilder.PBUnboundedStringArray();
      Sybase.PowerBuilder.PBString lookup_value = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString group_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_where = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_select = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_officer_codes = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_assign_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_include_work_orders = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString dbms_type = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString site_menu = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString staging = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString assign_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString customer_surname = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString customer_given_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString provider_no = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString provider_notified = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString surname = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString given_names = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString request_div_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString refer_no = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString officer_user_id = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString posted_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString customer_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString customer_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString customer_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString customer_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString location_house_no = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString location_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString location_street_type = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString location_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString status_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString request_description = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString location_house_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString customer_gis_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString customer_gis_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString location_gis_x_coord = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString location_gis_y_coord = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString facility_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString s_show_comment = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString actn_comment = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString outcome_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString reason_assigned = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString facility_type = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString priority = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString request_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString function_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString finalised_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString dep_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString in_time_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString escalated_ind = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString service_name = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString provider = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString division = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBString status = Sybase.PowerBuilder.PBString.DefaultValue;
      Sybase.PowerBuilder.PBDate from_date_due = Sybase.PowerBuilder.PBDate.DefaultValue;
      Sybase.PowerBuilder.PBDate to_date_due = Sybase.PowerBuilder.PBDate.DefaultValue;
      Sybase.PowerBuilder.PBDateTime assign_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
      Sybase.PowerBuilder.PBDateTime assign_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
      Sybase.PowerBuilder.PBDateTime due_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
      Sybase.PowerBuilder.PBDateTime due_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
      Sybase.PowerBuilder.PBDateTime request_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
      Sybase.PowerBuilder.PBDateTime request_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
      Sybase.PowerBuilder.PBDateTime outcome_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
      Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
      // sqlca2 is a second transaction created after the login check with the main transaction's
      // connection settings. It serves every lookup inside the fetch loop while the main cursor
      // stays open on the application transaction.
      Sybase.PowerBuilder.PBTransaction sqlca2 = null;
      // All four structure instances come from the current session's CreateInstance.
      // action_intray_list is the return value, and action_intray_details is one scratch record
      // refilled for each fetched row and stored per row in the list.
      c__action_intray_list action_intray_list = (c__action_intray_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_list));
      c__action_intray_details action_intray_details = (c__action_intray_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__action_intray_details));
      c__login_result login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
      c__st_rs_code_ret strc = (c__st_rs_code_ret)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
      // c1 is a static cursor over the officer codes of one group. my_cursor is a dynamic cursor
      // over the statement text assembled later, bound through the application's sqlsa staging
      // area.
      Sybase.PowerBuilder.DB.DBCursor c1 = null;
      Sybase.PowerBuilder.DB.DBCursor my_cursor = null;
      // values is the buffer passed to every Select and Fetch. Before each call it is rebuilt with
      // variables in the exact order and count of the selected columns, and results are read back
      // from it by index, so order mismatches silently misplace data.
      Sybase.PowerBuilder.IPBValue[] values;

      // f_check_login decides validation from user_id and password. Its validated flag, status and
      // message drive the early return below.
      login_result = (c__login_result)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

      // security checking
      validated = login_result.validated;
      ws_status = login_result.ws_status;
      ws_message = login_result.ws_message;
      // On a failed login the method returns before sqlca2 is created or any query runs. The list
      // then carries only the status and message, with no detail rows.
      if ((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false)))
      {
         action_intray_list.ws_status = ws_status;
         action_intray_list.ws_message = ws_message;
         return action_intray_list;
      }

      // sqlca2 gets the DBMS, Database, ServerName and DBParm values of the application
      // transaction before Start connects it. These four properties are the only connection
      // settings it receives here, so a connection property added to the main transaction would
      // also need copying here.
      sqlca2 = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
      sqlca2.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
      sqlca2.Database = c__traveller.GetCurrentApplication().sqlca.Database;
      sqlca2.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
      sqlca2.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
      // Start connects sqlca2. From here on no return is reached before the Stop near the end of
      // the method, so the second transaction is released on every normal path past the login
      // check.
      Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca2, c__traveller.GetCurrentApplication().FreeDBLibraries);

      // Get the database type
      values = new Sybase.PowerBuilder.IPBValue[] {dbms_type};
      // dbms_type selects how date bounds are written later: "O" selects the TO_DATE form, and any
      // other value the quoted yyyy-mm-dd form. The statement reads the dbms_type column of
      // sr_parameters with no condition.
      Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select dbms_type     from sr_parameters "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      dbms_type = (Sybase.PowerBuilder.PBString)values[0];

      // Get the responsible area code for the responsible officer from the responsible file
      values = new Sybase.PowerBuilder.IPBValue[] {responsible_code, level_no, computer_point};
      // The user's responsible_code replaces the "*rstew*" placeholders in the filter. A level_no
      // of "8" pins the provider condition to computer_point. The match on user_id is
      // case-insensitive because both sides are upper-cased, and user_id travels as a bound value
      // between the two statement fragments.
      Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select responsible_code,level_no,computer_point     from sr_responsible    where upper (user_id)= upper (", ")"}, new Sybase.PowerBuilder.IPBValue[] {user_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {user_id}, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      responsible_code = (Sybase.PowerBuilder.PBString)values[0];
      level_no = (Sybase.PowerBuilder.PBString)values[1];
      computer_point = (Sybase.PowerBuilder.PBString)values[2];

      // Get the system type (Staging or Request) flag
      values = new Sybase.PowerBuilder.IPBValue[] {site_menu};
      // site_menu is the SYSTEMTYPE setting. A null or empty value becomes "S", so the site setup
      // lookup below always gets a non-empty key.
      Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      site_menu = (Sybase.PowerBuilder.PBString)values[0];
      if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)site_menu) | site_menu == new Sybase.PowerBuilder.PBString("")))
      {
         site_menu = new Sybase.PowerBuilder.PBString("S");
      }

      // Get the entity name for the system type
      values = new Sybase.PowerBuilder.IPBValue[] {staging};
      // staging is the entity name used by the date-type match further down. There, the filter's
      // date type must equal this value upper-cased plus " TYPE"; with the "REQUEST" fallback that
      // is "REQUEST TYPE".
      Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select t_entity     from sr_site_setup    where system_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {site_menu}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {site_menu}, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      staging = (Sybase.PowerBuilder.PBString)values[0];
      if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)staging) | staging == new Sybase.PowerBuilder.PBString("")))
      {
         staging = new Sybase.PowerBuilder.PBString("REQUEST");
      }

      // Determine whether last action comment should be shown or not
      values = new Sybase.PowerBuilder.IPBValue[] {s_show_comment};
      // s_show_comment is passed unchanged to f_get_first_actn_note for every row. No default is
      // applied here, so a missing setting reaches that function as whatever the Select left in
      // the variable.
      Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SHOWLASTACTIONCOMMENT' "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      s_show_comment = (Sybase.PowerBuilder.PBString)values[0];

      // Get the filter parameter string
      values = new Sybase.PowerBuilder.IPBValue[] {filter_data, filter_share, group_code};
      // filter_data is the encoded parameter string. filter_share selects shared-filter handling
      // when it equals "R", and group_code names the officer group expanded for the "******"
      // marker. filter_no is passed as a bound value.
      Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select filter_data,filter_share,group_code     from sr_filters    where filter_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {filter_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {filter_no}, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      filter_data = (Sybase.PowerBuilder.PBString)values[0];
      filter_share = (Sybase.PowerBuilder.PBString)values[1];
      group_code = (Sybase.PowerBuilder.PBString)values[2];

      // Everything up to the cursor close runs only when the filter query succeeded on the
      // application transaction. Otherwise the method falls through to the cleanup and returns a
      // list with no detail rows.
      if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))
      {
         // Decode the filter parameter string to determine the individual filter values etc.
         c__f_decode_parameter_string.f_decode_parameter_string(ref a_filter_data, filter_data);
         // An empty decode result skips the whole search, again leaving no detail rows. The
         // work-orders setting is read only on this path because it matters only for the condition
         // text.
         if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)a_filter_data) > (Sybase.PowerBuilder.PBLong)0))
         {
            // Get the include work orders setting
            values = new Sybase.PowerBuilder.IPBValue[] {s_include_work_orders};
            // INCLUDEWORKORDERS controls one condition: only the exact value "N" adds the clause
            // that drops rows whose action_format is 'W'. A null setting is turned into "N" below,
            // while an empty string is left as is and so keeps work-order actions in.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'INCLUDEWORKORDERS' "}, null), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), null, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            s_include_work_orders = (Sybase.PowerBuilder.PBString)values[0];
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_include_work_orders))
            {
               s_include_work_orders = new Sybase.PowerBuilder.PBString("N");
            }
            // Positions 1 to 6 are read straight into their variables. Position 3 is the
            // responsible officer code and may hold the marker "*rstew*" or "******", each handled
            // below.
            div_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)1];
            dep_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)2];
            s_responsible = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)3];
            // "*rstew*" stands for the calling user. It is swapped for the responsible_code read
            // earlier, so the same stored filter resolves to whoever runs it.
            if ((bool)(s_responsible == new Sybase.PowerBuilder.PBString("*rstew*")))
            {
               s_responsible = responsible_code;
            }
            s_finalised = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)4];
            search_by = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)5];
            s_filter_option = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)6];
            // Position 7 is converted with Long; a null result is replaced by 0 further down.
            filter_no2 = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)7]);
            s_priority = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)8];
            from_date_due = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)10]);
            to_date_due = Sybase.PowerBuilder.PBSystemFunctions.Date((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)11]);
            // A user whose level_no is "8" always gets s_provider_no set to their computer_point,
            // whatever provider the filter stored at position 12.
            if ((bool)(level_no == new Sybase.PowerBuilder.PBString("8")))
            {
               s_provider_no = computer_point;
            }
            else
            {
               s_provider_no = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)12];
            }
            s_provider_notified = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)13];
            // Position 14 accepts the same "*rstew*" placeholder and gets the same substitution
            // with the caller's responsible_code.
            s_onbehalf = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)14];
            if ((bool)(s_onbehalf == new Sybase.PowerBuilder.PBString("*rstew*")))
            {
               s_onbehalf = responsible_code;
            }
            // request_id from position 15 becomes an exact request_id condition when it is
            // non-zero, and a null conversion is reset to 0 below. The same variable is
            // overwritten by every fetched row later, so it holds the filter value only until the
            // cursor opens.
            request_id = Sybase.PowerBuilder.PBSystemFunctions.Long((Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)15]);
            s_filter_extra = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)16];
            s_language_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)17];
            s_status_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)18];
            s_service_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)19];
            s_request_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)20];
            s_function_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)21];
            s_reason_assigned = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)22];
            s_outcome_code = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)23];
            // s_date_option decides where the dates come from: "R" uses the caller's from_date and
            // to_date, "N" writes no date condition, and any other value is handed to f_get_dates.
            // s_date_type names which date column the range applies to.
            s_date_option = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)24];
            s_date_type = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_filter_data)[(Sybase.PowerBuilder.PBLong)25];
            // For a shared filter ("R"), the "******" marker is expanded into the codes of every
            // officer in group_code. For any other filter_share value, a concrete responsible code
            // is copied into s_onbehalf instead.
            if ((bool)(filter_share == new Sybase.PowerBuilder.PBString("R")))
            {
               if ((bool)(s_responsible == new Sybase.PowerBuilder.PBString("******")))
               {
                  // If the user is a 'Power User' then include all officers for the given group
                  c1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {"select officer_code from sr_serv_offs where group_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {group_code}, c__traveller.GetCurrentApplication().sqlca);
                  // The fetch loop runs until SQLCode on the application transaction, which owns
                  // c1, is non-zero. Only successful fetches are appended, so the end-of-data or
                  // error fetch adds nothing. Extend grows the array to num_resp before the
                  // assignment, giving 1-based slots 1, 2, 3 and so on.
                  Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);

                  do
                  {
                     values = new Sybase.PowerBuilder.IPBValue[] {lookup_value};
                     Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, values);
                     lookup_value = (Sybase.PowerBuilder.PBString)values[0];
                     if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0))
                     {
                        num_resp++;
                        ((Sybase.PowerBuilder.PBArray)a_officer_codes)[a_officer_codes.Extend((int)num_resp)] = lookup_value;
                     }
                  }
                  while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)0));
                  Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
                  // Switching the marker to "*group*" makes the condition builder emit an IN list
                  // of the collected codes instead of a single responsible_code match. It also
                  // stops the "******" check below from clearing the officer restriction.
                  s_responsible = new Sybase.PowerBuilder.PBString("*group*");
               }
            }
            else
            {
               // Only a concrete code is copied into s_onbehalf; null, empty and either marker
               // leave s_onbehalf as decoded.
               if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_responsible) | s_responsible == new Sybase.PowerBuilder.PBString("") | s_responsible == new Sybase.PowerBuilder.PBString("******") | s_responsible == new Sybase.PowerBuilder.PBString("*rstew*")))
               {
                  s_onbehalf = s_responsible;
               }
            }
            // For option "R" the caller's dates stand unless either one is null or equals the
            // sentinel date. In that case the option becomes "N", and no date condition is written
            // at all rather than a half-open range.
            if ((bool)(s_date_option == new Sybase.PowerBuilder.PBString("R")))
            {
               if ((bool)(s_date_option != new Sybase.PowerBuilder.PBString("N")))
               {
                  // Switch off the date range if the from date is null or '01/01/1900'
                  if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)from_date) | from_date == Sybase.PowerBuilder.PBSystemFunctions.Date(new Sybase.PowerBuilder.PBString("1900-01-01"))))
                  {
                     s_date_option = new Sybase.PowerBuilder.PBString("N");
                  }

                  // Switch off the date range if the to date is null or '01/01/1900'
                  if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)to_date) | to_date == Sybase.PowerBuilder.PBSystemFunctions.Date(new Sybase.PowerBuilder.PBString("1900-01-01"))))
                  {
                     s_date_option = new Sybase.PowerBuilder.PBString("N");
                  }
               }
            }
            else
            {
               if ((bool)(s_date_option != new Sybase.PowerBuilder.PBString("N")))
               {
                  // f_get_dates turns a non-"R", non-"N" option into concrete bounds and writes
                  // them through ref into from_date and to_date. The caller's date arguments are
                  // therefore replaced for these options.
                  c__f_get_dates.f_get_dates(s_date_option, ref from_date, ref to_date);
               }
            }

            // Construct the where clause with the filter parameters
            s_where = new Sybase.PowerBuilder.PBString("");
            // search_by selects at most one indicator condition. "I" requires in_time_ind 'Y', "O"
            // requires in_time_ind 'N', "E" requires escalated_ind 'Y', and any other value clears
            // both indicators so neither condition is added.
            if ((bool)(search_by == new Sybase.PowerBuilder.PBString("I")))
            {
               s_assign_ind = new Sybase.PowerBuilder.PBString("Y");
            }
            else if ((bool)(search_by == new Sybase.PowerBuilder.PBString("O")))
            {
               s_assign_ind = new Sybase.PowerBuilder.PBString("N");
            }
            else if ((bool)(search_by == new Sybase.PowerBuilder.PBString("E")))
            {
               s_escalated_ind = new Sybase.PowerBuilder.PBString("Y");
            }
            else
            {
               s_assign_ind = new Sybase.PowerBuilder.PBString("");
               s_escalated_ind = new Sybase.PowerBuilder.PBString("");
            }
            // s_finalised maps to a finalised_ind condition only for "Y" or "N". Any other value
            // leaves the indicator empty and adds no condition, so both finalised and open actions
            // are listed.
            if ((bool)(s_finalised == new Sybase.PowerBuilder.PBString("Y")))
            {
               s_finalised_ind = new Sybase.PowerBuilder.PBString("Y");
            }
            else if ((bool)(s_finalised == new Sybase.PowerBuilder.PBString("N")))
            {
               s_finalised_ind = new Sybase.PowerBuilder.PBString("N");
            }
            else
            {
               s_finalised_ind = new Sybase.PowerBuilder.PBString("");
            }
            // A null responsible value, or a "******" marker that was not expanded (a non-shared
            // filter), means no officer restriction, so s_responsible becomes empty and the
            // responsible condition is skipped.
            if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_responsible) | s_responsible == new Sybase.PowerBuilder.PBString("******")))
            {
               s_responsible = new Sybase.PowerBuilder.PBString("");
            }
            else
            {
               // Example: codes A1 and B'2 in a_officer_codes produce the text 'A1', 'B''2'. The
               // first entry opens the list, each later entry is prefixed with a comma and a
               // space, and quotes inside a code are doubled by of_escape_quotes.
               if ((bool)(s_responsible == new Sybase.PowerBuilder.PBString("*group*") & Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)a_officer_codes) > (Sybase.PowerBuilder.PBLong)0))
               {
                  for (num_resp = (Sybase.PowerBuilder.PBLong)1; (bool)(num_resp <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound((Sybase.PowerBuilder.PBAny)a_officer_codes)); num_resp++)
                  {
                     lookup_value = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)a_officer_codes)[num_resp];
                     if ((bool)(num_resp == (Sybase.PowerBuilder.PBLong)1))
                     {
                        s_officer_codes = new Sybase.PowerBuilder.PBString("'") + of_escape_quotes(lookup_value) + new Sybase.PowerBuilder.PBString("'");
                     }
                     else
                     {
                        s_officer_codes += new Sybase.PowerBuilder.PBString(", '") + of_escape_quotes(lookup_value) + new Sybase.PowerBuilder.PBString("'");
                     }
                  }
               }
            }
            // Each condition below tests its value only against an empty string, so nulls from the
            // decoded filter are normalised to empty first. The two numeric values, filter_no2 and
            // request_id, are normalised to 0 instead.
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_language_code))
            {
               s_language_code = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_status_code))
            {
               s_status_code = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_service_code))
            {
               s_service_code = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_request_code))
            {
               s_request_code = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_function_code))
            {
               s_function_code = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_reason_assigned))
            {
               s_reason_assigned = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_outcome_code))
            {
               s_outcome_code = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_priority))
            {
               s_priority = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)div_code))
            {
               div_code = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)dep_code))
            {
               dep_code = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_provider_no))
            {
               s_provider_no = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_provider_notified))
            {
               s_provider_notified = new Sybase.PowerBuilder.PBString("");
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)filter_no2))
            {
               filter_no2 = (Sybase.PowerBuilder.PBLong)0;
            }
            if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)request_id))
            {
               request_id = (Sybase.PowerBuilder.PBLong)0;
            }
            // The condition text starts with the part_no test, so the left-joined detail text
            // contributes only its first part, or nothing when a request has no text row. Without
            // it, an action would appear once per text part. This assignment replaces the empty
            // start value set above.
            s_where = new Sybase.PowerBuilder.PBString(" and (sr_req_det_texts.part_no = 1 or sr_req_det_texts.part_no is null)");
            // Each optional condition appends " and (...)" with its value quoted and passed
            // through of_escape_quotes. For example, a service code O'K is written as 'O''K'.
            // Service, request, function and provider codes are tested on sr_requests.
            if ((bool)(s_service_code != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_requests.service_code ='") + of_escape_quotes(s_service_code) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_request_code != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_requests.request_code = '") + of_escape_quotes(s_request_code) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_function_code != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_requests.function_code = '") + of_escape_quotes(s_function_code) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_provider_no != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_requests.provider_no = '") + of_escape_quotes(s_provider_no) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_provider_notified != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_requests.provider_notified = '") + of_escape_quotes(s_provider_notified) + new Sybase.PowerBuilder.PBString("')");
            }
            // Status, responsible officer, reason, outcome, priority, division, department and the
            // indicators are tested on sr_assigned_to, the action row itself, not on the request
            // it belongs to.
            if ((bool)(s_status_code != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.status_code = '") + of_escape_quotes(s_status_code) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_responsible != new Sybase.PowerBuilder.PBString("")))
            {
               if ((bool)(s_responsible == new Sybase.PowerBuilder.PBString("*group*")))
               {
                  // The IN list is the pre-quoted s_officer_codes text built above, so it is
                  // appended without another escape pass.
                  s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.responsible_code in ( ") + s_officer_codes + new Sybase.PowerBuilder.PBString("))");
               }
               else
               {
                  // A single concrete officer code, either from the filter or substituted for
                  // "*rstew*", gives an equality test on responsible_code.
                  s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.responsible_code = '") + of_escape_quotes(s_responsible) + new Sybase.PowerBuilder.PBString("')");
               }
            }
            // Only an include setting of exactly "N" excludes work-order actions. Any other value,
            // including an empty one, leaves them in the list.
            if ((bool)(s_include_work_orders == new Sybase.PowerBuilder.PBString("N")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.action_format <> 'W' )");
            }
            if ((bool)(s_reason_assigned != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.reason_assigned = '") + of_escape_quotes(s_reason_assigned) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_outcome_code != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_code = '") + of_escape_quotes(s_outcome_code) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_priority != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.priority = '") + of_escape_quotes(s_priority) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(div_code != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.div_code = '") + of_escape_quotes(div_code) + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(dep_code != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.dep_code ='") + of_escape_quotes(dep_code) + new Sybase.PowerBuilder.PBString("')");
            }
            // s_assign_ind, s_escalated_ind and s_finalised_ind are appended without
            // of_escape_quotes. In this method they are only ever assigned the fixed values "Y",
            // "N" or "".
            if ((bool)(s_assign_ind != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.in_time_ind='") + s_assign_ind + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_escalated_ind != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.escalated_ind ='") + s_escalated_ind + new Sybase.PowerBuilder.PBString("')");
            }
            if ((bool)(s_finalised_ind != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.finalised_ind ='") + s_finalised_ind + new Sybase.PowerBuilder.PBString("')");
            }
            // A date condition is written only when the option is still not "N" after the checks
            // above. Both ends are inclusive. The column is chosen from the upper-cased
            // s_date_type: INPUT uses assign_date, DUE uses booked_date, STAGE uses outcome_date,
            // and the staging entity plus " TYPE" uses date_notified. Any other type adds nothing.
            if ((bool)(s_date_option != new Sybase.PowerBuilder.PBString("N")))
            {
               // Set the date criteria using the from/to dates based on the chosen date type
               Sybase.PowerBuilder.PBString date_type = Sybase.PowerBuilder.PBSystemFunctions.Upper(s_date_type);
               // With dbms_type "O", each bound is the date's default String form plus "
               // 00:00:00", parsed by TO_DATE with a DD-MM-YYYY pattern. Both bounds therefore
               // fall at midnight of their day.
               if ((bool)(dbms_type == new Sybase.PowerBuilder.PBString("O")))
               {
                  if ((bool)(date_type == new Sybase.PowerBuilder.PBString("INPUT")))
                  {
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.assign_date >= TO_DATE('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date) + 
                     new Sybase.PowerBuilder.PBString(" 00:00:00',") + 
                     new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.assign_date <= TO_DATE ('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date) + 
                     new Sybase.PowerBuilder.PBString(" 00:00:00',") + 
                     new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
                  }
                  else if ((bool)(date_type == new Sybase.PowerBuilder.PBString("DUE")))
                  {
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.booked_date >= TO_DATE('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date) + 
                     new Sybase.PowerBuilder.PBString(" 00:00:00',") + 
                     new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.booked_date <= TO_DATE ('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date) + 
                     new Sybase.PowerBuilder.PBString(" 00:00:00',") + 
                     new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
                  }
                  else if ((bool)(date_type == new Sybase.PowerBuilder.PBString("STAGE")))
                  {
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_date >= TO_DATE('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date) + 
                     new Sybase.PowerBuilder.PBString(" 00:00:00',") + 
                     new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_date <= TO_DATE ('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date) + 
                     new Sybase.PowerBuilder.PBString(" 00:00:00',") + 
                     new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
                  }
                  else if ((bool)(date_type == Sybase.PowerBuilder.PBSystemFunctions.Upper(staging) + new Sybase.PowerBuilder.PBString(" TYPE")))
                  {
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.date_notified >= TO_DATE('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date) + 
                     new Sybase.PowerBuilder.PBString(" 00:00:00',") + 
                     new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.date_notified <= TO_DATE ('") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date) + 
                     new Sybase.PowerBuilder.PBString(" 00:00:00',") + 
                     new Sybase.PowerBuilder.PBString("'DD-MM-YYYY HH24:MI:SS'))");
                  }
               }
               else
               {
                  // Other database types get a quoted literal in yyyy-mm-dd form, left to the
                  // database to compare against the date column. The column chosen for each date
                  // type matches the TO_DATE branch above.
                  if ((bool)(date_type == new Sybase.PowerBuilder.PBString("INPUT")))
                  {
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.assign_date >= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + 
                     new Sybase.PowerBuilder.PBString("')");
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.assign_date <= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + 
                     new Sybase.PowerBuilder.PBString("')");
                  }
                  else if ((bool)(date_type == new Sybase.PowerBuilder.PBString("DUE")))
                  {
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.booked_date >= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + 
                     new Sybase.PowerBuilder.PBString("')");
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.booked_date <= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + 
                     new Sybase.PowerBuilder.PBString("')");
                  }
                  else if ((bool)(date_type == new Sybase.PowerBuilder.PBString("STAGE")))
                  {
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_date >= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + 
                     new Sybase.PowerBuilder.PBString("')");
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.outcome_date <= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + 
                     new Sybase.PowerBuilder.PBString("')");
                  }
                  else if ((bool)(date_type == Sybase.PowerBuilder.PBSystemFunctions.Upper(staging) + new Sybase.PowerBuilder.PBString(" TYPE")))
                  {
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.date_notified >= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)from_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + 
                     new Sybase.PowerBuilder.PBString("')");
                     s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.date_notified <= '") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)to_date, new Sybase.PowerBuilder.PBString("yyyy-mm-dd")) + 
                     new Sybase.PowerBuilder.PBString("')");
                  }
               }
            }
            // The numeric request_id is written with String and no quotes, so it compares as a
            // number.
            if ((bool)(request_id != (Sybase.PowerBuilder.PBLong)0))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_assigned_to.request_id = ") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny)request_id) + 
               new Sybase.PowerBuilder.PBString(")");
            }
            // The language code filters the sr_req_ufields row. That table is joined with an inner
            // join, so requests without a ufields row never appear, whether or not this condition
            // is present.
            if ((bool)(s_language_code != new Sybase.PowerBuilder.PBString("")))
            {
               s_where += new Sybase.PowerBuilder.PBString(" and (sr_req_ufields.language_code ='") + of_escape_quotes(s_language_code) + new Sybase.PowerBuilder.PBString("')");
            }


            // Set up the select statement
            s_select = new Sybase.PowerBuilder.PBString("SELECT sr_assigned_to.request_id, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.action_id, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.assign_date, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.assign_time, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.booked_date, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.booked_time,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.priority_code,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.responsible_code, ") + 
                 new Sybase.PowerBuilder.PBString(" view_sr_actn_reqd.assign_name,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_name.surname, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_name.given_names,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_requests.service_code, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_request_types.request_name, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_request_fncts.function_name,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_requests.request_date, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_requests.request_time, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_requests.provider_no, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_requests.provider_notified, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.finalised_ind,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_responsible.surname, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_responsible.given_names,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_dep_codes.div_code, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_dep_codes.dep_name,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_requests.address_id, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_requests.location_id,  ") + 
                 new Sybase.PowerBuilder.PBString(" sr_requests.refer_no, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_responsible.user_id, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.in_time_ind, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.escalated_ind, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.outcome_time, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.posted_ind, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.outcome_code, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.reason_assigned, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_a.house_number, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_a.street_name, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_a.type_name, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_a.locality_name, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_b.house_number, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_b.street_name, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_b.type_name, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_b.locality_name, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_assigned_to.status_code, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_req_det_texts.part_text, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_b.house_no_suffix, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_a.gis_x_coord, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_a.gis_y_coord, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_b.gis_x_coord, ") + 
                 new Sybase.PowerBuilder.PBString(" sr_new_address_b.gis_y_coord ") + 
                 new Sybase.PowerBuilder.PBString(" FROM sr_assigned_to inner join sr_requests ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_assigned_to.request_id = sr_requests.request_id ") + 
                 new Sybase.PowerBuilder.PBString(" left outer join sr_request_types ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_requests.service_code = sr_request_types.service_code ") + 
                 new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = sr_request_types.request_code ") + 
                 new Sybase.PowerBuilder.PBString(" left outer join sr_request_fncts ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_requests.service_code = sr_request_fncts.service_code ") + 
                 new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = sr_request_fncts.request_code ") + 
                 new Sybase.PowerBuilder.PBString(" and sr_requests.function_code = sr_request_fncts.function_code ") + 
                 new Sybase.PowerBuilder.PBString(" left outer join sr_new_name ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_requests.name_id = sr_new_name.name_id ") + 
                 new Sybase.PowerBuilder.PBString(" left outer join sr_new_address sr_new_address_a ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_requests.address_id = sr_new_address_a.address_id ") + 
                 new Sybase.PowerBuilder.PBString(" left outer join sr_new_address sr_new_address_b ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_requests.location_id = sr_new_address_b.address_id ") + 
                 new Sybase.PowerBuilder.PBString(" left outer join sr_dep_codes ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_requests.div_code = sr_dep_codes.div_code ") + 
                 new Sybase.PowerBuilder.PBString(" and sr_requests.dep_code = sr_dep_codes.dep_code ") + 
                 new Sybase.PowerBuilder.PBString(" left outer join sr_req_det_texts ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_assigned_to.request_id = sr_req_det_texts.request_id ") + 
                 new Sybase.PowerBuilder.PBString(" inner join sr_req_ufields ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_requests.request_id = sr_req_ufields.request_id ") + 
                 new Sybase.PowerBuilder.PBString(" inner join sr_responsible ") + 
                 new Sybase.PowerBuilder.PBString(" on sr_assigned_to.responsible_code = sr_responsible.responsible_code ") + 
                 new Sybase.PowerBuilder.PBString(" inner join view_sr_actn_reqd ") + new Sybase.PowerBuilder.PBString(" on sr_assigned_to.reason_assigned = view_sr_actn_reqd.assign_code ");


            // Add the Customer data group where condition
            if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)data_group) | data_group == new Sybase.PowerBuilder.PBString("")))
            {
               // The data-group join is added after all other joins, and its condition is put at
               // the front of the condition text. It therefore becomes the first condition and
               // loses its "and" in the step below. Only requests whose service and request codes
               // map to the given data_group are kept.
               s_select += new Sybase.PowerBuilder.PBString(" inner join sr_data_service on sr_requests.service_code = sr_data_service.service_code ") + new Sybase.PowerBuilder.PBString(" and sr_requests.request_code = sr_data_service.request_code");
               s_where = new Sybase.PowerBuilder.PBString(" and (sr_data_service.data_group= '") + of_escape_quotes(data_group) + new Sybase.PowerBuilder.PBString("') ") + s_where;
            }

            // Create the select statement
            if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)s_where) | s_where == new Sybase.PowerBuilder.PBString("")))
            {
               // The condition text begins with " and (" here, so Pos finds "and" at position 2
               // and Mid from position 5 drops it. Example: " and (x = 1) and (y = 2)" becomes "
               // WHERE  (x = 1) and (y = 2)". The emptiness guard passes because the part_no
               // condition was always assigned.
               i = Sybase.PowerBuilder.PBSystemFunctions.Pos(s_where, new Sybase.PowerBuilder.PBString("and"), (Sybase.PowerBuilder.PBLong)1);
               if ((bool)(i > (Sybase.PowerBuilder.PBLong)0))
               {
                  s_where = Sybase.PowerBuilder.PBSystemFunctions.Mid(s_where, i + (Sybase.PowerBuilder.PBLong)3);
               }
               s_where = new Sybase.PowerBuilder.PBString(" WHERE ") + s_where;
            }
            // Rows are ordered by the location address's locality name, so the returned array
            // follows that order.
            s_select += s_where + 
            new Sybase.PowerBuilder.PBString(" ORDER BY sr_new_address_b.locality_name");
            // The statement is prepared into sqlsa and the cursor is opened from it. The SELECT
            // lists 48 columns, bound by position, so their order must match the values array, the
            // datatype array and the index reads in the loop. Alias sr_new_address_a is joined on
            // address_id and feeds the customer fields; sr_new_address_b is joined on location_id
            // and feeds the location fields.
            my_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
            Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, s_select.Value, c__traveller.GetCurrentApplication().sqlca);
            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_my_cursor"), null);
            // The loop ends on the first fetch whose SQLCode is non-zero, whether end of data or
            // an error; that last fetch adds no row.
            do
            {
               // Some columns arrive under other names: booked_date and booked_time fill due_date
               // and due_time, sr_dep_codes.div_code fills request_div_code,
               // sr_responsible.user_id fills officer_user_id, and part_text fills
               // request_description. Renaming or adding a column means updating this list, the
               // type list and the matching index read together.
               values = new Sybase.PowerBuilder.IPBValue[] {request_id, action_id, assign_date, assign_time, due_date, due_time, priority, officer_code, assign_name, customer_surname, customer_given_name, service_code, request_name, function_name, request_date, request_time, provider_no, provider_notified, finalised_ind, surname, given_names, request_div_code, dep_name, address_id, location_id, refer_no, officer_user_id, in_time_ind, escalated_ind, outcome_time, posted_ind, outcome_code, reason_assigned, customer_house_no, customer_street_name, customer_street_type, customer_locality_name, location_house_no, location_street_name, location_street_type, location_locality_name, status_code, request_description, location_house_suffix, customer_gis_x_coord, customer_gis_y_coord, location_gis_x_coord, location_gis_y_coord};
               Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
                  new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                  new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                  new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                  new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                  new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
                  new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {
                  Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String,
                  Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime,
                  Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long,
                  Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String,
                  Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String,
                  Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, values);
               request_id = (Sybase.PowerBuilder.PBLong)values[0];
               action_id = (Sybase.PowerBuilder.PBLong)values[1];
               assign_date = (Sybase.PowerBuilder.PBDateTime)values[2];
               assign_time = (Sybase.PowerBuilder.PBDateTime)values[3];
               due_date = (Sybase.PowerBuilder.PBDateTime)values[4];
               due_time = (Sybase.PowerBuilder.PBDateTime)values[5];
               priority = (Sybase.PowerBuilder.PBString)values[6];
               officer_code = (Sybase.PowerBuilder.PBString)values[7];
               assign_name = (Sybase.PowerBuilder.PBString)values[8];
               customer_surname = (Sybase.PowerBuilder.PBString)values[9];
               customer_given_name = (Sybase.PowerBuilder.PBString)values[10];
               service_code = (Sybase.PowerBuilder.PBString)values[11];
               request_name = (Sybase.PowerBuilder.PBString)values[12];
               function_name = (Sybase.PowerBuilder.PBString)values[13];
               request_date = (Sybase.PowerBuilder.PBDateTime)values[14];
               request_time = (Sybase.PowerBuilder.PBDateTime)values[15];
               provider_no = (Sybase.PowerBuilder.PBString)values[16];
               provider_notified = (Sybase.PowerBuilder.PBString)values[17];
               finalised_ind = (Sybase.PowerBuilder.PBString)values[18];
               surname = (Sybase.PowerBuilder.PBString)values[19];
               given_names = (Sybase.PowerBuilder.PBString)values[20];
               request_div_code = (Sybase.PowerBuilder.PBString)values[21];
               dep_name = (Sybase.PowerBuilder.PBString)values[22];
               address_id = (Sybase.PowerBuilder.PBLong)values[23];
               location_id = (Sybase.PowerBuilder.PBLong)values[24];
               refer_no = (Sybase.PowerBuilder.PBString)values[25];
               officer_user_id = (Sybase.PowerBuilder.PBString)values[26];
               in_time_ind = (Sybase.PowerBuilder.PBString)values[27];
               escalated_ind = (Sybase.PowerBuilder.PBString)values[28];
               outcome_time = (Sybase.PowerBuilder.PBDateTime)values[29];
               posted_ind = (Sybase.PowerBuilder.PBString)values[30];
               outcome_code = (Sybase.PowerBuilder.PBString)values[31];
               reason_assigned = (Sybase.PowerBuilder.PBString)values[32];
               customer_house_no = (Sybase.PowerBuilder.PBString)values[33];
               customer_street_name = (Sybase.PowerBuilder.PBString)values[34];
               customer_street_type = (Sybase.PowerBuilder.PBString)values[35];
               customer_locality_name = (Sybase.PowerBuilder.PBString)values[36];
               location_house_no = (Sybase.PowerBuilder.PBString)values[37];
               location_street_name = (Sybase.PowerBuilder.PBString)values[38];
               location_street_type = (Sybase.PowerBuilder.PBString)values[39];
               location_locality_name = (Sybase.PowerBuilder.PBString)values[40];
               status_code = (Sybase.PowerBuilder.PBString)values[41];
               request_description = (Sybase.PowerBuilder.PBString)values[42];
               location_house_suffix = (Sybase.PowerBuilder.PBString)values[43];
               customer_gis_x_coord = (Sybase.PowerBuilder.PBString)values[44];
               customer_gis_y_coord = (Sybase.PowerBuilder.PBString)values[45];
               location_gis_x_coord = (Sybase.PowerBuilder.PBString)values[46];
               location_gis_y_coord = (Sybase.PowerBuilder.PBString)values[47];
               // SQLCode is captured right after the fetch, before any lookup in the body runs.
               // The while test reads this copy, so later calls in the body cannot change the
               // loop's exit decision.
               sqlcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
               if ((bool)(sqlcode == (Sybase.PowerBuilder.PBLong)0))
               {
                  // Initialise
                  action_intray_details.request_id = request_id;
                  action_intray_details.action_id = action_id;
                  action_intray_details.assign_date = assign_date;
                  action_intray_details.assign_time = assign_time;
                  action_intray_details.due_date = due_date;
                  action_intray_details.due_time = due_time;
                  action_intray_details.priority = priority;
                  action_intray_details.officer_code = officer_code;
                  action_intray_details.assign_name = assign_name;
                  action_intray_details.customer_surname = customer_surname;
                  action_intray_details.customer_given_name = customer_given_name;

                  // Get the service name
                  values = new Sybase.PowerBuilder.IPBValue[] {lookup_value};
                  // Each name lookup runs on sqlca2 with the fetched code as a bound value. A
                  // non-zero SQLCode, such as when no row matches, yields an empty name instead of
                  // the previous row's value left in lookup_value.
                  Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select service_name     from sr_service_types    where service_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {service_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {service_code}, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, sqlca2);
                  lookup_value = (Sybase.PowerBuilder.PBString)values[0];
                  if ((bool)(sqlca2.SQLCode == (Sybase.PowerBuilder.PBLong)0))
                  {
                     service_name = lookup_value;
                  }
                  else
                  {
                     service_name = new Sybase.PowerBuilder.PBString("");
                  }
                  action_intray_details.service_name = service_name;
                  action_intray_details.request_name = request_name;
                  action_intray_details.function_name = function_name;
                  action_intray_details.request_date = request_date;
                  action_intray_details.request_time = request_time;

                  // Get the provider name
                  values = new Sybase.PowerBuilder.IPBValue[] {lookup_value};
                  // The provider name is looked up by the row's own provider_no, which is separate
                  // from the filter's s_provider_no, with the same empty-on-failure rule.
                  Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select provider_name     from sr_providers    where provider_no = ", " "}, new Sybase.PowerBuilder.IPBValue[] {provider_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {provider_no}, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, sqlca2);
                  lookup_value = (Sybase.PowerBuilder.PBString)values[0];
                  if ((bool)(sqlca2.SQLCode == (Sybase.PowerBuilder.PBLong)0))
                  {
                     provider = lookup_value;
                  }
                  else
                  {
                     provider = new Sybase.PowerBuilder.PBString("");
                  }
                  action_intray_details.provider = provider;
                  action_intray_details.provider_notified = provider_notified;
                  action_intray_details.finalised_ind = finalised_ind;
                  // Officer names come from sr_responsible, which is joined on the action's
                  // responsible_code. They are distinct from the customer names fetched from
                  // sr_new_name through the request's name_id.
                  action_intray_details.officer_surname = surname;
                  action_intray_details.officer_given_name = given_names;

                  // Get the Division name
                  values = new Sybase.PowerBuilder.IPBValue[] {lookup_value};
                  // The division lookup is keyed by the department table's div_code from the row,
                  // not by the filter's div_code, and follows the same empty-on-failure rule.
                  Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select div_name     from sr_div_codes    where div_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {request_div_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {request_div_code}, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, sqlca2);
                  lookup_value = (Sybase.PowerBuilder.PBString)values[0];
                  if ((bool)(sqlca2.SQLCode == (Sybase.PowerBuilder.PBLong)0))
                  {
                     division = lookup_value;
                  }
                  else
                  {
                     division = new Sybase.PowerBuilder.PBString("");
                  }
                  action_intray_details.division = division;
                  action_intray_details.department_name = dep_name;
                  action_intray_details.address_id = address_id;
                  action_intray_details.location_id = location_id;
                  action_intray_details.refer_no = refer_no;
                  action_intray_details.user_id = officer_user_id;
                  action_intray_details.in_time_ind = in_time_ind;
                  action_intray_details.escalated_ind = escalated_ind;
                  action_intray_details.outcome_time = outcome_time;
                  action_intray_details.posted_ind = posted_ind;
                  // Customer address fields come from alias sr_new_address_a and location fields
                  // from sr_new_address_b. Only the location side carries a house suffix.
                  action_intray_details.customer_house_no = customer_house_no;
                  action_intray_details.customer_street_name = customer_street_name;
                  action_intray_details.customer_street_type = customer_street_type;
                  action_intray_details.customer_locality_name = customer_locality_name;
                  action_intray_details.location_house_no = location_house_no;
                  action_intray_details.location_house_suffix = location_house_suffix;
                  action_intray_details.location_street_name = location_street_name;
                  action_intray_details.location_street_type = location_street_type;
                  action_intray_details.location_locality_name = location_locality_name;
                  action_intray_details.outcome_code = outcome_code;
                  action_intray_details.reason_assigned = reason_assigned;
                  action_intray_details.status_code = status_code;
                  // Get the Status name
                  values = new Sybase.PowerBuilder.IPBValue[] {lookup_value};
                  // The status name lookup follows the same rule and yields an empty name when no
                  // status row matches the fetched status_code.
                  Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select status_name     from sr_status_types    where status_code = ", " "}, new Sybase.PowerBuilder.IPBValue[] {status_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {status_code}, values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, sqlca2);
                  lookup_value = (Sybase.PowerBuilder.PBString)values[0];
                  if ((bool)(sqlca2.SQLCode == (Sybase.PowerBuilder.PBLong)0))
                  {
                     status = lookup_value;
                  }
                  else
                  {
                     status = new Sybase.PowerBuilder.PBString("");
                  }
                  action_intray_details.status = status;
                  // The description text from part 1 of sr_req_det_texts is Base64-encoded through
                  // f_encode_base64_string before it goes into the record.
                  action_intray_details.request_description = c__f_encode_base64_string.f_encode_base64_string(request_description);
                  action_intray_details.customer_gis_x_coord = customer_gis_x_coord;
                  action_intray_details.customer_gis_y_coord = customer_gis_y_coord;
                  action_intray_details.location_gis_x_coord = location_gis_x_coord;
                  action_intray_details.location_gis_y_coord = location_gis_y_coord;


                  // Get Facility Name for Facility issues
                  strc = (c__st_rs_code_ret)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_get_facility.f_get_facility(request_id, sqlca2));
                  facility_name = strc.s_key1;
                  facility_type = strc.s_key2;
                  action_intray_details.facility_name = facility_name;
                  action_intray_details.facility_type = facility_type;


                  // Get the action comment
                  actn_comment = c__f_get_first_actn_note.f_get_first_actn_note(action_id, s_show_comment, sqlca2);
                  action_intray_details.action_comment = actn_comment;
                  // row_count moves to the next 1-based slot, and Extend grows action_intray_det
                  // to that size. The slot receives a PBClone of the scratch record rather than
                  // the record itself, which is refilled on the next pass.
                  row_count++;
                  ((Sybase.PowerBuilder.PBArray)action_intray_list.action_intray_det)[action_intray_list.action_intray_det.Extend((int)row_count)] = (c__action_intray_details)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone(action_intray_details);
               }
            }
            while ((bool)(sqlcode == (Sybase.PowerBuilder.PBLong)0));
            // The dynamic cursor is closed once fetching stops. This is reached only on the path
            // that opened it.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, my_cursor);
         }
      }
      // sqlca2 is stopped on every path that got past the login check, whether or not the filter
      // matched or any row was fetched.
      Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, sqlca2);
      // The main application transaction is stopped only when the login message does not contain
      // the text "database". When the message does contain it, the main transaction is left as it
      // is.
      i = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
      if ((bool)(i == (Sybase.PowerBuilder.PBLong)0))
      {
         Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
      }

      // The list holds one entry per successfully fetched row. It has none when the filter row was
      // missing, its decoded values were empty, or the statement matched nothing.
      return action_intray_list;
   }

   // Doubles single quotes so a value can sit inside a quoted SQL literal
   private static Sybase.PowerBuilder.PBString of_escape_quotes(Sybase.PowerBuilder.PBString value)
   {
      // A null reference or a null string is returned unchanged, so concatenating the result keeps
      // PowerBuilder's null behaviour instead of producing an empty literal.
      if ((object)value == null || value.Value == null)
      {
         return value;
      }
      // Example: it's becomes it''s, which the database reads back as it's inside a quoted
      // literal.
      return new Sybase.PowerBuilder.PBString(value.Value.Replace("'", "''"));
   }
   #endregion
}// end of c__ws_merit_action
