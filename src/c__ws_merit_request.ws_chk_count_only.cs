/*
 * Checks the caller's credentials and then decides whether a service and request code pair, with
 * an optional function code, is "count only", returning the answer in a c__request_countonly.
 * After a successful login, a non-blank function code is looked up in sr_request_fncts, where an
 * override indicator can replace the request-level flag. Otherwise the count_only flag comes from
 * sr_request_types. A flag of "Y" or "S" answers at once; any other flag falls through to counting
 * sr_req_profile rows. Each logged-in exit calls PBSQL.Stop on the shared sqlca transaction unless
 * the login message contains "database".
 */
using System;
using System.ComponentModel;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System.Xml.Serialization;

[PBGroup("ws_merit_request", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_request_ws.pbl", null)]
public partial class c__ws_merit_request : PBNonVisualObject {
    /// <returns>c__request_countonly</returns>
    [PBFunction("ws_chk_count_only", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__request_countonly ws_chk_count_only(PBString user_id, PBString password, PBString s_code, PBString r_code, PBString f_code) {
        PBLong v_rtn = PBLong.DefaultValue;
        PBLong v_cnt = PBLong.DefaultValue;
        PBLong v_cnt2 = PBLong.DefaultValue;
        PBLong v_dp = PBLong.DefaultValue;
        PBString v_message = PBString.DefaultValue;
        PBString vl_in_svc = PBString.DefaultValue;
        PBString vl_in_req = PBString.DefaultValue;
        PBString vl_in_fnc = PBString.DefaultValue;
        PBString vl_co_only = PBString.DefaultValue;
        PBString vl_co_ovw = PBString.DefaultValue;
        PBString vl_oride_ind = PBString.DefaultValue;
        PBBoolean vl_logged_in = PBBoolean.DefaultValue;
        c__login_result s_login = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__request_countonly result = (c__request_countonly) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_countonly));
        // The login result is cloned, and its status and message are kept so that they can be
        // passed back unchanged if validation fails.
        s_login = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        vl_logged_in = s_login.validated;
        v_rtn = s_login.ws_status;
        v_message = s_login.ws_message;
        // Null codes become empty strings, so the later SQL binds compare against "" rather than
        // null.
        vl_in_svc = s_code;
        if ((bool)PBSystemFunctions.IsNull((PBAny) vl_in_svc)) {
            vl_in_svc = (PBString) "";
        }
        vl_in_req = r_code;
        if ((bool)PBSystemFunctions.IsNull((PBAny) vl_in_req)) {
            vl_in_req = (PBString) "";
        }
        vl_in_fnc = f_code;
        if ((bool)PBSystemFunctions.IsNull((PBAny) vl_in_fnc)) {
            vl_in_fnc = (PBString) "";
        }
        // On a failed login only status and message are filled in; count_only and flag_value keep
        // their defaults, and no SQL or Stop call runs.
        if ((bool)(vl_logged_in == (PBBoolean) false)) {
            result.ws_status = v_rtn;
            result.ws_message = v_message;
        } else {
            // vl_co_ovw becomes "Y" only when the function row's oride_ind is "Y". In that case
            // the request-type lookup is skipped, and vl_co_only keeps the flag read from the
            // function row.
            vl_co_ovw = (PBString) "N";
            // An empty or single-space function code sets oride_ind to "N", which later selects
            // the profile count over rows with a blank function code.
            if ((bool)(PBSystemFunctions.IsNull((PBAny) vl_in_fnc) | vl_in_fnc == (PBString) "" | vl_in_fnc == (PBString) " ")) {
                vl_oride_ind = (PBString) "N";
            } else {
                // The three inputs bind, in order, to the gaps between the SQL fragments.
                IPBValue[] sql_1_in = new IPBValue[] {vl_in_svc, vl_in_req, vl_in_fnc};
                IPBValue[] sql_1_out = new IPBValue[] {vl_co_only, vl_oride_ind};
                DBStatement sql_1 = new DBStatement(new DBStatement(new string[] {
                    "select count_only,oride_ind     from sr_request_fncts    where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    " "}, sql_1_in), new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, sql_1, sql_1_in, sql_1_out, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                vl_co_only = (PBString) sql_1_out[0];
                vl_oride_ind = (PBString) sql_1_out[1];
                // A non-zero SQLCode, meaning no row or an error, is saved in v_cnt2. It is used
                // only when the profile count comes back zero.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) 0)) {
                    // A missing override indicator is treated as "N".
                    if ((bool)(PBSystemFunctions.IsNull((PBAny) vl_oride_ind) | vl_oride_ind == (PBString) "")) {
                        vl_oride_ind = (PBString) "N";
                    }
                    if ((bool)(vl_oride_ind == (PBString) "Y")) {
                        vl_co_ovw = (PBString) "Y";
                    }
                } else {
                    v_cnt2 = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                }
            }
            // Without an override, this lookup replaces any count_only value read from the
            // function row.
            if ((bool)(vl_co_ovw == (PBString) "N")) {
                IPBValue[] sql_2_in = new IPBValue[] {vl_in_svc, vl_in_req};
                IPBValue[] sql_2_out = new IPBValue[] {vl_co_only};
                DBStatement sql_2 = new DBStatement(new DBStatement(new string[] {
                    "select count_only     from sr_request_types    where service_code = ",
                    "    and request_code = ",
                    " "}, sql_2_in), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, sql_2, sql_2_in, sql_2_out, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                vl_co_only = (PBString) sql_2_out[0];
            }
            // Flag "Y" answers count_only true, with status 0 and flag_value echoing the flag, and
            // skips the profile count.
            if ((bool)(vl_co_only == (PBString) "Y")) {
                result.ws_status = (PBLong) 0;
                result.ws_message = (PBString) "";
                result.count_only = (PBBoolean) true;
                result.flag_value = vl_co_only;
                // Pos returns 0 when "database" does not appear in the login message; only then is
                // PBSQL.Stop called before returning.
                v_dp = PBSystemFunctions.Pos(v_message, (PBString) "database");
                if ((bool)(v_dp == (PBLong) 0)) {
                    PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                return result;
            }
            // Flag "S" also returns early with status 0, but with count_only false.
            if ((bool)(vl_co_only == (PBString) "S")) {
                result.ws_status = (PBLong) 0;
                result.ws_message = (PBString) "";
                result.count_only = (PBBoolean) false;
                result.flag_value = vl_co_only;
                v_dp = PBSystemFunctions.Pos(v_message, (PBString) "database");
                if ((bool)(v_dp == (PBLong) 0)) {
                    PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                return result;
            }
            // With oride_ind "N", only profile rows with a blank or null function_code are
            // counted. Otherwise only rows matching the given function code are counted.
            if ((bool)(vl_oride_ind == (PBString) "N")) {
                IPBValue[] sql_3_in = new IPBValue[] {vl_in_svc, vl_in_req};
                IPBValue[] sql_3_out = new IPBValue[] {v_cnt};
                // Both counts include only rows with after_pos_no = 0 whose fasttrack is anything
                // but 'Y'.
                DBStatement sql_3 = new DBStatement(new DBStatement(new string[] {
                    "select Count (*)    from sr_req_profile    where service_code = ",
                    "    and request_code = ",
                    "    and (function_code = '' or function_code = ' ' or function_code is null)   and after_pos_no = 0    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')"}, sql_3_in), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, sql_3, sql_3_in, sql_3_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                v_cnt = (PBLong) sql_3_out[0];
            } else {
                IPBValue[] sql_4_in = new IPBValue[] {vl_in_svc, vl_in_req, vl_in_fnc};
                IPBValue[] sql_4_out = new IPBValue[] {v_cnt};
                DBStatement sql_4 = new DBStatement(new DBStatement(new string[] {
                    "select Count (*)    from sr_req_profile    where service_code = ",
                    "    and request_code = ",
                    "    and function_code = ",
                    "    and after_pos_no = 0    and (fasttrack <> 'Y' or fasttrack is null or fasttrack = '' or fasttrack = ' ')"}, sql_4_in), new DBOutputVarInfo[] {new DBOutputVarInfo(false)});
                PBSQL.Select(PBSession.CurrentSession.rtthis, sql_4, sql_4_in, sql_4_out, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
                v_cnt = (PBLong) sql_4_out[0];
            }
            // Example: a count of 0 with v_cnt2 of 0 gives count_only true. A count of 0 with
            // v_cnt2 of 100 gives status -1 with an error message and leaves flag_value unset. Any
            // count of 1 or more gives count_only false.
            if ((bool)(v_cnt == (PBLong) 0)) {
                if ((bool)(v_cnt2 == (PBLong) 0)) {
                    result.ws_status = (PBLong) 0;
                    result.ws_message = (PBString) "";
                    result.count_only = (PBBoolean) true;
                    result.flag_value = vl_co_only;
                } else {
                    result.ws_status = (PBLong) (int) -1;
                    result.ws_message = (PBString) "Invalid SRF or database error!";
                    result.count_only = (PBBoolean) false;
                }
            } else {
                result.ws_status = (PBLong) 0;
                result.ws_message = (PBString) "";
                result.count_only = (PBBoolean) false;
                result.flag_value = vl_co_only;
            }
            // The same Stop rule applies on the fall-through path as on the early returns.
            v_dp = PBSystemFunctions.Pos(v_message, (PBString) "database");
            if ((bool)(v_dp == (PBLong) 0)) {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // This return is reached either after a failed login or after the profile-count decision.
        return result;
    }
}
