/*
 * Checks a caller's credentials and, when they pass, returns the rows of sr_actn_reqd_code that
 * match a given service code and request code as a list of detail objects. The credentials go
 * first to c__f_check_login.f_check_login. If the check fails, its status and message are copied
 * onto the returned list and the database is never queried. If it passes, a cursor on the
 * application-wide sqlca transaction is opened and fetched row by row into eighty local variables.
 * Each fetch with SQLCode 0 is copied into one reused details object, and the PBClone of that
 * object is appended to the list. After the cursor closes, the login message decides whether
 * PBSQL.Stop is called on sqlca before the list is returned.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
    [PBGroupAttribute("ws_merit_admin", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_admin_ws.pbl", null)]
    public partial class c__ws_merit_admin : PBNonVisualObject
    {
        /// <summary>
        /// A new c__action_reqd_list is built on each call and returned on every path. ws_status
        /// and ws_message are assigned only when login fails, and action_reqd_det is filled only
        /// when it succeeds. The service and request arguments are bound into the cursor's WHERE
        /// clause exactly as passed, with no trimming or checks here, so codes that match nothing
        /// simply give an empty list.
        /// </summary>
        [PBFunctionAttribute("ws_get_action_required", PBModifier.Public, PBFunctionType.Function)]
        public virtual c__action_reqd_list ws_get_action_required(PBString user_id, PBString password, PBString service, PBString request, PBString func)
        {
            // Counts the rows appended to the list. It starts at zero and is incremented just
            // before each append, so it is also the 1-based slot the new entry goes into.
            PBLong liResult = PBLong.DefaultValue;
            // Status from the login check. It is copied to the list only when validation fails.
            PBLong lw_status = PBLong.DefaultValue;
            // Receives the Pos result near the end: the position of "database" in the login
            // message, or 0 when that text is absent.
            PBLong i = PBLong.DefaultValue;
            // The ii_ day and hour counts are the only numeric columns the cursor returns, and
            // every other fetched column lands in a PBString. Their fetch positions (9 to 12, 40
            // and 41, 51 and 52, 62 and 63, 73 and 74) are exactly the ones typed Long in the
            // fetch's type list.
            PBLong ii_if_over_days = PBLong.DefaultValue;
            PBLong ii_if_over_hrs = PBLong.DefaultValue;
            PBLong ii_if_under_days = PBLong.DefaultValue;
            PBLong ii_if_under_hrs = PBLong.DefaultValue;
            PBLong ii_esc2_over_days = PBLong.DefaultValue;
            PBLong ii_esc2_over_hrs = PBLong.DefaultValue;
            PBLong ii_esc3_over_days = PBLong.DefaultValue;
            PBLong ii_esc3_over_hrs = PBLong.DefaultValue;
            PBLong ii_esc4_over_days = PBLong.DefaultValue;
            PBLong ii_esc4_over_hrs = PBLong.DefaultValue;
            PBLong ii_esc5_over_days = PBLong.DefaultValue;
            PBLong ii_esc5_over_hrs = PBLong.DefaultValue;
            // ls_s_code and ls_r_code hold the service and request values that the cursor binds
            // into its WHERE clause.
            PBString ls_s_code = PBString.DefaultValue;
            PBString ls_r_code = PBString.DefaultValue;
            PBString ls_f_code = PBString.DefaultValue;
            // ls_service_code through ls_allow_man_ind hold one fetched row at a time. They are
            // overwritten on every fetch and then copied field by field into the details object.
            PBString ls_service_code = PBString.DefaultValue;
            PBString ls_request_code = PBString.DefaultValue;
            PBString ls_function_code = PBString.DefaultValue;
            PBString ls_ass_code = PBString.DefaultValue;
            PBString ls_ass_name = PBString.DefaultValue;
            PBString ls_message = PBString.DefaultValue;
            PBString ls_esc_ind = PBString.DefaultValue;
            PBString ls_priority = PBString.DefaultValue;
            PBString ls_format = PBString.DefaultValue;
            PBString ls_act_ind = PBString.DefaultValue;
            PBString ls_over_act_off = PBString.DefaultValue;
            PBString ls_over_res_off = PBString.DefaultValue;
            PBString ls_over_sup_off = PBString.DefaultValue;
            PBString ls_over_inp_off = PBString.DefaultValue;
            PBString ls_over_oth_off = PBString.DefaultValue;
            PBString ls_under_act_off = PBString.DefaultValue;
            PBString ls_under_res_off = PBString.DefaultValue;
            PBString ls_under_sup_off = PBString.DefaultValue;
            PBString ls_under_inp_off = PBString.DefaultValue;
            PBString ls_under_oth_off = PBString.DefaultValue;
            PBString ls_atime_act_off = PBString.DefaultValue;
            PBString ls_atime_res_off = PBString.DefaultValue;
            PBString ls_atime_sup_off = PBString.DefaultValue;
            PBString ls_atime_inp_off = PBString.DefaultValue;
            PBString ls_atime_oth_off = PBString.DefaultValue;
            PBString ls_over_log = PBString.DefaultValue;
            PBString ls_under_log = PBString.DefaultValue;
            PBString ls_atime_log = PBString.DefaultValue;
            // The esc2 to esc5 groups mirror each other. Each level has five off fields, a log, an
            // esc_ind, over days and hours, and an up_priority and priority pair.
            PBString ls_esc2_act_off = PBString.DefaultValue;
            PBString ls_esc2_res_off = PBString.DefaultValue;
            PBString ls_esc2_sup_off = PBString.DefaultValue;
            PBString ls_esc2_inp_off = PBString.DefaultValue;
            PBString ls_esc2_oth_off = PBString.DefaultValue;
            PBString ls_esc2_log = PBString.DefaultValue;
            PBString ls_esc2_esc_ind = PBString.DefaultValue;
            PBString ls_esc3_act_off = PBString.DefaultValue;
            PBString ls_esc3_res_off = PBString.DefaultValue;
            PBString ls_esc3_sup_off = PBString.DefaultValue;
            PBString ls_esc3_inp_off = PBString.DefaultValue;
            PBString ls_esc3_oth_off = PBString.DefaultValue;
            PBString ls_esc3_log = PBString.DefaultValue;
            PBString ls_esc3_esc_ind = PBString.DefaultValue;
            PBString ls_esc4_act_off = PBString.DefaultValue;
            PBString ls_esc4_res_off = PBString.DefaultValue;
            PBString ls_esc4_sup_off = PBString.DefaultValue;
            PBString ls_esc4_inp_off = PBString.DefaultValue;
            PBString ls_esc4_oth_off = PBString.DefaultValue;
            PBString ls_esc4_log = PBString.DefaultValue;
            PBString ls_esc4_esc_ind = PBString.DefaultValue;
            PBString ls_esc5_act_off = PBString.DefaultValue;
            PBString ls_esc5_res_off = PBString.DefaultValue;
            PBString ls_esc5_sup_off = PBString.DefaultValue;
            PBString ls_esc5_inp_off = PBString.DefaultValue;
            PBString ls_esc5_oth_off = PBString.DefaultValue;
            PBString ls_esc5_log = PBString.DefaultValue;
            PBString ls_esc5_esc_ind = PBString.DefaultValue;
            // Escalation level 1 has only the up_priority and priority pair among these groups.
            PBString ls_esc1_up_priority = PBString.DefaultValue;
            PBString ls_esc1_priority = PBString.DefaultValue;
            PBString ls_esc2_up_priority = PBString.DefaultValue;
            PBString ls_esc2_priority = PBString.DefaultValue;
            PBString ls_esc3_up_priority = PBString.DefaultValue;
            PBString ls_esc3_priority = PBString.DefaultValue;
            PBString ls_esc4_up_priority = PBString.DefaultValue;
            PBString ls_esc4_priority = PBString.DefaultValue;
            PBString ls_esc5_up_priority = PBString.DefaultValue;
            PBString ls_esc5_priority = PBString.DefaultValue;
            PBString ls_allow_man_ind = PBString.DefaultValue;
            // True only when f_check_login accepted the credentials, and it alone decides whether
            // the query runs.
            PBBoolean lb_validated = PBBoolean.DefaultValue;
            // The list is the return value on both paths, so it is created up front even when
            // login fails and no rows are added.
            c__action_reqd_list gnvo_action_reqd_list = (c__action_reqd_list)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__action_reqd_list));
            // A single details object is created once and refilled for every fetched row. What
            // goes into the list each time is the PBClone result, not this object itself.
            c__action_reqd_details gnvo_action_reqd_details = (c__action_reqd_details)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__action_reqd_details));
            // Created here but replaced at once by the PBClone of f_check_login's result.
            c__login_result lnvo_login_result = (c__login_result)((IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            // Starts null and is built only inside the validated branch, so the cursor is created,
            // opened and closed only after a successful login.
            DBCursor cu_actn_reqd = null;
            // Credentials are checked before anything else. The result supplies validated,
            // ws_status and ws_message, which are read immediately below.
            lnvo_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validated = lnvo_login_result.validated;
            lw_status = lnvo_login_result.ws_status;
            // The login message is kept past the branch because its text later decides whether
            // PBSQL.Stop runs.
            ls_message = lnvo_login_result.ws_message;
            // On a failed login, the check's status and message are handed back on a list with no
            // action rows. Execution then skips the cursor entirely and goes straight to the Stop
            // check.
            if ((bool)(lb_validated == new PBBoolean(false)))
            {
                gnvo_action_reqd_list.ws_status = lw_status;
                gnvo_action_reqd_list.ws_message = ls_message;
            }
            else
            {
                // The service and request arguments are copied into the locals that the cursor
                // binds, unchanged.
                ls_s_code = service;
                ls_r_code = request;
                ls_f_code = func;
                // The cursor selects from sr_actn_reqd_code, filtered on service_code and
                // request_code. The three text fragments wrap the two bound values, ls_s_code then
                // ls_r_code. It runs on the application-wide sqlca, which nothing in this method
                // connects, so sqlca must already be connected. The select list has 80 columns,
                // and its order is the contract for the fetch: column n fills inoutarray[n-1],
                // with the type named at the same position in the fetch's type list.
                cu_actn_reqd = new DBCursor("__DBVARPrefix_c1", new String[] { "select service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   priority_code,   action_format,   active_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_log,   esc5_esc_ind,   esc5_up_priority,   esc5_priority,   allow_man_ind       from sr_actn_reqd_code    where service_code = ", " and    request_code = ", " " }, new IPBValue[] { ls_s_code, ls_r_code }, c__traveller.GetCurrentApplication().sqlca);
                if (cu_actn_reqd == null)
                {
                    cu_actn_reqd = new DBCursor("__DBVARPrefix_c1", new String[] { "select service_code,   request_code,   function_code,   assign_code,   assign_name,   escalation_ind,   priority_code,   action_format,   active_ind,   if_over_days,   if_over_hrs,   if_under_days,   if_under_hrs,   over_act_off,   over_res_off,   over_sup_off,   over_inp_off,   over_oth_off,   under_act_off,   under_res_off,   under_sup_off,   under_inp_off,   under_oth_off,   atime_act_off,   atime_res_off,   atime_sup_off,   atime_inp_off,   atime_oth_off,   over_log,   under_log,   atime_log,   esc1_up_priority,   esc1_priority,   esc2_act_off,   esc2_res_off,   esc2_sup_off,   esc2_inp_off,   esc2_oth_off,   esc2_log,   esc2_esc_ind,   esc2_over_days,   esc2_over_hrs,   esc2_up_priority,   esc2_priority,   esc3_act_off,   esc3_res_off,   esc3_sup_off,   esc3_inp_off,   esc3_oth_off,   esc3_log,   esc3_esc_ind,   esc3_over_days,   esc3_over_hrs,   esc3_up_priority,   esc3_priority,   esc4_act_off,   esc4_res_off,   esc4_sup_off,   esc4_inp_off,   esc4_oth_off,   esc4_log,   esc4_esc_ind,   esc4_over_days,   esc4_over_hrs,   esc4_up_priority,   esc4_priority,   esc5_act_off,   esc5_res_off,   esc5_sup_off,   esc5_inp_off,   esc5_oth_off,   esc5_log,   esc5_esc_ind,   esc5_over_days,   esc5_over_hrs,   esc5_log,   esc5_esc_ind,   esc5_up_priority,   esc5_priority,   allow_man_ind       from sr_actn_reqd_code    where service_code = ", " and    request_code = ", " " }, new IPBValue[] { ls_s_code, ls_r_code }, c__traveller.GetCurrentApplication().sqlca);
                }
                // Opening runs the query with the bound codes. Its results are read only through
                // the fetch loop that follows.
                PBSQL.Open(PBSession.CurrentSession.rtthis, cu_actn_reqd);
                // Fetches one row per pass until sqlca.SQLCode is nonzero. Example with two
                // matching rows: the fetches return 0, 0 and then a nonzero end-of-data code. The
                // first two passes append entries 1 and 2, and the third appends nothing and
                // breaks, leaving two entries in action_reqd_det. With no matching rows the first
                // fetch already ends the loop, and the list comes back with no entries.
                do
                {
                    // A fresh 80-slot array is built on each pass and seeded with the current
                    // local values. The fetch writes the row's column values into these slots, and
                    // they are read back by index right after the call.
                    IPBValue[] inoutarray = new IPBValue[80];
                    // Slot order must match the select list exactly. Adding or moving a column
                    // means changing the SQL text, this array, the DBOutputVarInfo list, the
                    // PBDataType list and the unpacking below together.
                    inoutarray[0] = ls_service_code;
                    inoutarray[1] = ls_request_code;
                    inoutarray[2] = ls_function_code;
                    inoutarray[3] = ls_ass_code;
                    inoutarray[4] = ls_ass_name;
                    inoutarray[5] = ls_esc_ind;
                    inoutarray[6] = ls_priority;
                    inoutarray[7] = ls_format;
                    inoutarray[8] = ls_act_ind;
                    // Slots 9 to 12 carry PBLong values, matching the Long entries at the same
                    // positions in the type list.
                    inoutarray[9] = ii_if_over_days;
                    inoutarray[10] = ii_if_over_hrs;
                    inoutarray[11] = ii_if_under_days;
                    inoutarray[12] = ii_if_under_hrs;
                    inoutarray[13] = ls_over_act_off;
                    inoutarray[14] = ls_over_res_off;
                    inoutarray[15] = ls_over_sup_off;
                    inoutarray[16] = ls_over_inp_off;
                    inoutarray[17] = ls_over_oth_off;
                    inoutarray[18] = ls_under_act_off;
                    inoutarray[19] = ls_under_res_off;
                    inoutarray[20] = ls_under_sup_off;
                    inoutarray[21] = ls_under_inp_off;
                    inoutarray[22] = ls_under_oth_off;
                    inoutarray[23] = ls_atime_act_off;
                    inoutarray[24] = ls_atime_res_off;
                    inoutarray[25] = ls_atime_sup_off;
                    inoutarray[26] = ls_atime_inp_off;
                    inoutarray[27] = ls_atime_oth_off;
                    inoutarray[28] = ls_over_log;
                    inoutarray[29] = ls_under_log;
                    inoutarray[30] = ls_atime_log;
                    inoutarray[31] = ls_esc1_up_priority;
                    inoutarray[32] = ls_esc1_priority;
                    inoutarray[33] = ls_esc2_act_off;
                    inoutarray[34] = ls_esc2_res_off;
                    inoutarray[35] = ls_esc2_sup_off;
                    inoutarray[36] = ls_esc2_inp_off;
                    inoutarray[37] = ls_esc2_oth_off;
                    inoutarray[38] = ls_esc2_log;
                    inoutarray[39] = ls_esc2_esc_ind;
                    inoutarray[40] = ii_esc2_over_days;
                    inoutarray[41] = ii_esc2_over_hrs;
                    inoutarray[42] = ls_esc2_up_priority;
                    inoutarray[43] = ls_esc2_priority;
                    inoutarray[44] = ls_esc3_act_off;
                    inoutarray[45] = ls_esc3_res_off;
                    inoutarray[46] = ls_esc3_sup_off;
                    inoutarray[47] = ls_esc3_inp_off;
                    inoutarray[48] = ls_esc3_oth_off;
                    inoutarray[49] = ls_esc3_log;
                    inoutarray[50] = ls_esc3_esc_ind;
                    inoutarray[51] = ii_esc3_over_days;
                    inoutarray[52] = ii_esc3_over_hrs;
                    inoutarray[53] = ls_esc3_up_priority;
                    inoutarray[54] = ls_esc3_priority;
                    inoutarray[55] = ls_esc4_act_off;
                    inoutarray[56] = ls_esc4_res_off;
                    inoutarray[57] = ls_esc4_sup_off;
                    inoutarray[58] = ls_esc4_inp_off;
                    inoutarray[59] = ls_esc4_oth_off;
                    inoutarray[60] = ls_esc4_log;
                    inoutarray[61] = ls_esc4_esc_ind;
                    inoutarray[62] = ii_esc4_over_days;
                    inoutarray[63] = ii_esc4_over_hrs;
                    inoutarray[64] = ls_esc4_up_priority;
                    inoutarray[65] = ls_esc4_priority;
                    inoutarray[66] = ls_esc5_act_off;
                    inoutarray[67] = ls_esc5_res_off;
                    inoutarray[68] = ls_esc5_sup_off;
                    inoutarray[69] = ls_esc5_inp_off;
                    inoutarray[70] = ls_esc5_oth_off;
                    inoutarray[71] = ls_esc5_log;
                    inoutarray[72] = ls_esc5_esc_ind;
                    inoutarray[73] = ii_esc5_over_days;
                    inoutarray[74] = ii_esc5_over_hrs;
                    // Slots 75 and 76 are seeded from the same two variables as slots 71 and 72,
                    // in step with the select list, which names esc5_log and esc5_esc_ind twice.
                    inoutarray[75] = ls_esc5_log;
                    inoutarray[76] = ls_esc5_esc_ind;
                    inoutarray[77] = ls_esc5_up_priority;
                    inoutarray[78] = ls_esc5_priority;
                    inoutarray[79] = ls_allow_man_ind;
                    // Fetches the next row (DBFetchDirection.Next) into inoutarray. The
                    // DBOutputVarInfo list and the PBDataType list each have 80 entries, one per
                    // slot. The type at each position says how that column is read: String for
                    // codes, names, indicators, offs and logs, and Long for the day and hour
                    // counts. Afterwards sqlca.SQLCode holds the outcome that the two checks below
                    // act on.
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, cu_actn_reqd, new DBStatement(new DBOutputVarInfo[] {
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false), 
                                new DBOutputVarInfo(false)  }, DBFetchDirection.Next), new PBDataType[] {
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.Long, 
                                PBDataType.Long, 
                                PBDataType.Long, 
                                PBDataType.Long, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.Long, 
                                PBDataType.Long, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.Long, 
                                PBDataType.Long, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.Long, 
                                PBDataType.Long, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.Long, 
                                PBDataType.Long, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String, 
                                PBDataType.String }, inoutarray);
                    // Every slot is read back by index and cast to the type its position has in
                    // the type list, so slot order, type list and these casts must stay in step.
                    // This unpacking also runs on the fetch that ends the loop, but those values
                    // are never appended because the append is guarded by SQLCode.
                    ls_service_code = (PBString)inoutarray[0];
                    ls_request_code = (PBString)inoutarray[1];
                    ls_function_code = (PBString)inoutarray[2];
                    ls_ass_code = (PBString)inoutarray[3];
                    ls_ass_name = (PBString)inoutarray[4];
                    ls_esc_ind = (PBString)inoutarray[5];
                    ls_priority = (PBString)inoutarray[6];
                    ls_format = (PBString)inoutarray[7];
                    ls_act_ind = (PBString)inoutarray[8];
                    // The four if_ counts come back as PBLong from slots 9 to 12.
                    ii_if_over_days = (PBLong)inoutarray[9];
                    ii_if_over_hrs = (PBLong)inoutarray[10];
                    ii_if_under_days = (PBLong)inoutarray[11];
                    ii_if_under_hrs = (PBLong)inoutarray[12];
                    ls_over_act_off = (PBString)inoutarray[13];
                    ls_over_res_off = (PBString)inoutarray[14];
                    ls_over_sup_off = (PBString)inoutarray[15];
                    ls_over_inp_off = (PBString)inoutarray[16];
                    ls_over_oth_off = (PBString)inoutarray[17];
                    ls_under_act_off = (PBString)inoutarray[18];
                    ls_under_res_off = (PBString)inoutarray[19];
                    ls_under_sup_off = (PBString)inoutarray[20];
                    ls_under_inp_off = (PBString)inoutarray[21];
                    ls_under_oth_off = (PBString)inoutarray[22];
                    ls_atime_act_off = (PBString)inoutarray[23];
                    ls_atime_res_off = (PBString)inoutarray[24];
                    ls_atime_sup_off = (PBString)inoutarray[25];
                    ls_atime_inp_off = (PBString)inoutarray[26];
                    ls_atime_oth_off = (PBString)inoutarray[27];
                    ls_over_log = (PBString)inoutarray[28];
                    ls_under_log = (PBString)inoutarray[29];
                    ls_atime_log = (PBString)inoutarray[30];
                    ls_esc1_up_priority = (PBString)inoutarray[31];
                    ls_esc1_priority = (PBString)inoutarray[32];
                    ls_esc2_act_off = (PBString)inoutarray[33];
                    ls_esc2_res_off = (PBString)inoutarray[34];
                    ls_esc2_sup_off = (PBString)inoutarray[35];
                    ls_esc2_inp_off = (PBString)inoutarray[36];
                    ls_esc2_oth_off = (PBString)inoutarray[37];
                    ls_esc2_log = (PBString)inoutarray[38];
                    ls_esc2_esc_ind = (PBString)inoutarray[39];
                    ii_esc2_over_days = (PBLong)inoutarray[40];
                    ii_esc2_over_hrs = (PBLong)inoutarray[41];
                    ls_esc2_up_priority = (PBString)inoutarray[42];
                    ls_esc2_priority = (PBString)inoutarray[43];
                    ls_esc3_act_off = (PBString)inoutarray[44];
                    ls_esc3_res_off = (PBString)inoutarray[45];
                    ls_esc3_sup_off = (PBString)inoutarray[46];
                    ls_esc3_inp_off = (PBString)inoutarray[47];
                    ls_esc3_oth_off = (PBString)inoutarray[48];
                    ls_esc3_log = (PBString)inoutarray[49];
                    ls_esc3_esc_ind = (PBString)inoutarray[50];
                    ii_esc3_over_days = (PBLong)inoutarray[51];
                    ii_esc3_over_hrs = (PBLong)inoutarray[52];
                    ls_esc3_up_priority = (PBString)inoutarray[53];
                    ls_esc3_priority = (PBString)inoutarray[54];
                    ls_esc4_act_off = (PBString)inoutarray[55];
                    ls_esc4_res_off = (PBString)inoutarray[56];
                    ls_esc4_sup_off = (PBString)inoutarray[57];
                    ls_esc4_inp_off = (PBString)inoutarray[58];
                    ls_esc4_oth_off = (PBString)inoutarray[59];
                    ls_esc4_log = (PBString)inoutarray[60];
                    ls_esc4_esc_ind = (PBString)inoutarray[61];
                    ii_esc4_over_days = (PBLong)inoutarray[62];
                    ii_esc4_over_hrs = (PBLong)inoutarray[63];
                    ls_esc4_up_priority = (PBString)inoutarray[64];
                    ls_esc4_priority = (PBString)inoutarray[65];
                    ls_esc5_act_off = (PBString)inoutarray[66];
                    ls_esc5_res_off = (PBString)inoutarray[67];
                    ls_esc5_sup_off = (PBString)inoutarray[68];
                    ls_esc5_inp_off = (PBString)inoutarray[69];
                    ls_esc5_oth_off = (PBString)inoutarray[70];
                    ls_esc5_log = (PBString)inoutarray[71];
                    ls_esc5_esc_ind = (PBString)inoutarray[72];
                    ii_esc5_over_days = (PBLong)inoutarray[73];
                    ii_esc5_over_hrs = (PBLong)inoutarray[74];
                    // Slots 75 and 76 are unpacked after 71 and 72 into the same two variables, so
                    // the values kept for esc5_log and esc5_esc_ind come from the later slots.
                    ls_esc5_log = (PBString)inoutarray[75];
                    ls_esc5_esc_ind = (PBString)inoutarray[76];
                    ls_esc5_up_priority = (PBString)inoutarray[77];
                    ls_esc5_priority = (PBString)inoutarray[78];
                    ls_allow_man_ind = (PBString)inoutarray[79];
                    // Only a fetch that returns SQLCode 0 produces a list entry, built from the
                    // locals just unpacked.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
                    {
                        // Incremented before the append so the count doubles as the target slot.
                        // The first matched row makes it 1 and is stored through Extend(1), and
                        // the third makes it 3 and goes through Extend(3). The entry lands at
                        // whatever index Extend returns for that count.
                        liResult++;
                        // Copies the row into the reused details object field by field. Each field
                        // assigned here is overwritten on every matched row, so none of these
                        // fields keeps a value from an earlier row.
                        gnvo_action_reqd_details.service_code = ls_service_code;
                        gnvo_action_reqd_details.request_code = ls_request_code;
                        gnvo_action_reqd_details.function_code = ls_function_code;
                        gnvo_action_reqd_details.assign_code = ls_ass_code;
                        gnvo_action_reqd_details.assign_name = ls_ass_name;
                        gnvo_action_reqd_details.priority_code = ls_priority;
                        gnvo_action_reqd_details.action_format = ls_format;
                        gnvo_action_reqd_details.active_ind = ls_act_ind;
                        // The if_ day and hour counts go across as PBLong values, unchanged from
                        // the fetch.
                        gnvo_action_reqd_details.if_over_days = ii_if_over_days;
                        gnvo_action_reqd_details.if_over_hrs = ii_if_over_hrs;
                        gnvo_action_reqd_details.if_under_days = ii_if_under_days;
                        gnvo_action_reqd_details.if_under_hrs = ii_if_under_hrs;
                        gnvo_action_reqd_details.over_act_off = ls_over_act_off;
                        gnvo_action_reqd_details.over_sup_off = ls_over_sup_off;
                        gnvo_action_reqd_details.over_res_off = ls_over_res_off;
                        gnvo_action_reqd_details.over_inp_off = ls_over_inp_off;
                        gnvo_action_reqd_details.over_oth_off = ls_over_oth_off;
                        gnvo_action_reqd_details.under_act_off = ls_under_act_off;
                        gnvo_action_reqd_details.under_res_off = ls_under_res_off;
                        gnvo_action_reqd_details.under_sup_off = ls_under_sup_off;
                        gnvo_action_reqd_details.under_inp_off = ls_under_inp_off;
                        gnvo_action_reqd_details.under_oth_off = ls_under_oth_off;
                        gnvo_action_reqd_details.atime_act_off = ls_atime_act_off;
                        gnvo_action_reqd_details.atime_res_off = ls_atime_res_off;
                        gnvo_action_reqd_details.atime_sup_off = ls_atime_sup_off;
                        gnvo_action_reqd_details.atime_inp_off = ls_atime_inp_off;
                        gnvo_action_reqd_details.atime_oth_off = ls_atime_oth_off;
                        gnvo_action_reqd_details.over_log = ls_over_log;
                        gnvo_action_reqd_details.under_log = ls_under_log;
                        gnvo_action_reqd_details.atime_log = ls_atime_log;
                        // Level 1 contributes only its two priority fields. Levels 2 to 5 then
                        // follow in the same field order each time.
                        gnvo_action_reqd_details.esc1_up_priority = ls_esc1_up_priority;
                        gnvo_action_reqd_details.esc1_priority = ls_esc1_priority;
                        gnvo_action_reqd_details.esc2_act_off = ls_esc2_act_off;
                        gnvo_action_reqd_details.esc2_res_off = ls_esc2_res_off;
                        gnvo_action_reqd_details.esc2_sup_off = ls_esc2_sup_off;
                        gnvo_action_reqd_details.esc2_inp_off = ls_esc2_inp_off;
                        gnvo_action_reqd_details.esc2_oth_off = ls_esc2_oth_off;
                        gnvo_action_reqd_details.esc2_log = ls_esc2_log;
                        gnvo_action_reqd_details.esc2_esc_ind = ls_esc2_esc_ind;
                        gnvo_action_reqd_details.esc2_over_days = ii_esc2_over_days;
                        gnvo_action_reqd_details.esc2_over_hrs = ii_esc2_over_hrs;
                        gnvo_action_reqd_details.esc2_up_priority = ls_esc2_up_priority;
                        gnvo_action_reqd_details.esc2_priority = ls_esc2_priority;
                        gnvo_action_reqd_details.esc3_act_off = ls_esc3_act_off;
                        gnvo_action_reqd_details.esc3_res_off = ls_esc3_res_off;
                        gnvo_action_reqd_details.esc3_sup_off = ls_esc3_sup_off;
                        gnvo_action_reqd_details.esc3_inp_off = ls_esc3_inp_off;
                        gnvo_action_reqd_details.esc3_oth_off = ls_esc3_oth_off;
                        gnvo_action_reqd_details.esc3_log = ls_esc3_log;
                        gnvo_action_reqd_details.esc3_esc_ind = ls_esc3_esc_ind;
                        gnvo_action_reqd_details.esc3_over_days = ii_esc3_over_days;
                        gnvo_action_reqd_details.esc3_over_hrs = ii_esc3_over_hrs;
                        gnvo_action_reqd_details.esc3_up_priority = ls_esc3_up_priority;
                        gnvo_action_reqd_details.esc3_priority = ls_esc3_priority;
                        gnvo_action_reqd_details.esc4_act_off = ls_esc4_act_off;
                        gnvo_action_reqd_details.esc4_res_off = ls_esc4_res_off;
                        gnvo_action_reqd_details.esc4_sup_off = ls_esc4_sup_off;
                        gnvo_action_reqd_details.esc4_inp_off = ls_esc4_inp_off;
                        gnvo_action_reqd_details.esc4_oth_off = ls_esc4_oth_off;
                        gnvo_action_reqd_details.esc4_log = ls_esc4_log;
                        gnvo_action_reqd_details.esc4_esc_ind = ls_esc4_esc_ind;
                        gnvo_action_reqd_details.esc4_over_days = ii_esc4_over_days;
                        gnvo_action_reqd_details.esc4_over_hrs = ii_esc4_over_hrs;
                        gnvo_action_reqd_details.esc4_up_priority = ls_esc4_up_priority;
                        gnvo_action_reqd_details.esc4_priority = ls_esc4_priority;
                        gnvo_action_reqd_details.esc5_act_off = ls_esc5_act_off;
                        gnvo_action_reqd_details.esc5_res_off = ls_esc5_res_off;
                        gnvo_action_reqd_details.esc5_sup_off = ls_esc5_sup_off;
                        gnvo_action_reqd_details.esc5_inp_off = ls_esc5_inp_off;
                        gnvo_action_reqd_details.esc5_oth_off = ls_esc5_oth_off;
                        // esc5_log and esc5_esc_ind here carry the values unpacked last, from
                        // slots 75 and 76.
                        gnvo_action_reqd_details.esc5_log = ls_esc5_log;
                        gnvo_action_reqd_details.esc5_esc_ind = ls_esc5_esc_ind;
                        gnvo_action_reqd_details.esc5_over_days = ii_esc5_over_days;
                        gnvo_action_reqd_details.esc5_over_hrs = ii_esc5_over_hrs;
                        gnvo_action_reqd_details.esc5_up_priority = ls_esc5_up_priority;
                        gnvo_action_reqd_details.esc5_priority = ls_esc5_priority;
                        // allow_man_ind is the last field set. The filled object's PBClone is then
                        // stored in the list at the slot liResult gives.
                        gnvo_action_reqd_details.allow_man_ind = ls_allow_man_ind;
                        (gnvo_action_reqd_list.action_reqd_det as PBArray)[gnvo_action_reqd_list.action_reqd_det.Extend((int)liResult)] = PBSystemFunctions.PBClone(gnvo_action_reqd_details);
                    }
                    // Any nonzero SQLCode ends the loop, whether it signals end of data or a
                    // database error. The list is returned holding the entries appended before
                    // that fetch.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)new PBInt(0)))
                    {
                        break;
                    }
                } while (true);
                // Closing happens once the loop exits, inside the validated branch, which is the
                // only place the cursor is opened.
                PBSQL.Close(PBSession.CurrentSession.rtthis, cu_actn_reqd);
            }
            // ls_message holds only the login check's message, since the cursor path never changes
            // it. Pos gives the 1-based position of the first exact match of "database", or 0 when
            // there is none.
            i = PBSystemFunctions.Pos(ls_message, new PBString("database"));
            // Example: a message of "Login OK" gives 0, so PBSQL.Stop is called on sqlca. A
            // message with "database" starting at position 12 gives 12, so Stop is skipped and
            // sqlca is left as it is. This test runs after both the failed and the successful
            // login paths.
            if ((bool)(i == (PBLong)new PBInt(0)))
            {
                // Reached only after the cursor, when it exists, has already been closed, so Stop
                // never runs while the cursor is open on sqlca.
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // Returns the same list object on both paths. After a failed login it carries
            // ws_status and ws_message from the check. After a successful one it carries
            // action_reqd_det filled from the fetched rows.
            return gnvo_action_reqd_list;
        }
    }
