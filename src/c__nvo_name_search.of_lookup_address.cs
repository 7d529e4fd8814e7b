/*
 * Builds the list of addresses for one name, drawn from the local address tables and, when
 * reachable, from the configured property system, and returns them sorted in an address lookup
 * result. The method first reads the property-system code and address type from sr_parameters,
 * checks the cloud and ini settings, and decides from the caller's origin code which name
 * identifiers to use. Local addresses are copied row by row into a fresh datastore held in
 * dw_addr_list. The property-system method chosen by istr_prop_type then runs against that same
 * datastore. Finally every row is sorted and copied into the result's address_list.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_name_search", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public partial class c__nvo_name_search : PBNonVisualObject {
    [PBFunction("of_lookup_address", PBModifier.None, PBFunctionType.Function)]
    public virtual c__address_lookup_result of_lookup_address(PBString name_origin, PBLong name_id, PBLong name_ctr) {
        // Declared variables
        PBLong count = PBLong.DefaultValue;
        PBLong order_no = PBLong.DefaultValue;
        PBLong row_ctr = PBLong.DefaultValue;
        PBLong name_addr_ctr = PBLong.DefaultValue;
        PBUnboundedLongArray l_name_addr_ctr = new PBUnboundedLongArray();
        PBLong l = PBLong.DefaultValue;
        PBUnboundedLongArray l_new_addr_id = new PBUnboundedLongArray();
        PBLong address_id = PBLong.DefaultValue;
        PBString house_number = PBString.DefaultValue;
        PBString house_no_suffix = PBString.DefaultValue;
        PBString street_name = PBString.DefaultValue;
        PBString type_name = PBString.DefaultValue;
        PBString locality_name = PBString.DefaultValue;
        PBString postcode = PBString.DefaultValue;
        PBString property_no = PBString.DefaultValue;
        PBString conf_ind = PBString.DefaultValue;
        PBString origin = PBString.DefaultValue;
        c__address_lookup_result result_struc;
        c__address_lookup_det det_struc;
        c__db_connection_result conn_struc;
        DBCursor Insert_TO_temp, sr_name_addrs_cur;
        conn_struc = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        Insert_TO_temp = default(DBCursor);
        sr_name_addrs_cur = default(DBCursor);
        result_struc = (c__address_lookup_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_result));
        det_struc = (c__address_lookup_det)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_lookup_det));
        // The status returned by of_connect_prop_sys is kept in il_prop_connect. Zero is treated
        // as connected by the property-system branch further down, and any other value produces
        // the warning message instead.
        conn_struc = Sybase.PowerBuilder.PBSystemFunctions.PBClone(this.of_connect_prop_sys());
        il_prop_connect = conn_struc.ws_status;

        // A new datastore is created on every call and replaces whatever dw_addr_list held before.
        // Both the local rows added here and any rows added by the property-system methods called
        // later end up in it, and it is what gets sorted.
        this.dw_addr_list = (c__nvo_datastore)this.CreateInstance(typeof(c__nvo_datastore));
        this.dw_addr_list.DataObject = "d_rs_name_naddr_list";
        this.dw_addr_list.SetTransObject(c__traveller.GetCurrentApplication().sqlca);

        #region SQL statement
        // The select has no where clause, so it relies on sr_parameters returning a single row.
        // Its two columns land in istr_addr_type and istr_prop_type through the pblVariable0
        // array.
        IPBValue[] pblVariable0 = new IPBValue[]{istr_addr_type, istr_prop_type};

        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select wb_atype,sys_property " + 
    "    from sr_parameters "}, null), new DBOutputVarInfo[]{new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false)}), null, pblVariable0, new PBDataType[]{PBDataType.String, 
    PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

        istr_addr_type = (PBString)pblVariable0[0];
        // The property code is trimmed because it is compared against single-letter codes such as
        // "P" or "X", and a padded value would match none of them.
        istr_prop_type = PBSystemFunctions.Trim((PBString)pblVariable0[1]);
        #endregion SQL statement


        // The istr_cloud_enabled tests that follow are made after this call, so it has to stay
        // ahead of them.
        of_check_cloud_settings();

        if (istr_cloud_enabled == "Y")
        {
            // The invo_zenlebex object is created only when none is valid yet, so one instance is
            // reused across calls.
            if (PBSystemFunctions.IsValid(invo_zenlebex) == false)
            {
                invo_zenlebex = (c__nvo_zenlebex)this.CreateInstance(typeof(c__nvo_zenlebex));
            }
        }

        // Each known property code sets a display name in istr_prop_sys_name. Code "P" also calls
        // of_stack_excludes, but only when cloud is off, and code "M" calls of_cm_setup. An
        // unrecognised code leaves istr_prop_sys_name unchanged.
        if (istr_prop_type == "P")
        {
            this.istr_prop_sys_name = "Proclaim";
            if (istr_cloud_enabled != "Y")
            {
                of_stack_excludes();
            }
        }
        else if (istr_prop_type == "M")
        {
            this.istr_prop_sys_name = "Council Manager";
            of_cm_setup();
        }
        else if (istr_prop_type == "L")
        {
            this.istr_prop_sys_name = "Lynx";
        }
        else if (istr_prop_type == "B" | istr_prop_type == "D")
        {
            this.istr_prop_sys_name = "GEAC Pathway";
        }
        else if (istr_prop_type == "G")
        {
            this.istr_prop_sys_name = "Prop.Gov";
        }
        else if (istr_prop_type == "V")
        {
            this.istr_prop_sys_name = "Authority(Parcel)";
        }
        else if (istr_prop_type == "W")
        {
            this.istr_prop_sys_name = "Authority(Assessment)";
        }
        else if (istr_prop_type == "X")
        {
            this.istr_prop_sys_name = "Magiq";
        }

        istr_site = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "Customer", "");

        // The setting defaults to "N", so the narrower request-based query below runs only when
        // the ini file explicitly says "Y".
        istr_showcustadd_only = c__f_rs_get_ini_value.f_rs_get_ini_value("APPLICATION", "NameMatchingShowCustomerAddOnly", "N");

        // "Linked" is handled exactly like "*", which means look up both the local name and the
        // property-system name.
        if (name_origin == "Linked")
        {
            name_origin = "*";
        }

        // The origin is saved here, after the "Linked" mapping but before the "P&R" mapping. The
        // property-system branch tests origin, so a caller passing "P&R" reaches the name_ctr
        // handling below without matching any origin test there.
        origin = name_origin;

        // The comparison ignores case, and "P&R" is replaced by the configured property code. For
        // example, with istr_prop_type "L", a caller passing "p&r" continues with name_origin "L".
        if (PBSystemFunctions.Upper(name_origin) == "P&R")
        {
            name_origin = istr_prop_type;
        }

        ///If coming from Merit and have a name_id then set il_name_id
        if ((name_origin == "M"))
        {
            // Only il_name_id is set for origin "M"; il_name_ctr keeps whatever value it already
            // had.
            this.il_name_id = name_id;
        }
        else if ((name_origin == "P") | (name_origin == "CM") | (name_origin == "L") | (name_origin == "B") | (name_origin == "D") | (name_origin == "G") | (name_origin == "V") | (name_origin == "W") | (name_origin == "X"))
        {
            // For property-system origins the local name id is cleared. The local address block
            // below runs only for "M" or "*", so no local rows are added for these origins.
            this.il_name_ctr = name_ctr;
            this.il_name_id = 0;
        }
        else if ((name_origin == "*"))
        {
            // For "*", the local name id is looked up from name_ctr, but only when name_ctr is
            // neither null nor zero. Otherwise il_name_id is left as it already was.
            this.il_name_ctr = name_ctr;
            if (!(PBSystemFunctions.IsNull(il_name_ctr) | il_name_ctr == 0))
            {
                #region SQL statement
                IPBValue[] pblVariable3 = new IPBValue[]{il_name_id};

                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select name_id " + 
    "    from sr_new_name " + 
    "   where name_ctr = ", 
    " "}, new IPBValue[]{il_name_ctr}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{il_name_ctr}, pblVariable3, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);

                il_name_id = (PBLong)pblVariable3[0];
                #endregion SQL statement

                // SQLCode is 0 when a row is found, 100 when none is found and -1 on error. Any
                // non-zero result resets il_name_id to 0, so the local address queries then search
                // for name id 0.
                count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if (count != 0)
                {
                    this.il_name_id = 0;
                }
            }
        }

        // Local addresses are gathered only for origins "M" and "*".
        if (name_origin == "M" | name_origin == "*")
        {
            if (istr_showcustadd_only == "Y")
            {
                #region SQL statement
                // This cursor returns each distinct address that is tied both to this name and to
                // a request the name appears on. It is further limited to the address type read
                // from sr_parameters.
                PBLong pblVariable5 = null;
                pblVariable5 = il_name_id;
                PBString pblVariable6 = null;
                pblVariable6 = istr_addr_type;

                ///Used by some customers to limit address lookup to the names addresses

                Insert_TO_temp = new DBCursor(
                "__DBVARPrefix_c10", 
    new string[]{"   select distinct sr_req_addrs.address_id " + 
    "   from sr_req_addrs " + 
    "   join sr_req_names on sr_req_addrs.request_id = sr_req_names.request_id " + 
    "   join sr_name_addrs on sr_req_addrs.address_id = sr_name_addrs.address_id and sr_name_addrs.name_id = sr_req_names.name_id " + 
    "   and sr_req_names.name_id = ", 
    "    and address_type = ", 
    " "}, new IPBValue[]{pblVariable5, pblVariable6}, 
    c__traveller.GetCurrentApplication().sqlca);

                if (Insert_TO_temp == null)
                {
                    Insert_TO_temp = new DBCursor(
                        "__DBVARPrefix_c10", 
    new string[]{"   select distinct sr_req_addrs.address_id " + 
    "   from sr_req_addrs " + 
    "   join sr_req_names on sr_req_addrs.request_id = sr_req_names.request_id " + 
    "   join sr_name_addrs on sr_req_addrs.address_id = sr_name_addrs.address_id and sr_name_addrs.name_id = sr_req_names.name_id " + 
    "   and sr_req_names.name_id = ", 
    "    and address_type = ", 
    " "}, new IPBValue[]{pblVariable5, pblVariable6}, 
    c__traveller.GetCurrentApplication().sqlca);

                }

                #endregion SQL statement

                PBSQL.Open(PBSession.CurrentSession.rtthis, Insert_TO_temp);

                // The fetch loop runs until SQLCode becomes non-zero, which ends it on both
                // end-of-data (100) and error (-1). Each good fetch is stored at the next position
                // in l_new_addr_id. For example, three rows fill positions 1 to 3, and the fourth
                // fetch returns 100 and stops the loop.
                order_no = 0;
                count = 0;
                while (count == 0)
                {
                    #region SQL statement
                    IPBValue[] pblVariable7 = new IPBValue[]{address_id};

                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, Insert_TO_temp, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, pblVariable7);

                    address_id = (PBLong)pblVariable7[0];
                    #endregion SQL statement

                    count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                    if (count == 0)
                    {
                        order_no = order_no + 1;
                        l_new_addr_id[l_new_addr_id.Extend(order_no)] = address_id;
                    }
                }

                #region SQL statement
                // The cursor is closed only after the loop ends, on either exit path.
                PBSQL.Close(PBSession.CurrentSession.rtthis, Insert_TO_temp);

                #endregion SQL statement
            }
            else
            {
                #region SQL statement
                PBLong pblVariable8 = null;
                pblVariable8 = il_name_id;

                // Without the customer-only setting, every address linked to the name in
                // sr_name_addrs is returned, with no filter on address type.
                sr_name_addrs_cur = new DBCursor(
                "__DBVARPrefix_c9", 
                new string[]{"   select address_id " + 
    "   from sr_name_addrs " + 
    "   where name_id = ", 
    " "}, new IPBValue[]{pblVariable8}, 
                c__traveller.GetCurrentApplication().sqlca);

                if (sr_name_addrs_cur == null)
                {
                    sr_name_addrs_cur = new DBCursor(
                        "__DBVARPrefix_c9", 
                new string[]{"   select address_id " + 
    "   from sr_name_addrs " + 
    "   where name_id = ", 
    " "}, new IPBValue[]{pblVariable8}, 
                c__traveller.GetCurrentApplication().sqlca);

                }

                #endregion SQL statement

                PBSQL.Open(PBSession.CurrentSession.rtthis, sr_name_addrs_cur);

                // This loop works the same way as the one above. Positions in l_new_addr_id start
                // again from 1, and only one of the two loops runs on any call.
                order_no = 0;
                count = 0;
                while (count == 0)
                {
                    #region SQL statement
                    IPBValue[] pblVariable9 = new IPBValue[]{address_id};

                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, sr_name_addrs_cur, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, pblVariable9);

                    address_id = (PBLong)pblVariable9[0];
                    #endregion SQL statement

                    count = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                    if (count == 0)
                    {
                        order_no = order_no + 1;
                        l_new_addr_id[l_new_addr_id.Extend(order_no)] = address_id;
                    }
                }
                #region SQL statement
                PBSQL.Close(PBSession.CurrentSession.rtthis, sr_name_addrs_cur);

                #endregion SQL statement
            }

            // row_ctr counts datastore rows separately from order_no, so an address whose detail
            // select fails leaves no gap. For example, with ids 10, 20 and 30 where 20 is missing
            // from sr_new_address, rows 1 and 2 hold 10 and 30.
            row_ctr = 0;

            ///Retrieve new addresses.

            l = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(l_new_addr_id);

            // The upper bound is zero when no address was fetched, and in that case the loop body
            // never runs.
            for (order_no = 1; order_no <= l; order_no++)
            {
                address_id = l_new_addr_id[order_no];

                #region SQL statement
                IPBValue[] pblVariable10 = new IPBValue[]{house_number, 
    house_no_suffix, 
    street_name, 
    type_name, 
    locality_name, 
    postcode, 
    property_no, 
    name_addr_ctr, 
    conf_ind};

                // The address_ctr column is read into name_addr_ctr. It then decides below whether
                // the row counts as linked to a property-system record.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,property_no,address_ctr,conf_ind " + 
    "    from sr_new_address " + 
    "   where address_id = ", 
    " "}, new IPBValue[]{address_id}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false), 
    new DBOutputVarInfo(false)}), new IPBValue[]{address_id}, pblVariable10, new PBDataType[]{PBDataType.String, 
    PBDataType.String, 
    PBDataType.String, 
    PBDataType.String, 
    PBDataType.String, 
    PBDataType.String, 
    PBDataType.String, 
    PBDataType.Long, 
    PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);

                house_number = (PBString)pblVariable10[0];
                house_no_suffix = (PBString)pblVariable10[1];
                street_name = (PBString)pblVariable10[2];
                type_name = (PBString)pblVariable10[3];
                locality_name = (PBString)pblVariable10[4];
                postcode = (PBString)pblVariable10[5];
                property_no = (PBString)pblVariable10[6];
                name_addr_ctr = (PBLong)pblVariable10[7];
                conf_ind = (PBString)pblVariable10[8];
                #endregion SQL statement

                // Only a successful select adds a row. A missing address (SQLCode 100) or a failed
                // one (-1) is skipped without a message.
                count = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if (count == 0)
                {
                    row_ctr = row_ctr + 1;

                    if (PBSystemFunctions.IsNull(house_no_suffix) | house_no_suffix == "")
                    {
                        house_no_suffix = house_number;
                    }

                    // Each column of row row_ctr is written separately. The row numbers follow
                    // row_ctr, so they stay in fetch order until the sort near the end of the
                    // method.
                    this.dw_addr_list.Object["house_number", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)house_number;
                    this.dw_addr_list.Object["house_no_suffix", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)house_no_suffix;
                    this.dw_addr_list.Object["street_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)street_name;
                    this.dw_addr_list.Object["type_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)type_name;
                    this.dw_addr_list.Object["locality_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)locality_name;
                    this.dw_addr_list.Object["postcode", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)postcode;
                    this.dw_addr_list.Object["property_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)property_no;
                    this.dw_addr_list.Object["address_id", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)address_id;
                    this.dw_addr_list.Object["address_ctr", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)name_addr_ctr;
                    this.dw_addr_list.Object["conf_ind", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)conf_ind;

                    l_name_addr_ctr[l_name_addr_ctr.Extend(row_ctr)] = name_addr_ctr;

                    // il_m_address_ctr is an instance array, so these counters stay available to
                    // other methods after this call. They are indexed by the pre-sort row number.
                    il_m_address_ctr[il_m_address_ctr.Extend(row_ctr)] = name_addr_ctr;

                    // A row with a non-zero address_ctr is marked with origin "*", name "Linked"
                    // and order_no 1. A row without one gets an empty origin and order_no 3. The
                    // sort near the end of the method uses order_no, so linked rows come before
                    // unlinked ones.
                    if (!(PBSystemFunctions.IsNull(name_addr_ctr) | name_addr_ctr == 0))
                    {
                        this.dw_addr_list.Object["prop_sys", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)new PBString("*");
                        this.dw_addr_list.Object["prop_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)new PBString("Linked");
                        this.dw_addr_list.Object["order_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)new PBInt(1);
                    }
                    else
                    {
                        this.dw_addr_list.Object["prop_sys", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)new PBString("");
                        this.dw_addr_list.Object["prop_name", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)new PBString("Merit");
                        this.dw_addr_list.Object["order_no", new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{row_ctr})] = (PBAny)new PBInt(3);
                    }
                }
            }

            //end of newly retrieved addresses

            dw_addr_list.ResetUpdate();

        }
        // With cloud enabled, the connection status is forced to 0. The property-system lookup
        // then runs whatever of_connect_prop_sys reported.
        if (istr_cloud_enabled == "Y")
        {
            il_prop_connect = 0;
        }
        ///if connected to property database then we need to select names linked to this name group
        if (il_prop_connect == 0)
        {
            ///Proclaim
            if (istr_prop_type == "P")
            {
                // The property-system lookup runs only when the saved origin is that system's own
                // code or "*", and only when il_name_ctr is above zero. Only the "P" method
                // receives name_ctr as an argument. The others take no arguments and work from
                // instance state such as il_name_ctr, which was set earlier in this method.
                if ((origin == "P" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_proclaim_addr_dets(name_ctr);
                }
            }
            else if (istr_prop_type == "M")
            {
                if ((origin == "CM" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_cm_addr_dets();
                }
            }
            else if (istr_prop_type == "L")
            {
                if ((origin == "L" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_lynx_addr_dets();
                }
            }
            else if (istr_prop_type == "B")
            {
                if ((origin == "B" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_pathway_addr_dets();
                }
            }
            else if (istr_prop_type == "D")
            {
                // Code "D" calls a different method from code "B", even though both codes are
                // given the same display name above.
                if ((origin == "D" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_pathway_addr_dets_talvovex();
                }
            }
            else if (istr_prop_type == "G")
            {
                if ((origin == "G" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_propgov_addr_dets();
                }
            }
            else if (istr_prop_type == "V")
            {
                if ((origin == "V" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_authority_addr_dets();
                }
            }
            else if (istr_prop_type == "W")
            {
                if ((origin == "W" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_authority_ass_addr_dets();
                }
            }
            else if (istr_prop_type == "X")
            {
                if ((origin == "X" | origin == "*") & il_name_ctr > 0)
                {
                    of_get_magiq_addr_dets();
                }
            }
        }
        else
        {
            // Only the message is set here. Any local addresses already in the datastore are still
            // sorted and returned below.
            result_struc.ws_message = "Property System Names not returned, unable to connect to property database!";
        }

        // ResetUpdate clears the row and column change flags on the datastore, so the rows added
        // here and by the property-system methods are not treated as pending changes.
        dw_addr_list.ResetUpdate();
        // Sorting on order_no first puts rows with the lowest order value first. Street and
        // locality then order rows within each group.
        dw_addr_list.SetSort("order_no asc ,  street_name asc, locality_name asc, house_no asc");
        dw_addr_list.Sort();
        l = dw_addr_list.RowCount();

        // This loop copies each sorted row into det_struc and appends it to the result at the same
        // position. For example, sorted row 2 becomes address_list element 2.
        for (count = 1; count <= l; count++)
        {
            det_struc.house_number = dw_addr_list.GetItemString(count, "house_number");
            det_struc.house_suffix = dw_addr_list.GetItemString(count, "house_no_suffix");
            det_struc.street_name = dw_addr_list.GetItemString(count, "street_name");
            det_struc.street_type = dw_addr_list.GetItemString(count, "type_name");
            det_struc.locality = dw_addr_list.GetItemString(count, "locality_name");
            det_struc.postcode = dw_addr_list.GetItemString(count, "postcode");
            det_struc.property_no = dw_addr_list.GetItemString(count, "property_no");
            det_struc.confidential = dw_addr_list.GetItemString(count, "conf_ind");
            det_struc.address_ctr = (PBLong)dw_addr_list.GetItemNumber(count, "address_ctr");
            det_struc.address_id = (PBLong)dw_addr_list.GetItemNumber(count, "address_id");
            det_struc.origin_code = dw_addr_list.GetItemString(count, "prop_sys");
            det_struc.origin_name = dw_addr_list.GetItemString(count, "prop_name");

            // PBClone gives each element its own copy. Without it, every element would be the
            // single det_struc reused by each pass of the loop, and all of them would show the
            // last row.
            result_struc.address_list[result_struc.address_list.Extend(count)] = PBSystemFunctions.PBClone(det_struc);
        }

        #region function body
        // When nothing was found, the result has an empty address_list and, if the property system
        // could not be reached, the warning message.
        return result_struc;
        #endregion function body
    }
}
