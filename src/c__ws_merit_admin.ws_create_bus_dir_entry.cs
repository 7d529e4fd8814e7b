/*
 * Creates a business directory row for a given name_id and returns the outcome as a status and
 * message in c__ws_result. Credentials are checked first with f_check_login, and a failed check
 * passes that function's status and message straight back. After that, name_id must be present and
 * at least 1, and no sr_bus_dir_dets row may already hold it. The insert is committed on success
 * (status 0, empty message) or rolled back with the SQL error text (status -1). Early error
 * returns always call Stop on the shared sqlca, while the normal exit calls it only when the login
 * message lacks the word "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_merit_admin : PBNonVisualObject {
    [PBFunction("ws_create_bus_dir_entry", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_create_bus_dir_entry(PBString user_id, PBString password, PBLong name_id, PBString bus_user_id, PBString bus_password, PBString bus_heard, PBString bus_addr_1, PBString bus_addr_2, PBString bus_suburb, PBString bus_postcode) {
        PBLong ali_status = PBLong.DefaultValue;
        PBLong pos_position = PBLong.DefaultValue;
        PBLong bus_name_id = PBLong.DefaultValue;
        PBString msg = PBString.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__ws_result l_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        validated = l_login_result.validated;
        ali_status = l_login_result.ws_status;
        msg = l_login_result.ws_message;
        // A failed login skips all database work but still reaches the final Stop check at the
        // end.
        bool condition = (bool)(validated == new PBBoolean(false));
        if (condition) {
            l_ws_result.ws_status = ali_status;
            l_ws_result.ws_message = msg;
        } else {
            // Null or non-positive ids, such as 0 or -5, are rejected before any query runs.
            condition = (bool)(PBSystemFunctions.IsNull(name_id) == new PBBoolean(true) | name_id < new PBInt(1));
            if (condition) {
                l_ws_result.ws_status = new PBInt(-1);
                l_ws_result.ws_message = new PBString("Invalid name_id, unable to create business directory info!");
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                return l_ws_result;
            }
            IPBValue[] select_outputs = new IPBValue[] { bus_name_id };
            // Looks for an existing row using name_id as a bound parameter, and the single Long
            // output lands in select_outputs[0].
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select name_id " + "    from sr_bus_dir_dets" + "    where name_id = ", " " }, new IPBValue[] { name_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { name_id }, select_outputs, new PBDataType[] { PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca);

            bus_name_id = (PBLong)select_outputs[0];
            condition = (bool)PBSystemFunctions.IsNull(bus_name_id);
            if (condition) {
                bus_name_id = new PBInt(0);
            }
            // SQLCode 0 means the select found a row, so a duplicate is refused. Not-found (100)
            // and error codes both fall through to the insert.
            condition = (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
            if (condition) {
                l_ws_result.ws_status = new PBInt(-1);
                l_ws_result.ws_message = new PBString("Business Directory entry already exists!, unable to create business directory info!");
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                return l_ws_result;
            }
            // New entries are written with status_ind fixed to 'D', and the eight bound values
            // fill the other columns in list order.
            PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert into sr_bus_dir_dets (name_id,user_id,password,status_ind,heard_about,po_addr_1,po_addr_2,po_suburb,po_pcode)" + "values    (", ",", ",", ",'D',", ",", ",", ",", ",", ")" }, new IPBValue[] { name_id, bus_user_id, bus_password, bus_heard, bus_addr_1, bus_addr_2, bus_suburb, bus_postcode }), new IPBValue[] { name_id, bus_user_id, bus_password, bus_heard, bus_addr_1, bus_addr_2, bus_suburb, bus_postcode }, c__traveller.GetCurrentApplication().sqlca);

            // Commit or Rollback ends the transaction here, but the connection is stopped only by
            // the check after this block.
            condition = (bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0));
            if (condition) {
                l_ws_result.ws_status = new PBInt(0);
                l_ws_result.ws_message = new PBString("");
                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            } else {
                l_ws_result.ws_status = new PBInt(-1);
                l_ws_result.ws_message = new PBString("Create failed, SQL Error: ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // msg still holds the login message, not the insert outcome. Pos returns 0 when "database"
        // is absent, and only then is sqlca stopped, so a login message containing that word
        // leaves the connection open.
        pos_position = PBSystemFunctions.Pos(msg, new PBString("database"));
        condition = (bool)(pos_position == new PBInt(0));
        if (condition) {
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        return l_ws_result;
    }
}
