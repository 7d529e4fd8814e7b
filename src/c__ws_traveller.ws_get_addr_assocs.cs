/*
 * Builds a summary of the associations linked to one address for a web-service caller. The
 * caller's login is checked first, then their security group is read and a permission check gates
 * the rest. The address's property number and address counter are looked up, and a property-system
 * connection is made. Four grouped cursors then count association types: current and future, with
 * the address on either side of the association. Each cursor row becomes one appended detail
 * entry. Failures at the login or connection step come back as the list's ws_status and ws_message
 * instead of detail rows.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject {
    /// <summary>
    /// Every path returns the same assoc_sum_list instance, with address_id always set. It holds
    /// either the login or connection error status, or zero or more detail entries. Entries are
    /// numbered consecutively across the four cursors. No detail rows are added when the permission
    /// check fails or when istr_property_sys is not "P".
    /// </summary>
    [PBFunction("ws_get_addr_assocs", PBModifier.None, PBFunctionType.Function)]
    virtual public c__assoc_sum_list ws_get_addr_assocs(PBString user_id, PBString password, PBLong address_id, PBString history_ind) {
        PBLong loop_cnt = PBLong.DefaultValue;
        PBLong assoc_cnt = PBLong.DefaultValue;
        PBLong ws_status = PBLong.DefaultValue;
        PBLong address_ctr = PBLong.DefaultValue;
        PBLong type_cnt = PBLong.DefaultValue;
        PBLong rowcount = PBLong.DefaultValue;
        PBLong ll_pos = PBLong.DefaultValue;
        PBString ws_message = PBString.DefaultValue;
        PBString type_txt = PBString.DefaultValue;
        PBString type_desc = PBString.DefaultValue;
        PBString type_key = PBString.DefaultValue;
        PBString form_name = PBString.DefaultValue;
        PBString key_name = PBString.DefaultValue;
        PBString acode = PBString.DefaultValue;
        PBString responsible_code = PBString.DefaultValue;
        PBString property_no = PBString.DefaultValue;
        PBString address_id_str = PBString.DefaultValue;
        PBDate as_at_date = PBDate.DefaultValue;
        PBBoolean validated = PBBoolean.DefaultValue;
        PBBoolean lb_allowed = PBBoolean.DefaultValue;
        PBTransaction l_addr_transobj = null;
        // The list and the detail object are created through the current PowerBuilder session
        // rather than with new. The list is the method's single return value.
        c__assoc_sum_list assoc_sum_list = (c__assoc_sum_list)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_sum_list)));
        // This one detail instance is reused for every fetched row. Each row overwrites its
        // fields, and a PBClone of it is what gets stored in the array.
        c__assoc_sum_details assoc_sum_details = (c__assoc_sum_details)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__assoc_sum_details)));
        // This initial instance is replaced by the PBClone of the f_check_login result in the
        // first statement below.
        c__login_result login_result = (c__login_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));
        c__db_connection_result db_connection_result = (c__db_connection_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result)));
        DBCursor dbc_addr_sum4_cnt = null;
        DBCursor dbc_addr_sum4_cnt_history = null;
        DBCursor dbc_addr_sum4_cnt_history2 = null;
        DBCursor dbc_addr_sum4_cnt_history3 = null;

        // !==================================================================!
        // | METHOD    : ws_get_addr_assocs  (public)                         |
        // |                                                                  |
        // | ARGUMENTS : value     string user_id                               |
        // |           : value     string password                              |
        // |           : value     long address_id                              |
        // |           : value     string history_ind                           |
        // |                                                                  |
        // | RETURNS   : c__assoc_sum_list                                      |
        // |                                                                  |
        // | DESC      : Retrieve a list of all owners (associations) of a    |
        // |             particular property.                                 |
        // |             history_ind: Y ='All Associations',                  |
        // |                          N ='Current Associations'               |
        // |                                                                  |
        // +==================================================================+

        // Variable          | Datatype | Description
        // ------------------+----------+-----------------------------------------
        // loop_cnt            long       General counter
        // assoc_cnt           long       Counter for associations.
        // ws_status           long       As returned by function.
        // address_ctr         long       address_ctr from sr_new_address.
        // type_cnt            long       no of associations of each type.
        // rowcount            long       SQLCode of the last fetch.
        // ll_pos              long       Returned from function call.
        // ws_message          string     error msg from function call.
        // type_txt            string       "
        // type_desc           string       "
        // type_key            string       "
        // form_name           string       "
        // key_name            string       "
        // acode               string     security group of the user.
        // responsible_code    string     responsible code.
        // property_no         string     property no from sr_new_address
        // address_id_str      string     converted version of address_id
        // as_at_date          date       As at date (NULL or today()).
        // validated           boolean    As returned by function.
        // lb_allowed          boolean    As returned by function.
        // l_addr_transobj     transaction local trans object.
        //
        // assoc_sum_list      c__assoc_sum_list object.
        // assoc_sum_details   c__assoc_sum_details object.
        // login_result        c__login_result object.
        // db_connection_result c__db_connection_result object.
        //
        // dbc_addr_sum4_cnt   dbcursor    count of each association type
        //                                 current associations only
        // dbc_addr_sum4_cnt_history dbcursor count of each association type
        //                                 future associations only
        // dbc_addr_sum4_cnt_history2 dbcursor count of each association type
        // dbc_addr_sum4_cnt_history3 dbcursor count of each association type

         login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));

        // Set values returned from function call.
        validated = login_result.validated;
        ws_status = login_result.ws_status;
        // ws_message keeps the login message for the rest of the method. The disconnect step at
        // the end searches it for the word "database" to decide whether to stop sqlca.
        ws_message = login_result.ws_message;
        // Set value(s) in c__assoc_sum_list
        assoc_sum_list.address_id = address_id;

        // A failed login skips all database work, including both disconnect calls. Those calls sit
        // inside the else block, which closes just before the return.
        if ((bool)(validated == new PBBoolean(false))) {
            // Login not validated, so return it.
            assoc_sum_list.ws_status = ws_status;
            // Only status and message are set here, so the caller gets an empty detail array
            // alongside the login error.
            assoc_sum_list.ws_message = ws_message;
        } else {
            // Build connection string for (potentially) another database.
            l_addr_transobj = (PBTransaction)(base.CreateInstance(typeof(PBTransaction)));
            // Only DBMS, Database, ServerName and DBParm are copied from the application's sqlca.
            // The local transaction therefore targets the same server and parameters; any other
            // sqlca properties are not copied here.
            l_addr_transobj.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            l_addr_transobj.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            l_addr_transobj.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            l_addr_transobj.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;

            // Connects the local transaction object before any queries run. The matching Stop for
            // it comes just before the return.
            PBSQL.Start(PBSession.CurrentSession.rtthis, l_addr_transobj, c__traveller.GetCurrentApplication().FreeDBLibraries);
            IPBValue[] select_values = new IPBValue[] {
        acode, 
        responsible_code};
            // Reads the caller's security group and responsible code through the application
            // sqlca, not the local transaction. The user_id comparison is case-insensitive because
            // both sides pass through upper.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
        @"select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (", 
        @")"}, 
        new IPBValue[] {
        user_id}), 
        new DBOutputVarInfo[] {
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false)}), new IPBValue[] {
        user_id}, select_values, new PBDataType[] {
        PBDataType.String, 
        PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
        // The select fills select_values in place, so the results are copied back out by position:
        // index 0 is security_group, index 1 is responsible_code.
        acode = (PBString)select_values[0];
        responsible_code = (PBString)select_values[1];
        address_id_str = PBSystemFunctions.String((PBAny)(address_id));

        // acode, the security group just read, is passed along with the fixed
        // ADDRESS/ADDRSUM4/ASSOC arguments. The boolean that comes back decides whether any
        // association data is fetched.
        lb_allowed = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("ADDRESS"), new PBString("ADDRSUM4"), new PBString("ASSOC"), acode);

        // Only a result equal to true continues. Otherwise the list keeps just its address_id and
        // an empty detail array, and neither status nor message is set on it.
        if ((bool)(lb_allowed == new PBBoolean(true))) {
            IPBValue[] address_values = new IPBValue[] {
        property_no, 
        address_ctr};
            // Fetches the two keys the association cursors match on: property_no (string) and
            // address_ctr (long). Both come from the sr_new_address row for the requested
            // address_id.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] {
        @"select property_no,address_ctr     from sr_new_address    where address_id = ", 
        @" "}, 
        new IPBValue[] {
        address_id}), 
        new DBOutputVarInfo[] {
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false)}), new IPBValue[] {
        address_id}, address_values, new PBDataType[] {
        PBDataType.String, 
        PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
            // Output order matches the select list: index 0 is property_no, index 1 is
            // address_ctr.
            property_no = (PBString)address_values[0];
            address_ctr = (PBLong)address_values[1];
            // The returned result is cloned. Its ws_status then decides between running the
            // cursors and returning a connection error. The cursors below execute on proptransobj
            // rather than sqlca.
            db_connection_result = PBSystemFunctions.PBClone(ws_connect_prop_sys());

            // Set values returned from function call.
            ws_status = db_connection_result.ws_status;
            // Zero means the connection call succeeded. Any other value sends the status and
            // message from the connection result into the list.
            if ((bool)(ws_status == (PBLong)(new PBInt(0)))) {
                // The cursor block runs only when the instance field istr_property_sys is "P". For
                // any other value the list comes back with no detail rows and no status set by
                // this method.
                if ((bool)(istr_property_sys == new PBString("P"))) {
                    // history_ind decides which ended associations count. Only the exact string
                    // "Y" selects the all-history mode; any other value, including null, falls to
                    // the current-only branch.
                    if ((bool)(history_ind == new PBString("Y"))) {
                        // A null as_at_date makes the "? is null" term in cursors 1 and 3 true for
                        // every row, so ended associations are counted too.
                        as_at_date.SetNull();
                    } else {
                        // With today's date, an association is counted only if date_ended is null
                        // or after today. Example: one that ended yesterday is excluded here but
                        // included when history_ind is "Y".
                        as_at_date = PBSystemFunctions.Today();
                    }
                    // assoc_cnt is shared by all four cursors, so entries keep growing across
                    // them. Example: 3 rows from the first cursor and 2 from the second fill
                    // positions 1–3 and 4–5.
                    assoc_cnt = (PBLong)(new PBInt(0));
                    loop_cnt = (PBLong)(new PBInt(0));
                    // Cursor 1 covers associations where this address is the first party. Control
                    // rows of type 'Pr' match key1 to property_no, and 'Addr' matches key1 to
                    // address_ctr. Rows are grouped by type, description, related table, form and
                    // key name, so each row carries a Count(*) for that group. Results are ordered
                    // by identity1_description.
                    dbc_addr_sum4_cnt = new DBCursor("__DBVARPrefix_c1", new string[] {
        @"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = " ,     @")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = " ,     @"))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > " ,     @" or " ,     @" is null)   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}        , 
        new IPBValue[] {
        property_no, 
        address_ctr, 
        as_at_date, 
        as_at_date}, proptransobj);

                    if (!(dbc_addr_sum4_cnt != null)) {
                        dbc_addr_sum4_cnt = new DBCursor("__DBVARPrefix_c1", new string[] {
        @"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = " ,     @")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = " ,     @"))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > " ,     @" or " ,     @" is null)   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}        , 
        new IPBValue[] {
        property_no, 
        address_ctr, 
        as_at_date, 
        as_at_date}, proptransobj);
                    }

                    // The bound values (property_no, address_ctr, as_at_date twice) are taken from
                    // the variables as they stand when the cursor is built. They must therefore be
                    // set before this point.
                    PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt);
                    rowcount = (PBLong)(new PBInt(0));
                    // rowcount starts at 0 so the loop body runs at least once. After each fetch
                    // it holds proptransobj.SQLCode, and any nonzero code ends the loop: 100 for
                    // no more rows, or a negative value for an error.
                    while ((bool)(rowcount == (PBLong)(new PBInt(0)))) {
                        // The array is rebuilt each pass from the current variables, because the
                        // fetch writes its results into it. The variables are then reloaded from
                        // it by position.
                        IPBValue[] fetch_values = new IPBValue[] {
        type_txt, 
        type_desc, 
        type_cnt, 
        type_key, 
        form_name, 
        key_name};
                        // The six column types must line up with the cursor's select list: type,
                        // description, Count(*) as Long, related table, form and key name.
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt, new DBStatement(new DBOutputVarInfo[] {
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
        PBDataType.String, 
        PBDataType.String, 
        PBDataType.Long, 
        PBDataType.String, 
        PBDataType.String, 
        PBDataType.String}, fetch_values);
                        type_txt = (PBString)fetch_values[0];
                        type_desc = (PBString)fetch_values[1];
                        type_cnt = (PBLong)fetch_values[2];
                        type_key = (PBString)fetch_values[3];
                        form_name = (PBString)fetch_values[4];
                        key_name = (PBString)fetch_values[5];
                        // SQLCode is read from proptransobj, the transaction the cursor runs on,
                        // not from sqlca.
                        rowcount = proptransobj.SQLCode;
                        // Values from a failed or exhausted fetch are copied into the variables
                        // but never stored. Only a SQLCode of 0 appends an entry.
                        if ((bool)(rowcount == (PBLong)(new PBInt(0)))) {
                            assoc_sum_details.type_txt = type_txt;
                            assoc_sum_details.type_desc = type_desc;
                            assoc_sum_details.type_cnt = type_cnt;
                            assoc_sum_details.type_key = type_key;
                            // Current associations get an empty status_ind. The two future cursors
                            // set "Future".
                            assoc_sum_details.status_ind = new PBString("");
                            // type_code records which cursor produced the entry. 1 means current
                            // associations with this address as the first party.
                            assoc_sum_details.type_code = (PBLong)(new PBInt(1));
                            assoc_sum_details.form_name = form_name;
                            assoc_sum_details.key_name = key_name;
                            // Incremented before the store, so entries are numbered from 1,
                            // matching PowerBuilder's 1-based arrays.
                            assoc_cnt = assoc_cnt + (PBLong)(new PBInt(1));
                            ((PBArray)assoc_sum_list.assoc_sum_det)[assoc_sum_list.assoc_sum_det.Extend((int)assoc_cnt)] = PBSystemFunctions.PBClone(assoc_sum_details);
                        }
                    }
                    // Each cursor is closed before the next one is built, so only one cursor is
                    // open on proptransobj at a time.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt);
                    // Get the counts for each association type - future
                    dbc_addr_sum4_cnt_history = new DBCursor("__DBVARPrefix_c2", new string[] {
        @"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = " ,     @")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = " ,     @"))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}        , 
        new IPBValue[] {
        property_no, 
        address_ctr}, proptransobj);

                    if (!(dbc_addr_sum4_cnt_history != null)) {
                        dbc_addr_sum4_cnt_history = new DBCursor("__DBVARPrefix_c2", new string[] {
        @"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = " ,     @")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = " ,     @"))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "}        , 
        new IPBValue[] {
        property_no, 
        address_ctr}, proptransobj);
                    }

                    // Cursor 2 takes only property_no and address_ctr. It ignores as_at_date and
                    // selects associations whose date_effective is after the database server's
                    // getdate(), whatever history_ind is.
                    PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history);
                    // rowcount must be reset to 0 here. The previous loop left it nonzero, and
                    // without the reset this loop would never run.
                    rowcount = (PBLong)(new PBInt(0));
                    while ((bool)(rowcount == (PBLong)(new PBInt(0)))) {
                        IPBValue[] fetch_values = new IPBValue[] {
        type_txt, 
        type_desc, 
        type_cnt, 
        type_key, 
        form_name, 
        key_name};
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history, new DBStatement(new DBOutputVarInfo[] {
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
        PBDataType.String, 
        PBDataType.String, 
        PBDataType.Long, 
        PBDataType.String, 
        PBDataType.String, 
        PBDataType.String}, fetch_values);
                        type_txt = (PBString)fetch_values[0];
                        type_desc = (PBString)fetch_values[1];
                        type_cnt = (PBLong)fetch_values[2];
                        type_key = (PBString)fetch_values[3];
                        form_name = (PBString)fetch_values[4];
                        key_name = (PBString)fetch_values[5];
                        // As before, any nonzero SQLCode from proptransobj ends the loop, whether
                        // it is end-of-rows or an error.
                        rowcount = proptransobj.SQLCode;
                        if ((bool)(rowcount == (PBLong)(new PBInt(0)))) {
                            assoc_sum_details.type_txt = type_txt;
                            assoc_sum_details.type_desc = type_desc;
                            assoc_sum_details.type_cnt = type_cnt;
                            assoc_sum_details.type_key = type_key;
                            // Marks these counts as future associations, where the first-cursor
                            // entries carry an empty status.
                            assoc_sum_details.status_ind = new PBString("Future");
                            // type_code 2 identifies future associations with this address as the
                            // first party.
                            assoc_sum_details.type_code = (PBLong)(new PBInt(2));
                            assoc_sum_details.form_name = form_name;
                            assoc_sum_details.key_name = key_name;
                            // Continues numbering from where cursor 1 stopped, so these entries
                            // follow the current ones in the array.
                            assoc_cnt = assoc_cnt + (PBLong)(new PBInt(1));
                            ((PBArray)assoc_sum_list.assoc_sum_det)[assoc_sum_list.assoc_sum_det.Extend((int)assoc_cnt)] = PBSystemFunctions.PBClone(assoc_sum_details);
                        }
                    }
                    // After this close, cursor 3 switches sides: the address is matched as the
                    // second party.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history);
                    // Get the counts for each association type i.e. CONTRA,INCOMP etc. where
                    // the address is the related entity
                    dbc_addr_sum4_cnt_history2 = new DBCursor("__DBVARPrefix_c3", new string[] {
        @"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = " ,     @")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = " ,     @"))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > " ,     @" or " ,     @" is null)   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}        , 
        new IPBValue[] {
        property_no, 
        address_ctr, 
        as_at_date, 
        as_at_date}, proptransobj);

                    if (!(dbc_addr_sum4_cnt_history2 != null)) {
                        dbc_addr_sum4_cnt_history2 = new DBCursor("__DBVARPrefix_c3", new string[] {
        @"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = " ,     @")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = " ,     @"))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > " ,     @" or " ,     @" is null)   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}        , 
        new IPBValue[] {
        property_no, 
        address_ctr, 
        as_at_date, 
        as_at_date}, proptransobj);
                    }

                    // Cursor 3 matches key2 instead of key1, via related_table2 'Pr' or 'Addr'.
                    // Description, form and key name come from the identity1/identity2 columns
                    // opposite to cursor 1, and the as_at_date filter works the same way as in
                    // cursor 1.
                    PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history2);
                    // Reset is required again because the previous loop ended on a nonzero code.
                    rowcount = (PBLong)(new PBInt(0));
                    while ((bool)(rowcount == (PBLong)(new PBInt(0)))) {
                        IPBValue[] fetch_values = new IPBValue[] {
        type_txt, 
        type_desc, 
        type_cnt, 
        type_key, 
        form_name, 
        key_name};
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history2, new DBStatement(new DBOutputVarInfo[] {
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
        PBDataType.String, 
        PBDataType.String, 
        PBDataType.Long, 
        PBDataType.String, 
        PBDataType.String, 
        PBDataType.String}, fetch_values);
                        type_txt = (PBString)fetch_values[0];
                        type_desc = (PBString)fetch_values[1];
                        type_cnt = (PBLong)fetch_values[2];
                        type_key = (PBString)fetch_values[3];
                        form_name = (PBString)fetch_values[4];
                        key_name = (PBString)fetch_values[5];
                        // The status comes from proptransobj, the transaction this cursor runs on.
                        rowcount = proptransobj.SQLCode;
                        if ((bool)(rowcount == (PBLong)(new PBInt(0)))) {
                            assoc_sum_details.type_txt = type_txt;
                            assoc_sum_details.type_desc = type_desc;
                            assoc_sum_details.type_cnt = type_cnt;
                            assoc_sum_details.type_key = type_key;
                            // Current entries where the address is the second party also get an
                            // empty status_ind.
                            assoc_sum_details.status_ind = new PBString("");
                            // type_code 3 identifies current associations with this address as the
                            // second party.
                            assoc_sum_details.type_code = (PBLong)(new PBInt(3));
                            assoc_sum_details.form_name = form_name;
                            assoc_sum_details.key_name = key_name;
                            // Shared counter keeps appending after the entries from cursors 1 and
                            // 2.
                            assoc_cnt = assoc_cnt + (PBLong)(new PBInt(1));
                            ((PBArray)assoc_sum_list.assoc_sum_det)[assoc_sum_list.assoc_sum_det.Extend((int)assoc_cnt)] = PBSystemFunctions.PBClone(assoc_sum_details);
                        }
                    }
                    // The last cursor repeats the second-party match for future-dated
                    // associations.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history2);
                    // Get the counts for each association type i.e. CONTRA,INCOMP etc. where
                    // the address is the related entity - future
                    dbc_addr_sum4_cnt_history3 = new DBCursor("__DBVARPrefix_c4", new string[] {
        @"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = " ,     @")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = " ,     @"))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}        , 
        new IPBValue[] {
        property_no, 
        address_ctr}, proptransobj);

                    if (!(dbc_addr_sum4_cnt_history3 != null)) {
                        dbc_addr_sum4_cnt_history3 = new DBCursor("__DBVARPrefix_c4", new string[] {
        @"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = " ,     @")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = " ,     @"))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "}        , 
        new IPBValue[] {
        property_no, 
        address_ctr}, proptransobj);
                    }

                    // Cursor 4 binds only property_no and address_ctr and filters on
                    // date_effective after getdate(), so history_ind does not affect it.
                    PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history3);
                    // Reset so the fetch loop runs after the previous cursor's nonzero exit.
                    rowcount = (PBLong)(new PBInt(0));
                    while ((bool)(rowcount == (PBLong)(new PBInt(0)))) {
                        IPBValue[] fetch_values = new IPBValue[] {
        type_txt, 
        type_desc, 
        type_cnt, 
        type_key, 
        form_name, 
        key_name};
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history3, new DBStatement(new DBOutputVarInfo[] {
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false), 
        new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
        PBDataType.String, 
        PBDataType.String, 
        PBDataType.Long, 
        PBDataType.String, 
        PBDataType.String, 
        PBDataType.String}, fetch_values);
                        type_txt = (PBString)fetch_values[0];
                        type_desc = (PBString)fetch_values[1];
                        type_cnt = (PBLong)fetch_values[2];
                        type_key = (PBString)fetch_values[3];
                        form_name = (PBString)fetch_values[4];
                        key_name = (PBString)fetch_values[5];
                        // A nonzero code here ends the last fetch loop.
                        rowcount = proptransobj.SQLCode;
                        if ((bool)(rowcount == (PBLong)(new PBInt(0)))) {
                            assoc_sum_details.type_txt = type_txt;
                            assoc_sum_details.type_desc = type_desc;
                            assoc_sum_details.type_cnt = type_cnt;
                            assoc_sum_details.type_key = type_key;
                            // Future second-party entries carry "Future", matching cursor 2.
                            assoc_sum_details.status_ind = new PBString("Future");
                            // type_code 4 identifies future associations with this address as the
                            // second party.
                            assoc_sum_details.type_code = (PBLong)(new PBInt(4));
                            assoc_sum_details.form_name = form_name;
                            assoc_sum_details.key_name = key_name;
                            // After this cursor, assoc_cnt equals the total number of entries
                            // stored across all four cursors.
                            assoc_cnt = assoc_cnt + (PBLong)(new PBInt(1));
                            ((PBArray)assoc_sum_list.assoc_sum_det)[assoc_sum_list.assoc_sum_det.Extend((int)assoc_cnt)] = PBSystemFunctions.PBClone(assoc_sum_details);
                        }
                    }
                    // This is the last cursor closed. No cursor remains open when the method
                    // reaches the disconnect step.
                    PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_addr_sum4_cnt_history3);
                }
            } else {
                // A failed property-system connection puts that call's status and message in the
                // list. No detail rows are fetched in this case.
                assoc_sum_list.ws_status = db_connection_result.ws_status;
                assoc_sum_list.ws_message = db_connection_result.ws_message;
            }
        }
        // Disconnect from database
        ll_pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
        // Pos returns 0 when "database" does not occur in the login message. Only then is sqlca
        // stopped, so a login message mentioning "database" leaves sqlca connected.
        if ((bool)(ll_pos == (PBLong)(new PBInt(0)))) {
            // Runs only for a validated login, since this block sits inside the else branch of the
            // login check.
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
        // Stops the local transaction started earlier. It runs whenever the login was validated,
        // regardless of the permission, connection or property-system outcome.
        PBSQL.Stop(PBSession.CurrentSession.rtthis, l_addr_transobj);
        }
        // The same list object is returned on every path, carrying either error details or the
        // accumulated association counts.
        return assoc_sum_list;
    }
}
