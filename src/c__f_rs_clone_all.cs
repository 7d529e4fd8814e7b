/*
 * Clones a service request through f_rs_clone_request, links the original and the clone to each
 * other in both directions, then reads the clone's row back to decide how to process and announce
 * it. Count-only clones ('C' or 'O') are marked completed and skip request-profile processing;
 * other clones go through uf_req_profile. Three notification flags come from the request type, or
 * from the request function when its oride_ind is 'Y'. These flags, together with the provider's
 * settings, decide which emails and notify-log entries go to the responsible officer, a notify
 * officer and the provider. Stats are then recorded for the new request, and its id is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

/// <summary>
/// The attribute registers this class with the PowerBuilder runtime as the global function
/// f_rs_clone_all. The class holds no state, and its single static method is its whole behaviour.
/// </summary>
[PBGroup("f_rs_clone_all", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_rs_clone_all : PBFunction_Object {

  [PBFunction("f_rs_clone_all", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
  public static PBLong f_rs_clone_all(PBLong a_req_id, PBString a_service, PBString a_request, PBString a_function, PBString a_count_only_clone, PBString a_input_officer) {

    // li_ret receives sqlca.SQLCode after each statement, and each assignment overwrites the
    // previous one. The method never returns it: its result is the clone's id.
    PBLong li_ret = PBLong.DefaultValue;
    PBLong ll_request_id = PBLong.DefaultValue;
    PBLong ll_new_request_id = PBLong.DefaultValue;
    PBLong ll_oride_ind = PBLong.DefaultValue;
    PBString ls_service_code = PBString.DefaultValue;
    PBString ls_request_code = PBString.DefaultValue;
    PBString ls_function_code = PBString.DefaultValue;
    PBString ls_area_code = PBString.DefaultValue;
    PBString ls_subarea_code = PBString.DefaultValue;
    PBString ls_provider_no = PBString.DefaultValue;
    PBString ls_responsible_code = PBString.DefaultValue;
    PBString ls_priority_code = PBString.DefaultValue;
    PBString ls_count_only = PBString.DefaultValue;
    PBString ls_order_type = PBString.DefaultValue;
    PBString ls_rs_officer = PBString.DefaultValue;
    PBString ls_rs_caller = PBString.DefaultValue;
    c__u_rs_nvo_req_process lnv_req_process = null;
    PBDateTime ldtm_assign_date = PBDateTime.DefaultValue;
    PBDateTime ldtm_assign_time = PBDateTime.DefaultValue;
    PBString ls_email = PBString.DefaultValue;
    PBString ls_notify_ind = PBString.DefaultValue;
    PBString ls_req_profile = PBString.DefaultValue;
    PBDecimal ld_est_length = new PBDecimal(0, 2);
    PBDecimal ld_est_width = new PBDecimal(0, 2);
    // These three structures are created once and then reused by every notification block below. A
    // field set in one block keeps its value in later blocks unless that block assigns it again.
    c__st_rs_action lstru_rs_action = (c__st_rs_action)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_action));
    c__st_rs_req_mail lstru_rs_req_mail = (c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
    c__st_rs_notify_ret lstru_rs_notify_ret = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
    PBBoolean lb_workorder = PBBoolean.DefaultValue;
    PBString ls_workorder = PBString.DefaultValue;
    PBString ls_count_only_clone = PBString.DefaultValue;
    ll_request_id = a_req_id;
    ls_service_code = a_service;
    ls_request_code = a_request;
    ls_function_code = a_function;
    ls_count_only_clone = a_count_only_clone;
    // The clone is created first. Every later insert, select, update, mail and log entry is keyed
    // on the returned id, not on the original request id.
    ll_new_request_id = c__f_rs_clone_request.f_rs_clone_request(ll_request_id, ls_service_code, ls_request_code, ls_function_code, ls_count_only_clone, a_input_officer);
    // With AutoCommit off, the link insert runs inside a transaction that the following Commit
    // closes. AutoCommit is then switched back on.
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    // The first link row stores the clone against the original. For example, original 100 and
    // clone 101 give the row (101, 100).
    PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert INTO sr_request_link    (request_id,link_id)   VALUES (", ",", ")"}, new IPBValue[]{ll_new_request_id, ll_request_id}), new IPBValue[]{ll_new_request_id, ll_request_id}, c__traveller.GetCurrentApplication().sqlca);
    li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
    // This reading is the Commit's SQLCode and replaces the insert's code read just above it.
    li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
    // Turning AutoCommit off again gives the reverse link its own transaction. With both rows in
    // place, the pair can be found starting from either request id, e.g. (100, 101) alongside
    // (101, 100).
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
    PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert INTO sr_request_link    (request_id,link_id)   VALUES (", ",", ")"}, new IPBValue[]{ll_request_id, ll_new_request_id}), new IPBValue[]{ll_request_id, ll_new_request_id}, c__traveller.GetCurrentApplication().sqlca);
    li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
    li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
    // The Select writes columns into this array by position, and the values are copied back to the
    // variables by index. The column list, the type array and the casts must therefore stay in the
    // same order.
    IPBValue[] lv_request_values = new IPBValue[]{ldtm_assign_date, ldtm_assign_time, ls_area_code, ls_subarea_code, ls_provider_no, ls_responsible_code, ls_priority_code, ls_count_only, ld_est_length, ld_est_width};
    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select request_date,request_time,area_code,subarea_code,provider_no,responsible_code,priority_code,   count_only,est_length,est_width     from sr_requests    where request_id = ", " "}, new IPBValue[]{ll_new_request_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ll_new_request_id}, lv_request_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Date, Sybase.PowerBuilder.PBDataType.Date, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Decimal, Sybase.PowerBuilder.PBDataType.Decimal}, c__traveller.GetCurrentApplication().sqlca);
    ldtm_assign_date = (PBDateTime)lv_request_values[0];
    ldtm_assign_time = (PBDateTime)lv_request_values[1];
    ls_area_code = (PBString)lv_request_values[2];
    ls_subarea_code = (PBString)lv_request_values[3];
    ls_provider_no = (PBString)lv_request_values[4];
    ls_responsible_code = (PBString)lv_request_values[5];
    ls_priority_code = (PBString)lv_request_values[6];
    ls_count_only = (PBString)lv_request_values[7];
    ld_est_length = (PBDecimal)lv_request_values[8];
    ld_est_width = (PBDecimal)lv_request_values[9];
    li_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // A clone mode of 'C' or 'O' marks the new row as count-only, finalised and COMPLETED.
    // AutoCommit is on again here, so no explicit Commit follows. The local flag is forced to 'Y'
    // because the row was read before this update, and the profile step below tests that flag.
    if ((bool)(ls_count_only_clone == new PBString("C") | ls_count_only_clone == new PBString("O"))) {
      PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_requests set count_only = 'Y',finalised_ind = 'Y',status_code = 'COMPLETED'    where request_id = ", " "}, new IPBValue[]{ll_new_request_id}), new IPBValue[]{ll_new_request_id}, c__traveller.GetCurrentApplication().sqlca);
      ls_count_only = new PBString("Y");
    }
    // Columns map in order: mail_notify goes into ls_order_type, notify_officer into
    // ls_rs_officer, and notify_off_ind into ls_rs_caller. The notification blocks below use these
    // values under the same names.
    IPBValue[] lv_type_values = new IPBValue[]{ls_order_type, ls_rs_officer, ls_rs_caller};
    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select mail_notify,notify_officer,notify_off_ind     from sr_request_types    where service_code = ", "    and request_code = ", " "}, new IPBValue[]{ls_service_code, ls_request_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_service_code, ls_request_code}, lv_type_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
    ls_order_type = (PBString)lv_type_values[0];
    ls_rs_officer = (PBString)lv_type_values[1];
    ls_rs_caller = (PBString)lv_type_values[2];
    // A function-level override is only looked up when the function code is not null, not empty
    // and not a single space.
    if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_function_code) | ls_function_code == new PBString("") | ls_function_code == new PBString(" "))) {
      ls_workorder = new PBString("N");
      IPBValue[] lv_oride_values = new IPBValue[]{ls_workorder};
      PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, lv_oride_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
      ls_workorder = (PBString)lv_oride_values[0];
      // When the function row's oride_ind is 'Y', its three notification columns replace the ones
      // read from the request type. Otherwise the request-type values stand.
      if ((bool)(ls_workorder == new PBString("Y"))) {
        IPBValue[] lv_fnct_values = new IPBValue[]{ls_order_type, ls_rs_officer, ls_rs_caller};
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select mail_notify,notify_officer,notify_off_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, lv_fnct_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        ls_order_type = (PBString)lv_fnct_values[0];
        ls_rs_officer = (PBString)lv_fnct_values[1];
        ls_rs_caller = (PBString)lv_fnct_values[2];
      }
    }
    // ll_oride_ind is reused here as the holder for a row count. It is reset to 0 before the
    // Select fills it.
    ll_oride_ind = (PBLong)new PBInt(0);
    IPBValue[] lv_count_values = new IPBValue[]{ll_oride_ind};
    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select Count (*)    from sr_req_profile    Where service_code = ", " and request_code = ", " and function_code = ", "    and position_no = 10 and action_format = 'B' "}, new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_service_code, ls_request_code, ls_function_code}, lv_count_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
    ll_oride_ind = (PBLong)lv_count_values[0];
    // Any matching profile row at position 10 with action_format 'B' marks the request as a work
    // order. For example, a count of 2 gives true and a count of 0 gives false.
    if ((bool)(ll_oride_ind > (PBLong)new PBInt(0))) {
      lb_workorder = new PBBoolean(true);
    } else {
      lb_workorder = new PBBoolean(false);
    }
    // Profile processing runs only for clones that are not count-only. The 'Y' comes either from
    // the clone's own row or from the forced value set for clone modes 'C' and 'O'.
    if ((bool)!(ls_count_only == new PBString("Y"))) {
      // The action structure is filled from the clone's row as read back from sr_requests, so
      // uf_req_profile works on the new request's values.
      lstru_rs_action.s_request_id = ll_new_request_id;
      lstru_rs_action.s_assign_date = ldtm_assign_date;
      lstru_rs_action.s_assign_time = ldtm_assign_time;
      lstru_rs_action.s_service_code = ls_service_code;
      lstru_rs_action.s_request_code = ls_request_code;
      lstru_rs_action.s_area = ls_area_code;
      lstru_rs_action.s_subarea = ls_subarea_code;
      lstru_rs_action.s_provider = ls_provider_no;
      lstru_rs_action.s_officer = ls_responsible_code;
      lstru_rs_action.s_function = ls_function_code;
      lstru_rs_action.s_length.AssignFrom(ld_est_length);
      lstru_rs_action.s_width.AssignFrom(ld_est_width);
      lstru_rs_action.s_workorder = lb_workorder;
      lstru_rs_action.s_priority = ls_priority_code;
      // An empty alternate officer is passed, so the profile step gets only the responsible code
      // as its officer.
      lstru_rs_action.s_alt_officer = new PBString("");
      // The process object is created lazily. A single instance then serves both uf_req_profile
      // and the stats call at the end.
      if ((bool)!PBSystemFunctions.IsValid(lnv_req_process)) {
		lnv_req_process = (c__u_rs_nvo_req_process)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__u_rs_nvo_req_process));
      }
      ls_req_profile = lnv_req_process.uf_req_profile(lstru_rs_action);
    }
    // A mail_notify value of 'Y', 'F' or 'M' (or the function's override) sends mail to the
    // responsible officer taken from the clone's row. The same value is also passed on to the
    // email-body builder.
    if ((bool)(ls_order_type == new PBString("Y") | ls_order_type == new PBString("F") | ls_order_type == new PBString("M"))) {
      lstru_rs_req_mail.s_officer_id = ls_responsible_code;
      lstru_rs_req_mail.s_req_id = ll_new_request_id;
      // An action id of 0 is passed, both here and in the log entry below.
      lstru_rs_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(ll_new_request_id, (PBLong)new PBInt(0), new PBString("You are responsible for this Request"), new PBString(""), ls_order_type);
      lstru_rs_req_mail.s_reason = new PBString("You are responsible for this  Request");
      c__f_rs_send_mail.f_rs_send_mail(lstru_rs_req_mail);
      lstru_rs_notify_ret.s_request_id = ll_new_request_id;
      lstru_rs_notify_ret.s_action_id = (PBLong)new PBInt(0);
      lstru_rs_notify_ret.s_officer_code = ls_responsible_code;
      lstru_rs_notify_ret.s_officer_type = new PBString("R");
      lstru_rs_notify_ret.s_log_type = new PBString("F");
      lstru_rs_notify_ret.s_comments = new PBString("You are responsible for this Request");
      lstru_rs_notify_ret.s_auto_ind = new PBString("N");
      lstru_rs_notify_ret.s_class = new PBString("R");
	  // The structure is passed by reference, so the writer may change it. Each notification block
	  // resets the same eight fields before it writes its entry.
	  c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lstru_rs_notify_ret);
    }
    // When notify_off_ind is 'Y', the officer named in notify_officer is mailed and logged with
    // log type 'G'. The responsible-officer block above uses log type 'F'.
    if ((bool)(ls_rs_caller == new PBString("Y"))) {
      lstru_rs_req_mail.s_officer_id = ls_rs_officer;
      lstru_rs_req_mail.s_req_id = ll_new_request_id;
      // The last builder argument here is the notify flag itself, which is 'Y' inside this branch.
      lstru_rs_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(ll_new_request_id, (PBLong)new PBInt(0), new PBString("You are to be notified of this Request"), new PBString(""), ls_rs_caller);
      lstru_rs_req_mail.s_reason = new PBString("You are notified of this Request");
      c__f_rs_send_mail.f_rs_send_mail(lstru_rs_req_mail);
      lstru_rs_notify_ret.s_request_id = ll_new_request_id;
      lstru_rs_notify_ret.s_action_id = (PBLong)new PBInt(0);
      lstru_rs_notify_ret.s_officer_code = ls_rs_officer;
      lstru_rs_notify_ret.s_officer_type = new PBString("R");
      lstru_rs_notify_ret.s_log_type = new PBString("G");
      lstru_rs_notify_ret.s_comments = new PBString("You are to be notified of this Request");
      lstru_rs_notify_ret.s_auto_ind = new PBString("N");
      lstru_rs_notify_ret.s_class = new PBString("R");
      c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lstru_rs_notify_ret);
    }
    IPBValue[] lv_provider_values = new IPBValue[]{ls_email, ls_notify_ind};
    // The provider is looked up with the provider number read from the clone's row.
    PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select email_address,notify_ind     from sr_providers    where provider_no = ", " "}, new IPBValue[]{ls_provider_no}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{ls_provider_no}, lv_provider_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
    ls_email = (PBString)lv_provider_values[0];
    ls_notify_ind = (PBString)lv_provider_values[1];
    // Provider mail needs notify_ind set to 'Y' and an email address that is neither null nor
    // empty. For example, notify_ind 'Y' with an empty address sends nothing.
    if ((bool)(ls_notify_ind == new PBString("Y") & !(PBSystemFunctions.IsNull((PBAny)ls_email) | ls_email == new PBString("")))) {
      // Clearing s_officer_id points the shared mail structure at the provider and not at an
      // officer left over from an earlier block. s_reason is not set here, so it keeps whatever an
      // earlier block last assigned.
      lstru_rs_req_mail.s_provider = ls_provider_no;
      lstru_rs_req_mail.s_officer_id = new PBString("");
      lstru_rs_req_mail.s_req_id = ll_new_request_id;
      lstru_rs_req_mail.s_message = c__f_rs_build_email_body.f_rs_build_email_body(ll_new_request_id, (PBLong)new PBInt(0), new PBString("As a Provider you have been notified of this Request"), new PBString(""), new PBString("Y"));
      c__f_rs_send_mail.f_rs_send_mail(lstru_rs_req_mail);
      lstru_rs_notify_ret.s_request_id = ll_new_request_id;
      lstru_rs_notify_ret.s_action_id = (PBLong)new PBInt(0);
      lstru_rs_notify_ret.s_officer_code = ls_provider_no;
      // Provider entries are logged with officer type 'C' and auto_ind 'Y'. Both officer blocks
      // use type 'R' and auto_ind 'N'.
      lstru_rs_notify_ret.s_officer_type = new PBString("C");
      lstru_rs_notify_ret.s_log_type = new PBString("G");
      lstru_rs_notify_ret.s_comments = new PBString("As a Provider you have been notified of this Request");
      lstru_rs_notify_ret.s_auto_ind = new PBString("Y");
      lstru_rs_notify_ret.s_class = new PBString("R");
      c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref lstru_rs_notify_ret);
    }
	// For count-only clones the profile step never created the process object, so it is created
	// here.
	if ((bool)!PBSystemFunctions.IsValid(lnv_req_process)) {
      lnv_req_process = (c__u_rs_nvo_req_process)((IPBSession)PBSession.CurrentSession).CreateInstance(typeof(c__u_rs_nvo_req_process));
    }
    // Stats are recorded for the new request whichever branches ran above.
    lnv_req_process.uf_stats_req_new(ll_new_request_id);
    // The id returned is the one produced by f_rs_clone_request. SQL codes gathered in li_ret do
    // not change it.
    return ll_new_request_id;
  }

}
