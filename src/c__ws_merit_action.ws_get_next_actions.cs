/*
 * Works out, for one task of a service request and a chosen outcome, which follow-on tasks would
 * be created, who would handle each one, and whether the request would stay open or be finalised.
 * After the caller's login is checked, the request, the current assignment and the outcome's
 * status are read from the database. A profile query is then built either for one target position
 * picked by an indicator letter or for every position whose after_pos_no is the current one. A
 * cursor walks that query, and each row that passes the outcome and user-defined-field filters
 * appends one entry, at the same index, to several parallel arrays. Those arrays and the status
 * texts are copied into the returned c__next_action_details. Lookups made inside the cursor loop
 * run on a separate transaction, tx, while the cursor and the selects before the loop use the
 * application's sqlca.
 */
using System;
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_action : PBNonVisualObject
{
    /// <summary>
    /// Returns a c__next_action_details whose parallel arrays and messages describe the tasks that
    /// would follow if action_id of request_id were completed with outcome_code. A null or empty
    /// outcome_code is treated as NORESPONSE. That value skips every database step and returns only
    /// an empty request_status. A resubmit_ind of Y forces the resubmit wording in the status
    /// texts, and an empty resubmit_ind is read as N.
    /// </summary>
    [PBFunction("ws_get_next_actions", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__next_action_details ws_get_next_actions(PBString user_id, PBString password, PBLong request_id, PBLong action_id, PBString outcome_code, PBString resubmit_ind)
    {
        PBLong login_status = PBLong.DefaultValue;
        // This is the 1-based count of accepted profile rows. It is the shared index for
        // adh_position_no, next_code_array, prompt_array, bypass, next_name_array and
        // next_resp_name, so entry k of each array describes the same next task.
        PBLong last_position_no = PBLong.DefaultValue;
        PBLong position_no = PBLong.DefaultValue;
        PBUnboundedLongArray adh_position_no = new PBUnboundedLongArray();
        // Holds the target position picked by the indicator letter before the cursor opens. It is
        // then reused as the fetch target for each cursor row's position_no.
        PBLong pos_no = PBLong.DefaultValue;
        PBLong open_tasks = PBLong.DefaultValue;
        PBLong id_no = PBLong.DefaultValue;
        // This is a separate 1-based index for adhoc_next_actn. It advances only for rows whose
        // weekend_ind is K, so that array can be shorter than the other output arrays.
        PBLong adhoc_count = PBLong.DefaultValue;
        PBLong subpos = PBLong.DefaultValue;
        // These twelve profile columns are read from the current position's row, and each
        // indicator letter selects one of them. A selects true_pos_no, B selects false_pos_no, C
        // selects pos_c_no, and so on through L, which selects pos_l_no.
        PBInt true_pos_no = PBInt.DefaultValue;
        PBInt false_pos_no = PBInt.DefaultValue;
        PBInt pos_c_no = PBInt.DefaultValue;
        PBInt pos_d_no = PBInt.DefaultValue;
        PBInt pos_e_no = PBInt.DefaultValue;
        PBInt pos_f_no = PBInt.DefaultValue;
        PBInt pos_g_no = PBInt.DefaultValue;
        PBInt pos_h_no = PBInt.DefaultValue;
        PBInt pos_i_no = PBInt.DefaultValue;
        PBInt pos_j_no = PBInt.DefaultValue;
        PBInt pos_k_no = PBInt.DefaultValue;
        PBInt pos_l_no = PBInt.DefaultValue;
        PBInt udf_number = PBInt.DefaultValue;
        PBString service_code = PBString.DefaultValue;
        PBString request_code = PBString.DefaultValue;
        PBString function_code = PBString.DefaultValue;
        PBString assign_code = PBString.DefaultValue;
        PBUnboundedStringArray adhoc_next_actn = new PBUnboundedStringArray();
        PBString oride_ind = PBString.DefaultValue;
        PBString message = PBString.DefaultValue;
        PBString next_name = PBString.DefaultValue;
        PBString resubmit_flag = PBString.DefaultValue;
        PBString selectstring = PBString.DefaultValue;
        PBString after_outcome = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBUnboundedStringArray next_code_array = new PBUnboundedStringArray();
        PBUnboundedStringArray next_name_array = new PBUnboundedStringArray();
        PBString action_officer = PBString.DefaultValue;
        PBString surname = PBString.DefaultValue;
        PBString given_names = PBString.DefaultValue;
        PBUnboundedStringArray next_resp_name = new PBUnboundedStringArray();
        PBString reason_assigned = PBString.DefaultValue;
        PBString status_code = PBString.DefaultValue;
        PBString true_false_ind = PBString.DefaultValue;
        PBString resp_text = PBString.DefaultValue;
        PBString finalised_ind = PBString.DefaultValue;
        PBString weekend_ind = PBString.DefaultValue;
        PBString id_assign_code = PBString.DefaultValue;
        PBString id_resp_code = PBString.DefaultValue;
        PBString area_function_code = PBString.DefaultValue;
        PBString area_code = PBString.DefaultValue;
        PBString area_officer = PBString.DefaultValue;
        PBString prompt_for_time = PBString.DefaultValue;
        PBUnboundedStringArray prompt_array = new PBUnboundedStringArray();
        PBString udf_level = PBString.DefaultValue;
        PBString udf_srf_level = PBString.DefaultValue;
        PBString op_code = PBString.DefaultValue;
        PBString udf_value = PBString.DefaultValue;
        PBString udf_data = PBString.DefaultValue;
        PBString notify_client = PBString.DefaultValue;
        PBUnboundedStringArray bypass = new PBUnboundedStringArray();
        PBString prompt_upper = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        // Stays true while the cursor walks the after_pos_no chain, where rows are filtered by
        // after_pos_no_outcome. It becomes false once an indicator letter picks a direct target
        // position, and from then on every fetched row is accepted.
        PBBoolean pos_valid = PBBoolean.DefaultValue;
        PBBoolean include = PBBoolean.DefaultValue;
        PBBoolean udf_valid = PBBoolean.DefaultValue;
        // This is a second connection, created only in the non-NORESPONSE branch. The UDF, assign
        // name and officer lookups inside the cursor loop run on it.
        PBTransaction tx = null;
        c__next_action_details outputs = (c__next_action_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__next_action_details));
        c__login_result login_result = (c__login_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        Sybase.PowerBuilder.DB.DBCursor cur = null;
        IPBValue[] into;
        // These values are bound in order to the ? markers of selectstring when the cursor opens.
        IPBValue[] select_args = null;
        // The f_check_login result is cloned into login_result. Its validated flag, ws_status and
        // ws_message drive the early return below. ws_message is later searched for the word
        // database to decide whether sqlca is disconnected on each exit path.
        login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = login_result.validated;
        login_status = login_result.ws_status;
        message = login_result.ws_message;
        // A failed login returns at once with only ws_status and ws_message set, before any
        // connection is made or any query runs.
        if (validated == new PBBoolean(false))
        {
            outputs.ws_status = login_status;
            outputs.ws_message = message;
            return outputs;
        }
        // A null or empty outcome becomes NORESPONSE. The test below compares the uppercased
        // value, so noresponse in any letter case also takes the branch that does no database
        // work.
        if (PBSystemFunctions.IsNull((PBAny) outcome_code) | outcome_code == new PBString(""))
        {
            outcome_code = new PBString("NORESPONSE");
        }
        if (PBSystemFunctions.Upper(outcome_code) != new PBString("NORESPONSE"))
        {
            // tx copies DBMS, Database, ServerName and DBParm from the application's sqlca and is
            // connected with PBSQL.Start. It is disconnected right after the cursor closes, before
            // any of the return paths below.
            tx = (PBTransaction) this.CreateInstance(typeof(PBTransaction));
            tx.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            tx.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            tx.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            tx.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tx, c__traveller.GetCurrentApplication().FreeDBLibraries);
            // An empty resubmit_ind becomes N, so the Y tests later are false for it; any other
            // value passes through unchanged.
            if (resubmit_ind == new PBString(""))
            {
                resubmit_ind = new PBString("N");
            }
            // Reads the request header. service_code, request_code and function_code key every
            // later profile and code lookup, and area_code is used only to resolve the area
            // officer. area_function_code starts as function_code.
            into = new IPBValue[] {service_code, request_code, function_code, area_code};
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select service_code,request_code,function_code,area_code     from sr_requests    where request_id = ", " "}, new IPBValue[] {request_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {request_id}, into, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            service_code = (PBString) into[0];
            request_code = (PBString) into[1];
            function_code = (PBString) into[2];
            area_code = (PBString) into[3];
            area_function_code = function_code;
            into = new IPBValue[] {position_no, reason_assigned};
            // Reads the current assignment of this action. position_no is where the profile walk
            // starts, and reason_assigned is used as the assign_code when the outcome's status is
            // looked up.
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select position_no,reason_assigned     from sr_assigned_to    where request_id = ", "    and action_id = ", " "}, new IPBValue[] {request_id, action_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {request_id, action_id}, into, new PBDataType[] {PBDataType.Long, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            position_no = (PBLong) into[0];
            reason_assigned = (PBString) into[1];
            // oride_ind decides whether profile rows are matched on the request's function_code or
            // on a blank function_code. It starts as Y, and a blank function_code on the request
            // forces N. Otherwise sr_request_fncts supplies the value, and a blank stored value
            // falls back to Y. Example: function_code FN with a stored N gives N, FN with a stored
            // null gives Y, and no function_code gives N.
            oride_ind = new PBString("Y");
            if (PBSystemFunctions.IsNull((PBAny) function_code) | function_code == new PBString(""))
            {
                oride_ind = new PBString("N");
            }
            else
            {
                into = new IPBValue[] {oride_ind};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select oride_ind     from sr_request_fncts    where service_code = ", "    and request_code = ", "    and function_code = ", " "}, new IPBValue[] {service_code, request_code, function_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code}, into, new PBDataType[] {PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                oride_ind = (PBString) into[0];
                if (PBSystemFunctions.IsNull((PBAny) oride_ind) | oride_ind == new PBString(""))
                {
                    oride_ind = new PBString("Y");
                }
            }
            // With overrides off, the request's function is dropped. Every later lookup that
            // passes function_code then uses an empty value, and the area officer lookup uses the
            // *ALL* entry instead.
            if (oride_ind == new PBString("N"))
            {
                function_code = new PBString("");
                area_function_code = new PBString("*ALL*");
            }
            // Reads the outcome's status_code and true_false_ind for this request type, assign
            // code and outcome, passing outcome_code as action_code. With overrides on, the
            // function-specific row is used. Otherwise the row whose function_code is empty, a
            // single space or null is used.
            if (oride_ind == new PBString("Y"))
            {
                into = new IPBValue[] {status_code, true_false_ind};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select status_code,true_false_ind     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " "}, new IPBValue[] {service_code, request_code, function_code, reason_assigned, outcome_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code, reason_assigned, outcome_code}, into, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                status_code = (PBString) into[0];
                true_false_ind = (PBString) into[1];
            }
            else
            {
                resp_text = new PBString("");
                into = new IPBValue[] {status_code, true_false_ind};
                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select status_code,true_false_ind     from sr_actn_comp_code    where service_code = ", "    and request_code = ", "    and (function_code = '' or function_code = ' ' or function_code is null)   and assign_code = ", "    and action_code = ", " "}, new IPBValue[] {service_code, request_code, reason_assigned, outcome_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, reason_assigned, outcome_code}, into, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                status_code = (PBString) into[0];
                true_false_ind = (PBString) into[1];
            }
            // A blank indicator becomes S, which selects the after_pos_no chain instead of a
            // single lettered target position.
            if (PBSystemFunctions.IsNull((PBAny) true_false_ind) | true_false_ind == new PBString(""))
            {
                true_false_ind = new PBString("S");
            }
            // finalised_ind decides which closing messages apply, and resubmit_flag picks the
            // resubmit wording; both come from the status type of status_code. A caller
            // resubmit_ind of Y overrides the stored flag.
            into = new IPBValue[] {finalised_ind, resubmit_flag};
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select finalised_ind,resubmit_ind     from sr_status_types    where status_code = ", " "}, new IPBValue[] {status_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {status_code}, into, new PBDataType[] {PBDataType.String, PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            finalised_ind = (PBString) into[0];
            resubmit_flag = (PBString) into[1];
            if (resubmit_ind == new PBString("Y"))
            {
                resubmit_flag = new PBString("Y");
            }
            // The after_pos_no chain is assumed until an indicator letter names a positive target
            // position.
            pos_valid = new PBBoolean(true);
            if (oride_ind == new PBString("N"))
            {
                // For any indicator other than S, this reads the twelve target columns of the
                // current position's blank-function profile row. It then picks the column that the
                // letter names.
                if (true_false_ind != new PBString("S"))
                {
                    into = new IPBValue[] {true_pos_no, false_pos_no, pos_c_no, pos_d_no, pos_e_no, pos_f_no, pos_g_no, pos_h_no, pos_i_no, pos_j_no, pos_k_no, pos_l_no};
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select true_pos_no,false_pos_no,pos_c_no,pos_d_no,pos_e_no,pos_f_no,pos_g_no,pos_h_no,pos_i_no,pos_j_no,pos_k_no,pos_l_no     from sr_req_profile    where service_code = ", "    and request_code = ", "    and (function_code = '' or function_code = ' ' or function_code is null)   and position_no = ", " "}, new IPBValue[] {service_code, request_code, position_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, position_no}, into, new PBDataType[] {PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
                    true_pos_no = (PBInt) into[0];
                    false_pos_no = (PBInt) into[1];
                    pos_c_no = (PBInt) into[2];
                    pos_d_no = (PBInt) into[3];
                    pos_e_no = (PBInt) into[4];
                    pos_f_no = (PBInt) into[5];
                    pos_g_no = (PBInt) into[6];
                    pos_h_no = (PBInt) into[7];
                    pos_i_no = (PBInt) into[8];
                    pos_j_no = (PBInt) into[9];
                    pos_k_no = (PBInt) into[10];
                    pos_l_no = (PBInt) into[11];
                    // Null columns become 0, so they fail the greater-than-zero tests below and
                    // count as having no target.
                    if (PBSystemFunctions.IsNull((PBAny) true_pos_no))
                    {
                        true_pos_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) false_pos_no))
                    {
                        false_pos_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_c_no))
                    {
                        pos_c_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_d_no))
                    {
                        pos_d_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_e_no))
                    {
                        pos_e_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_f_no))
                    {
                        pos_f_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_g_no))
                    {
                        pos_g_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_h_no))
                    {
                        pos_h_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_i_no))
                    {
                        pos_i_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_j_no))
                    {
                        pos_j_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_k_no))
                    {
                        pos_k_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_l_no))
                    {
                        pos_l_no = new PBInt(0);
                    }
                    // Upper makes the letter case-insensitive, and it can equal at most one of A
                    // to L, so at most one of these twelve tests fires. Example: indicator c with
                    // pos_c_no 7 sets pos_no to 7 and pos_valid to false. With pos_c_no 0, or with
                    // a letter outside A to L, nothing changes and pos_valid stays true.
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("A") & (PBLong) true_pos_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) true_pos_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("B") & (PBLong) false_pos_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) false_pos_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("C") & (PBLong) pos_c_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_c_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("D") & (PBLong) pos_d_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_d_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("E") & (PBLong) pos_e_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_e_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("F") & (PBLong) pos_f_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_f_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("G") & (PBLong) pos_g_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_g_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("H") & (PBLong) pos_h_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_h_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("I") & (PBLong) pos_i_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_i_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("J") & (PBLong) pos_j_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_j_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("K") & (PBLong) pos_k_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_k_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("L") & (PBLong) pos_l_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_l_no;
                        pos_valid = new PBBoolean(false);
                    }
                    // Only a positive chosen position produces a query here, and that query
                    // fetches the one profile row at that position_no.
                    if (pos_no > (PBLong) new PBInt(0))
                    {
                        // The thirteen selected columns must stay in the same order as the into
                        // array at the fetch, which maps them by position.
                        selectstring = new PBString("SELECT position_no, after_pos_no_outcome, assign_code, responsible_code, weekend_ind, in_id_no, prompt_for_time, udf_no, udf_level, udf_srf_level, op_code, udf_value, notify_client from sr_req_profile " + "WHERE service_code = ? " + "AND request_code = ? " + "AND (function_code = '' or function_code = ' ' or function_code is null) " + "AND position_no = ?");
                        select_args = new IPBValue[] {service_code, request_code, pos_no};
                    }
                }
                else
                {
                    // For the S indicator, this fetches every profile row whose after_pos_no is
                    // the current position, meaning the steps that follow it. Each row is later
                    // kept only if its after_pos_no_outcome is blank or equals the outcome.
                    selectstring = new PBString("SELECT position_no, after_pos_no_outcome, assign_code, responsible_code, weekend_ind, in_id_no, prompt_for_time, udf_no, udf_level, udf_srf_level, op_code, udf_value, notify_client from sr_req_profile " + "WHERE service_code = ? " + "AND request_code = ? " + "AND (function_code = '' or function_code = ' ' or function_code is null) " + "AND after_pos_no = ?");
                    select_args = new IPBValue[] {service_code, request_code, position_no};
                }
            }
            else
            {
                // Makes the same selection as the branch above, but every profile query also
                // matches the request's function_code. The argument lists therefore gain
                // function_code as their third value.
                if (true_false_ind != new PBString("S"))
                {
                    into = new IPBValue[] {true_pos_no, false_pos_no, pos_c_no, pos_d_no, pos_e_no, pos_f_no, pos_g_no, pos_h_no, pos_i_no, pos_j_no, pos_k_no, pos_l_no};
                    Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select true_pos_no,false_pos_no,pos_c_no,pos_d_no,pos_e_no,pos_f_no,pos_g_no,pos_h_no,pos_i_no,pos_j_no,pos_k_no,pos_l_no     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " "}, new IPBValue[] {service_code, request_code, function_code, position_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code, position_no}, into, new PBDataType[] {PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
                    true_pos_no = (PBInt) into[0];
                    false_pos_no = (PBInt) into[1];
                    pos_c_no = (PBInt) into[2];
                    pos_d_no = (PBInt) into[3];
                    pos_e_no = (PBInt) into[4];
                    pos_f_no = (PBInt) into[5];
                    pos_g_no = (PBInt) into[6];
                    pos_h_no = (PBInt) into[7];
                    pos_i_no = (PBInt) into[8];
                    pos_j_no = (PBInt) into[9];
                    pos_k_no = (PBInt) into[10];
                    pos_l_no = (PBInt) into[11];
                    if (PBSystemFunctions.IsNull((PBAny) true_pos_no))
                    {
                        true_pos_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) false_pos_no))
                    {
                        false_pos_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_c_no))
                    {
                        pos_c_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_d_no))
                    {
                        pos_d_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_e_no))
                    {
                        pos_e_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_f_no))
                    {
                        pos_f_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_g_no))
                    {
                        pos_g_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_h_no))
                    {
                        pos_h_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_i_no))
                    {
                        pos_i_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_j_no))
                    {
                        pos_j_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_k_no))
                    {
                        pos_k_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.IsNull((PBAny) pos_l_no))
                    {
                        pos_l_no = new PBInt(0);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("A") & (PBLong) true_pos_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) true_pos_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("B") & (PBLong) false_pos_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) false_pos_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("C") & (PBLong) pos_c_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_c_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("D") & (PBLong) pos_d_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_d_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("E") & (PBLong) pos_e_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_e_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("F") & (PBLong) pos_f_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_f_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("G") & (PBLong) pos_g_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_g_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("H") & (PBLong) pos_h_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_h_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("I") & (PBLong) pos_i_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_i_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("J") & (PBLong) pos_j_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_j_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("K") & (PBLong) pos_k_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_k_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (PBSystemFunctions.Upper(true_false_ind) == new PBString("L") & (PBLong) pos_l_no > (PBLong) new PBInt(0))
                    {
                        pos_no = (PBLong) pos_l_no;
                        pos_valid = new PBBoolean(false);
                    }
                    if (pos_no > (PBLong) new PBInt(0))
                    {
                        // Four arguments are bound to the markers in this order: service_code,
                        // request_code, function_code and the chosen position.
                        selectstring = new PBString("SELECT position_no, after_pos_no_outcome, assign_code, responsible_code, weekend_ind, in_id_no, prompt_for_time, udf_no, udf_level, udf_srf_level, op_code, udf_value, notify_client from sr_req_profile " + "WHERE service_code = ? " + "AND request_code = ? " + "AND function_code = ? " + "AND position_no = ?");
                        select_args = new IPBValue[] {service_code, request_code, function_code, pos_no};
                    }
                }
                else
                {
                    selectstring = new PBString("SELECT position_no, after_pos_no_outcome, assign_code, responsible_code, weekend_ind, in_id_no, prompt_for_time, udf_no, udf_level, udf_srf_level, op_code, udf_value, notify_client from sr_req_profile " + "WHERE service_code = ? " + "AND request_code = ? " + "AND function_code = ? " + "AND after_pos_no = ?");
                    select_args = new IPBValue[] {service_code, request_code, function_code, position_no};
                }
            }
            // selectstring is prepared through sqlsa against sqlca, and the cursor is opened with
            // select_args filling the ? markers from left to right. The cursor's fetches therefore
            // set sqlca.SQLCode, which alone ends the loop. The lookups inside the loop run on tx,
            // so they leave that code unchanged.
            cur = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, selectstring.Value, c__traveller.GetCurrentApplication().sqlca);
            if (cur == null)
            {
                cur = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_mycursor", c__traveller.GetCurrentApplication().sqlsa);
            }
            Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur, new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_mycursor"), select_args);
            // Each pass fetches one row into the thirteen locals, and the row is processed only
            // when SQLCode is 0. The loop stops on the first nonzero code, such as 100 when no
            // rows remain or a negative code on an error.
            do
            {
                into = new IPBValue[] {pos_no, after_outcome, assign_code, responsible_code, weekend_ind, id_no, prompt_for_time, udf_number, udf_level, udf_srf_level, op_code, udf_value, notify_client};
                Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, into);
                pos_no = (PBLong) into[0];
                after_outcome = (PBString) into[1];
                assign_code = (PBString) into[2];
                responsible_code = (PBString) into[3];
                weekend_ind = (PBString) into[4];
                id_no = (PBLong) into[5];
                prompt_for_time = (PBString) into[6];
                udf_number = (PBInt) into[7];
                udf_level = (PBString) into[8];
                udf_srf_level = (PBString) into[9];
                op_code = (PBString) into[10];
                udf_value = (PBString) into[11];
                notify_client = (PBString) into[12];
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0))
                {
                    // A null or single-space after_pos_no_outcome is normalised to empty, and an
                    // empty value means the row applies to any outcome.
                    if (PBSystemFunctions.IsNull((PBAny) after_outcome) | after_outcome == new PBString(" "))
                    {
                        after_outcome = new PBString("");
                    }
                    // On the chain (pos_valid true), a row is kept if its outcome condition is
                    // empty or equals outcome_code exactly, letter case included. With a lettered
                    // target, every fetched row is kept. Example: the outcome APPROVE keeps rows
                    // with a blank condition or APPROVE and drops a row whose condition is REJECT.
                    if (pos_valid == new PBBoolean(true))
                    {
                        if (after_outcome == new PBString("") | after_outcome == outcome_code)
                        {
                            include = new PBBoolean(true);
                        }
                        else
                        {
                            include = new PBBoolean(false);
                        }
                    }
                    else
                    {
                        include = new PBBoolean(true);
                    }
                    // notify_client defaults to N and becomes the row's bypass entry.
                    if (PBSystemFunctions.IsNull((PBAny) notify_client) | notify_client == new PBString(""))
                    {
                        notify_client = new PBString("N");
                    }
                    // udf_valid starts false for each row. It becomes true only when a UDF test
                    // passes or when the row has no UDF condition; otherwise the row is dropped.
                    udf_valid = new PBBoolean(false);
                    if (include == new PBBoolean(true))
                    {
                        // A blank prompt_for_time becomes N, and A, D or C in any letter case
                        // becomes Y. Any other stored value is passed through unchanged.
                        if (PBSystemFunctions.IsNull((PBAny) prompt_for_time) | prompt_for_time == new PBString(""))
                        {
                            prompt_for_time = new PBString("N");
                        }
                        else
                        {
                            prompt_upper = PBSystemFunctions.Upper(prompt_for_time);
                            if (prompt_upper == new PBString("A") | prompt_upper == new PBString("D") | prompt_upper == new PBString("C"))
                            {
                                prompt_for_time = new PBString("Y");
                            }
                        }
                        // A positive udf_no means the row applies only when a user-defined field
                        // value meets the row's condition. udf_level A reads the value stored
                        // against this action in sr_act_udf, and any other level reads the
                        // request-level value from sr_req_udf. Both lookups pass udf_srf_level as
                        // the level argument.
                        if ((PBLong) udf_number > (PBLong) new PBInt(0))
                        {
                            udf_data = new PBString("");
                            if (udf_level == new PBString("A"))
                            {
                                into = new IPBValue[] {udf_data};
                                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select data_value     from sr_act_udf    where udf_no = ", "    and act_level_ind = ", "    and action_id = ", " "}, new IPBValue[] {udf_number, udf_srf_level, action_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {udf_number, udf_srf_level, action_id}, into, new PBDataType[] {PBDataType.String}, tx);
                                udf_data = (PBString) into[0];
                            }
                            else
                            {
                                into = new IPBValue[] {udf_data};
                                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select data_value     from sr_req_udf    where udf_no = ", "    and udf_level = ", "    and request_id = ", " "}, new IPBValue[] {udf_number, udf_srf_level, request_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {udf_number, udf_srf_level, request_id}, into, new PBDataType[] {PBDataType.String}, tx);
                                udf_data = (PBString) into[0];
                            }
                            // A udf_value that parses as a date is rewritten in dd-mmm-yyyy form,
                            // so the comparison below is made against that text.
                            if (PBSystemFunctions.IsDate(udf_value))
                            {
                                udf_value = PBSystemFunctions.String((PBAny) PBSystemFunctions.Date(udf_value), new PBString("dd-mmm-yyyy"));
                            }
                            // Empty field data leaves udf_valid false, which drops the row. Each
                            // operator compares the uppercased strings, so ordering is by
                            // character, not by number: with data 10 and value 9, > is false
                            // because 1 sorts before 9. An op_code other than the six listed also
                            // leaves the row out.
                            if (udf_data != new PBString(""))
                            {
                                if (op_code == new PBString("="))
                                {
                                    if (PBSystemFunctions.Upper(udf_data) == PBSystemFunctions.Upper(udf_value))
                                    {
                                        udf_valid = new PBBoolean(true);
                                    }
                                }
                                else if (op_code == new PBString("<>"))
                                {
                                    if (PBSystemFunctions.Upper(udf_data) != PBSystemFunctions.Upper(udf_value))
                                    {
                                        udf_valid = new PBBoolean(true);
                                    }
                                }
                                else if (op_code == new PBString(">"))
                                {
                                    if (PBSystemFunctions.Upper(udf_data) > PBSystemFunctions.Upper(udf_value))
                                    {
                                        udf_valid = new PBBoolean(true);
                                    }
                                }
                                else if (op_code == new PBString("<"))
                                {
                                    if (PBSystemFunctions.Upper(udf_data) < PBSystemFunctions.Upper(udf_value))
                                    {
                                        udf_valid = new PBBoolean(true);
                                    }
                                }
                                else if (op_code == new PBString(">="))
                                {
                                    if (PBSystemFunctions.Upper(udf_data) >= PBSystemFunctions.Upper(udf_value))
                                    {
                                        udf_valid = new PBBoolean(true);
                                    }
                                }
                                else if (op_code == new PBString("<="))
                                {
                                    if (PBSystemFunctions.Upper(udf_data) <= PBSystemFunctions.Upper(udf_value))
                                    {
                                        udf_valid = new PBBoolean(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A row with no UDF condition always passes this step.
                            udf_valid = new PBBoolean(true);
                        }
                        if (udf_valid == new PBBoolean(true))
                        {
                            // For an accepted row, last_position_no advances first and then each
                            // parallel array is extended to that index, which keeps the arrays
                            // aligned. Example: the third accepted row writes slot 3 of
                            // adh_position_no, next_code_array, prompt_array, bypass and
                            // next_name_array, and then slot 3 of next_resp_name.
                            last_position_no++;
                            adh_position_no[adh_position_no.Extend((int) last_position_no)] = pos_no;
                            next_code_array[next_code_array.Extend((int) last_position_no)] = assign_code;
                            prompt_array[prompt_array.Extend((int) last_position_no)] = prompt_for_time;
                            bypass[bypass.Extend((int) last_position_no)] = notify_client;
                            // Looks up the display name for the row's assign_code and stores it in
                            // next_name_array at the same index.
                            into = new IPBValue[] {next_name};
                            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select assign_name     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " "}, new IPBValue[] {service_code, request_code, function_code, assign_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code, assign_code}, into, new PBDataType[] {PBDataType.String}, tx);
                            next_name = (PBString) into[0];
                            next_name_array[next_name_array.Extend((int) last_position_no)] = next_name;
                            // These are cleared for each row, so a row that matches none of the
                            // officer cases below records an empty officer text.
                            action_officer = new PBString("");
                            surname = new PBString("");
                            given_names = new PBString("");
                            // A non-blank responsible_code produces a person's name. Otherwise
                            // weekend_ind selects a fixed label, or, for N, a description built
                            // from another profile position.
                            if (!(PBSystemFunctions.IsNull((PBAny) responsible_code) | PBSystemFunctions.Trim(responsible_code) == new PBString("")))
                            {
                                // For C, when the request has an area, the area's action_officer
                                // (keyed by area_function_code) replaces responsible_code if one
                                // is stored. The name built below is then the area officer's.
                                if (weekend_ind == new PBString("C"))
                                {
                                    if (!(PBSystemFunctions.IsNull((PBAny) area_code) | area_code == new PBString("")))
                                    {
                                        into = new IPBValue[] {area_officer};
                                        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select action_officer     from sr_service_area    where service_code = ", "    and request_code = ", "    and function_code = ", "    and area_code = ", " "}, new IPBValue[] {service_code, request_code, area_function_code, area_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, area_function_code, area_code}, into, new PBDataType[] {PBDataType.String}, tx);
                                        area_officer = (PBString) into[0];
                                        if (!(PBSystemFunctions.IsNull((PBAny) area_officer) | area_officer == new PBString("")))
                                        {
                                            responsible_code = area_officer;
                                        }
                                    }
                                }
                                // The name is built as given_names, a space and surname, with
                                // nulls read as empty. Given names G and surname S give the text G
                                // S.
                                into = new IPBValue[] {surname, given_names};
                                Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {responsible_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {responsible_code}, into, new PBDataType[] {PBDataType.String, PBDataType.String}, tx);
                                surname = (PBString) into[0];
                                given_names = (PBString) into[1];
                                if (PBSystemFunctions.IsNull((PBAny) surname))
                                {
                                    surname = new PBString("");
                                }
                                if (PBSystemFunctions.IsNull((PBAny) given_names))
                                {
                                    given_names = new PBString("");
                                }
                                action_officer = given_names + new PBString(" ") + surname;
                                // C rows are wrapped as Area Officer (G S) when an area officer
                                // was found. They become Area Officer (Default: G S) when the
                                // profile's own responsible_code was kept.
                                if (weekend_ind == new PBString("C"))
                                {
                                    if (PBSystemFunctions.IsNull((PBAny) area_officer) | area_officer == new PBString(""))
                                    {
                                        action_officer = new PBString("Area Officer (Default: ") + action_officer + new PBString(")");
                                    }
                                    else
                                    {
                                        action_officer = new PBString("Area Officer (") + action_officer + new PBString(")");
                                    }
                                }
                            }
                            else
                            {
                                // Without a responsible_code, A, I, R, C, F and K give fixed
                                // labels. K also records the assign_code in adhoc_next_actn at the
                                // next adhoc_count slot, and any other weekend_ind leaves the text
                                // empty.
                                if (weekend_ind == new PBString("A"))
                                {
                                    action_officer = new PBString("Previous Action Officer");
                                }
                                else if (weekend_ind == new PBString("I"))
                                {
                                    action_officer = new PBString("Input Officer");
                                }
                                else if (weekend_ind == new PBString("R"))
                                {
                                    action_officer = new PBString("Request Officer");
                                }
                                else if (weekend_ind == new PBString("C"))
                                {
                                    action_officer = new PBString("Area Officer");
                                }
                                else if (weekend_ind == new PBString("F"))
                                {
                                    action_officer = new PBString("Facility Officer");
                                }
                                else if (weekend_ind == new PBString("K"))
                                {
                                    action_officer = new PBString("Adhoc Officer");
                                    adhoc_count++;
                                    adhoc_next_actn[adhoc_next_actn.Extend((int) adhoc_count)] = assign_code;
                                }
                                else if (weekend_ind == new PBString("N"))
                                {
                                    // N with a positive in_id_no describes the profile row at
                                    // position id_no, looked up with function_code, which is empty
                                    // when overrides are off. The text is that row's assign name
                                    // followed by its named officer, if one is set. Example with
                                    // id_no 5: Review (G S, ID No:5), or Review (Officer, ID No:5)
                                    // when that row has no responsible_code.
                                    if (id_no > (PBLong) new PBInt(0))
                                    {
                                        action_officer = new PBString("");
                                        into = new IPBValue[] {id_assign_code, id_resp_code};
                                        Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select assign_code,responsible_code     from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    and position_no = ", " "}, new IPBValue[] {service_code, request_code, function_code, id_no}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code, id_no}, into, new PBDataType[] {PBDataType.String, PBDataType.String}, tx);
                                        id_assign_code = (PBString) into[0];
                                        id_resp_code = (PBString) into[1];
                                        if (!(PBSystemFunctions.IsNull((PBAny) id_assign_code) | id_assign_code == new PBString("")))
                                        {
                                            into = new IPBValue[] {resp_text};
                                            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select assign_name     from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and function_code = ", "    and assign_code = ", " "}, new IPBValue[] {service_code, request_code, function_code, id_assign_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {service_code, request_code, function_code, id_assign_code}, into, new PBDataType[] {PBDataType.String}, tx);
                                            resp_text = (PBString) into[0];
                                            if (PBSystemFunctions.IsNull((PBAny) resp_text))
                                            {
                                                resp_text = new PBString("");
                                            }
                                        }
                                        // resp_text holds the assign name at this point and is
                                        // then cleared so it can be reused for the officer's name.
                                        action_officer = resp_text;
                                        resp_text = new PBString("");
                                        if (!(PBSystemFunctions.IsNull((PBAny) id_resp_code) | id_resp_code == new PBString("")))
                                        {
                                            into = new IPBValue[] {surname, given_names};
                                            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select surname,given_names     from sr_responsible    where responsible_code = ", " "}, new IPBValue[] {id_resp_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {id_resp_code}, into, new PBDataType[] {PBDataType.String, PBDataType.String}, tx);
                                            surname = (PBString) into[0];
                                            given_names = (PBString) into[1];
                                            if (PBSystemFunctions.IsNull((PBAny) surname))
                                            {
                                                surname = new PBString("");
                                            }
                                            if (PBSystemFunctions.IsNull((PBAny) given_names))
                                            {
                                                given_names = new PBString("");
                                            }
                                            resp_text = given_names + new PBString(" ") + surname;
                                            action_officer += new PBString(" (") + resp_text + new PBString(", ID No:") + PBSystemFunctions.String((PBAny) id_no) + new PBString(")");
                                        }
                                        else
                                        {
                                            // resp_text is empty here, so only the Officer
                                            // placeholder and the id number are appended.
                                            action_officer += resp_text + new PBString(" (Officer, ID No:") + PBSystemFunctions.String((PBAny) id_no) + new PBString(")");
                                        }
                                    }
                                }
                            }
                            // The officer text lands at the same index as the row's code, name,
                            // prompt and bypass entries.
                            next_resp_name[next_resp_name.Extend((int) last_position_no)] = action_officer;
                        }
                    }
                }
            }
            while (c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong) new PBInt(0));
            // The cursor is closed and tx is disconnected before any result is returned.
            Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cur);
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tx);
            // The parallel arrays are copied into the result. adhoc_position_no receives the
            // position of every accepted row, while adhoc_next_action holds only the codes of the
            // K rows.
            outputs.next_action_code.AssignFrom(next_code_array);
            outputs.next_action_name.AssignFrom(next_name_array);
            outputs.next_action_officer.AssignFrom(next_resp_name);
            outputs.adhoc_position_no.AssignFrom(adh_position_no);
            outputs.adhoc_next_action.AssignFrom(adhoc_next_actn);
            outputs.prompt_for_time.AssignFrom(prompt_array);
            outputs.bypass.AssignFrom(bypass);
            if (resubmit_ind == new PBString("Y"))
            {
                resubmit_flag = new PBString("Y");
            }
            // A status that does not finalise means the request stays open, so the result returns
            // here without checking other tasks; bypass_message and last_action are not set on
            // this path. Pos gives 0 when the login message lacks the word database, and only then
            // is sqlca disconnected.
            if (finalised_ind != new PBString("Y"))
            {
                outputs.request_status = new PBString("Request will remain open as further Task(s) will be created if this Outcome is selected.");
                subpos = PBSystemFunctions.Pos(message, new PBString("database"));
                if (subpos == (PBLong) new PBInt(0))
                {
                    Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                return outputs;
            }
            // Counts the other assignments on this request that are not finalised. Any such task
            // keeps the request open, and last_action is then N whichever outcome is chosen.
            open_tasks = (PBLong) new PBInt(0);
            into = new IPBValue[] {open_tasks};
            Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select Count (*)    from sr_assigned_to    where request_id = ", " and    action_id <> ", " and    finalised_ind = 'N' "}, new IPBValue[] {request_id, action_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new IPBValue[] {request_id, action_id}, into, new PBDataType[] {PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            open_tasks = (PBLong) into[0];
            if (open_tasks > (PBLong) new PBInt(0))
            {
                if (resubmit_flag == new PBString("Y"))
                {
                    outputs.request_status = new PBString("Request will remain open (due to other open Task(s)) and Task is to resubmitted.");
                }
                else
                {
                    outputs.request_status = new PBString("Request will remain open (due to other open Task(s)) if this Outcome is chosen.");
                }
                outputs.bypass_message = new PBString("Request will remain open (due to other open Task(s)) if bypass is selected).");
                outputs.last_action = new PBString("N");
                subpos = PBSystemFunctions.Pos(message, new PBString("database"));
                if (subpos == (PBLong) new PBInt(0))
                {
                    Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                }
                return outputs;
            }
            // With no other open tasks, a bypass would finalise the request. The request still
            // stays open if this outcome creates follow-on tasks, that is, if next_code_array has
            // at least one entry. Only with no entries is last_action Y and the request reported
            // as finalised.
            outputs.bypass_message = new PBString("Request will finalised if bypass is selected");
            outputs.last_action = new PBString("Y");
            if (PBSystemFunctions.UpperBound((PBAny) next_code_array) > (PBLong) new PBInt(0))
            {
                if (resubmit_flag == new PBString("Y"))
                {
                    outputs.request_status = new PBString("Request will remain open as further Task(s) will be created. Task is to be resubmitted");
                }
                else
                {
                    outputs.request_status = new PBString("Request will remain open as further Task(s) will be created if this Outcome is chosen.");
                }
                outputs.last_action = new PBString("N");
            }
            else
            {
                if (resubmit_flag == new PBString("Y"))
                {
                    outputs.request_status = new PBString("Request will be finalised and Task to be resubmitted.");
                }
                else
                {
                    outputs.request_status = new PBString("Request will be finalised if this Outcome is chosen.");
                }
                outputs.last_action = new PBString("Y");
            }
        }
        else
        {
            // On the NORESPONSE path no lookups run, and request_status is the only field set, to
            // empty.
            outputs.request_status = new PBString("");
        }
        // This is the shared exit for the finalising and NORESPONSE paths, and it uses the same
        // database test on the login message as the early returns.
        subpos = PBSystemFunctions.Pos(message, new PBString("database"));
        if (subpos == (PBLong) new PBInt(0))
        {
            Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return outputs;
    }
}
