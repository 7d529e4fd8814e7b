/*
 * Builds one c__address_summary for a web-service caller. It first checks the login. It then fills
 * the address record, its code descriptions, its audit history and its linked names, requests and
 * facilities, when the caller's security group may view addresses. Plain address reads use the
 * application's sqlca. A second transaction, consultantcommon, serves the lookups nested inside
 * the request loop, so sqlca.SQLCode, which drives that loop, is not overwritten. After
 * ws_connect_prop_sys runs, its status and istr_property_sys gate the property counts, animal rows
 * and map key read through proptransobj. Each cursor is opened, fetched until its SQLCode turns
 * nonzero, then closed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller : PBNonVisualObject
{
    /// <summary>
    /// Takes the caller's credentials and the numeric address key, and returns the summary object
    /// from the single return at the end. After a failed login, only ws_status and ws_message are
    /// set, both copied from the login result. Address fields, names, requests, facilities and
    /// audit rows are filled only when the 'ADDR' view permission is granted. Property counts and
    /// animals depend on the property-system checks near the end.
    /// </summary>
    [PBFunction("ws_get_address_details", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__address_summary ws_get_address_details(PBString user_id, PBString password, PBLong address_id)
    {
        // Holds the status from the login result, copied into the summary when validation fails.
        PBLong ll_status = PBLong.DefaultValue;
        PBLong ll_address_ctr = PBLong.DefaultValue;
        PBLong l_name_id = PBLong.DefaultValue;
        PBLong l_name_ctr = PBLong.DefaultValue;
        PBLong l_rec_cnt = PBLong.DefaultValue;
        PBLong l_request_id = PBLong.DefaultValue;
        // Status returned by ws_connect_prop_sys. The animal loop and the map-key lookup run only
        // when it equals 0.
        PBLong l_s2 = PBLong.DefaultValue;
        PBLong l_animal_key = PBLong.DefaultValue;
        // Collects animal keys from the association cursor first, so each animal's detail select
        // runs after that cursor is closed, in a separate loop over this array.
        PBUnboundedLongArray lia_arr = new PBUnboundedLongArray();
        PBLong l_age = PBLong.DefaultValue;
        PBLong l_facility_key = PBLong.DefaultValue;
        // House number converted to a long. It is 0 when the house number is null or empty, and
        // that value picks the all-zero-range street detail row instead of a range match.
        PBLong l_xy = PBLong.DefaultValue;
        // Result of Pos on the login message. Pos returns 0 when 'database' does not occur, and
        // only then is sqlca disconnected at the end.
        PBLong ll_ret = PBLong.DefaultValue;
        PBLong l_alias_cnt = PBLong.DefaultValue;
        PBLong l_attrib_cnt = PBLong.DefaultValue;
        PBLong l_assoc_cnt = PBLong.DefaultValue;
        PBString ls_db = PBString.DefaultValue;
        PBString ls_house_no = PBString.DefaultValue;
        PBString ls_house_suffix = PBString.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        PBString ls_street_type = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_postcode = PBString.DefaultValue;
        PBString ls_melway_ref = PBString.DefaultValue;
        PBString ls_melway_map = PBString.DefaultValue;
        PBString ls_property_no = PBString.DefaultValue;
        PBString ls_gis_x_coord = PBString.DefaultValue;
        PBString ls_gis_y_coord = PBString.DefaultValue;
        PBString ls_surname = PBString.DefaultValue;
        PBString ls_given_names = PBString.DefaultValue;
        PBString ls_initials = PBString.DefaultValue;
        PBString ls_pref_title = PBString.DefaultValue;
        PBString ls_company_name = PBString.DefaultValue;
        PBString ls_mobile_no = PBString.DefaultValue;
        PBString ls_telephone_no = PBString.DefaultValue;
        PBString ls_work_no = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_status_code = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;
        PBString ls_fin_ind = PBString.DefaultValue;
        PBString ls_officer_code = PBString.DefaultValue;
        PBString ls_desc = PBString.DefaultValue;
        PBString ls_provider_no = PBString.DefaultValue;
        PBString ls_request_desc = PBString.DefaultValue;
        PBString ls_request_id = PBString.DefaultValue;
        PBString ls_responsible_code = PBString.DefaultValue;
        PBString ls_com_txt = PBString.DefaultValue;
        PBString ls_com_surname = PBString.DefaultValue;
        PBString ls_com_given_names = PBString.DefaultValue;
        PBString ls_addr_desc = PBString.DefaultValue;
        PBString ls_animal_type = PBString.DefaultValue;
        PBString ls_licence_no = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_animal_name = PBString.DefaultValue;
        PBString ls_map_key = PBString.DefaultValue;
        PBString ls_breed = PBString.DefaultValue;
        PBString ls_desexed = PBString.DefaultValue;
        PBString ls_colour = PBString.DefaultValue;
        PBString ls_class = PBString.DefaultValue;
        PBString ls_data_group = PBString.DefaultValue;
        PBString ls_gender = PBString.DefaultValue;
        PBString ls_chip_no = PBString.DefaultValue;
        PBString ls_fac_no = PBString.DefaultValue;
        PBString ls_fac_name = PBString.DefaultValue;
        PBString ls_facility_type = PBString.DefaultValue;
        PBString ls_fac_desc = PBString.DefaultValue;
        PBString ls_confidential_ind = PBString.DefaultValue;
        PBString ls_group_code = PBString.DefaultValue;
        PBString ls_municip_code = PBString.DefaultValue;
        PBString ls_road_type_code = PBString.DefaultValue;
        PBString ls_road_resp_code = PBString.DefaultValue;
        PBString ls_change_field = PBString.DefaultValue;
        PBString ls_operation = PBString.DefaultValue;
        PBString ls_old_data = PBString.DefaultValue;
        PBString ls_new_data = PBString.DefaultValue;
        PBString ls_addr_id = PBString.DefaultValue;
        PBString ls_security_group = PBString.DefaultValue;
        PBString ls_user_code = PBString.DefaultValue;
        PBString ls_street_code = PBString.DefaultValue;
        PBString ls_type_code = PBString.DefaultValue;
        PBString ls_locality_code = PBString.DefaultValue;
        PBString ls_postcode2 = PBString.DefaultValue;
        PBString ls_rd_road_type_code = PBString.DefaultValue;
        PBString ls_rd_road_resp_code = PBString.DefaultValue;
        PBString ls_rd_group_code = PBString.DefaultValue;
        PBDateTime ldt_request_time = PBDateTime.DefaultValue;
        PBDateTime ldt_due_time = PBDateTime.DefaultValue;
        PBDateTime ldt_status_time = PBDateTime.DefaultValue;
        PBDateTime ldt_key_date = PBDateTime.DefaultValue;
        PBDateTime ldt_key_time = PBDateTime.DefaultValue;
        PBDateTime ldt_dob = PBDateTime.DefaultValue;
        PBDateTime ldt_date_time_stamp = PBDateTime.DefaultValue;
        PBDate ld_key_date = PBDate.DefaultValue;
        PBTime lt_key_time = PBTime.DefaultValue;
        // True when f_check_login validated the credentials. When it is false, the method skips
        // every query.
        PBBoolean lb_ret = PBBoolean.DefaultValue;
        // Reused for two permission checks. It first holds the 'ADDR' view right, which gates the
        // address and facility sections. Inside the 'P' property branch it is then overwritten
        // with the 'PROP' view right, which gates the three count calls.
        PBBoolean lb_access = PBBoolean.DefaultValue;
        // Stays null on the failed-login path. It is created and connected only in the else
        // branch, which is also the only place it is disconnected.
        PBTransaction consultantcommon = null;
        // The object returned to the caller. It is created before the login check, so both the
        // failed-login path and the normal path return the same instance.
        c__address_summary lds_address = (c__address_summary)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__address_summary));
        // Row buffers (name, animal, facility, request, audit) are single instances reused across
        // cursor iterations. Each row overwrites their fields before the buffer is passed through
        // PBClone into the matching array slot of lds_address.
        c__name_details lds_name = (c__name_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_details));
        c__animal_details lds_animal = (c__animal_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__animal_details));
        c__facility_details lds_facility = (c__facility_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_details));
        c__request_details lds_request = (c__request_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__request_details));
        c__audit_details lds_audit = (c__audit_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__audit_details));
        // Argument structure for f_rs_get_code_desc. The same instance is reused for four lookups:
        // s_code_no 12 with the municipality code, 13 with the road group code, 14 with the road
        // type code and 15 with the road responsibility code. s_key1 is reset before each call.
        c__st_rs_code_ret lstr_arg = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
        c__login_result lstr_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__db_connection_result lstr_db_result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
        // Cursor handles start as null. Each is built just before it is opened, bound to either
        // sqlca, consultantcommon or proptransobj.
        DBCursor confidential = null;
        DBCursor name = null;
        DBCursor request = null;
        DBCursor req_desc = null;
        DBCursor req_com = null;
        DBCursor facility = null;
        DBCursor alias_cur = null;
        // f_check_login returns a login result that is cloned here. Its validated flag, ws_status
        // and ws_message drive the failed-login response. ws_message is also kept for the final
        // disconnect decision.
        lstr_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        lb_ret = lstr_result.validated;
        ll_status = lstr_result.ws_status;
        // ls_db serves two purposes: the message returned on a failed login, and the text searched
        // for 'database' before deciding whether to disconnect sqlca.
        ls_db = lstr_result.ws_message;
        // IF not lb_ret then
        if ((bool)(lb_ret == new PBBoolean(false)))
        {
            // lds_address.ws_status = ll_status
            lds_address.ws_status = ll_status;
            // lds_address.ws_message = ls_db
            lds_address.ws_message = ls_db;
        }
        // ELSE
        else
        {
            // connect using consultantcommon;
            consultantcommon = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
            // Copies DBMS, Database, ServerName and DBParm from the application's sqlca, so
            // consultantcommon connects to the same target as the main transaction before
            // PBSQL.Start opens it.
            consultantcommon.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
            consultantcommon.Database = c__traveller.GetCurrentApplication().sqlca.Database;
            consultantcommon.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
            consultantcommon.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
            // Connects consultantcommon. Every request-detail lookup and the req_desc and req_com
            // cursors run on this transaction, not on sqlca.
            PBSQL.Start(PBSession.CurrentSession.rtthis, consultantcommon, c__traveller.GetCurrentApplication().FreeDBLibraries);
            // Output variables are passed in a hold array. After PBSQL.Select returns, the caller
            // reads each slot back into its variable, in the same order as the selected columns
            // and the type array. The same pattern repeats for every select and fetch below.
            IPBValue[] hold_1 = new IPBValue[] { ls_security_group, ls_user_code };
            // Finds the caller's security group and responsible code. user_id is compared
            // case-insensitively by applying upper on both sides.
            PBSQL.Select(PBSession.CurrentSession.rtthis,
                new DBStatement(new DBStatement(new string[]
                    {
                        "select security_group,responsible_code     from sr_responsible    where upper (user_id)= upper (",
                        ")"
                    }, new IPBValue[] { user_id }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                new IPBValue[] { user_id }, hold_1,
                new PBDataType[] { PBDataType.String, PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            ls_security_group = (PBString)hold_1[0];
            ls_user_code = (PBString)hold_1[1];
            // if not (isnull (ls_security_group) or ls_security_group = '') then
            if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_security_group) | ls_security_group == new PBString("")))
            {
                // Runs only when a security group was found. The data group comes from
                // sr_sys_funct_data for sys_code 'SECURITY' and function_code 'DATAGRP'. When this
                // select is skipped, ls_data_group keeps its declared value, and that value later
                // filters the request cursor.
                IPBValue[] hold_2 = new IPBValue[] { ls_data_group };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]
                        {
                            "select gen_code     from sr_sys_funct_data    where security_group = ",
                            "    and sys_code = 'SECURITY'    and function_code = 'DATAGRP' "
                        }, new IPBValue[] { ls_security_group }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { ls_security_group }, hold_2,
                    new PBDataType[] { PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                // ls_data_group restricts the request cursor to requests whose service and request
                // codes are mapped to this data group in sr_data_service.
                ls_data_group = (PBString)hold_2[0];
            }
            // ls_addr_id = string (address_id)
            ls_addr_id = PBSystemFunctions.String((PBAny)address_id);
            // lb_access = f_rs_chk_if_able ('TRAVELLER', 'VIEW', 'ADDR', ls_security_group)
            lb_access = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("ADDR"), ls_security_group);
            // if lb_access = true then
            if ((bool)(lb_access == new PBBoolean(true)))
            {
                // Seventeen output slots. Slot 11 is the only Long (address_ctr); the rest are
                // strings, matching the PBDataType array below position by position. Adding a
                // column means extending all three lists in the same order.
                IPBValue[] hold_3 = new IPBValue[]
                    {
                        ls_house_no, ls_house_suffix, ls_street_name, ls_street_type, ls_locality, ls_postcode,
                        ls_melway_ref, ls_melway_map, ls_gis_x_coord, ls_gis_y_coord, ls_property_no, ll_address_ctr,
                        ls_confidential_ind, ls_group_code, ls_municip_code, ls_road_type_code, ls_road_resp_code
                    };
                // Reads the address row by address_id on sqlca. The select returns a single row,
                // and its success is judged by sqlca.SQLCode just after the values are copied
                // back.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]
                        {
                            "select house_number,house_no_suffix,street_name,type_name,locality_name,postcode,   melway_ref,melway_map,gis_x_coord,gis_y_coord,property_no,address_ctr,   conf_ind,group_code,municip_code,road_type_code,road_resp_code     from sr_new_address    where address_id = ",
                            " "
                        }, new IPBValue[] { address_id }),
                        new DBOutputVarInfo[]
                        {
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                            new DBOutputVarInfo(false)
                        }),
                    new IPBValue[] { address_id }, hold_3,
                    new PBDataType[]
                    {
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long,
                        PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
                    },
                    c__traveller.GetCurrentApplication().sqlca);
                // Values are copied back before SQLCode is checked. When the select fails,
                // ws_status becomes -1 and ws_message becomes 'Address not found', but nothing
                // returns early, so every later section still runs with whatever these variables
                // hold.
                ls_house_no = (PBString)hold_3[0];
                ls_house_suffix = (PBString)hold_3[1];
                ls_street_name = (PBString)hold_3[2];
                ls_street_type = (PBString)hold_3[3];
                ls_locality = (PBString)hold_3[4];
                ls_postcode = (PBString)hold_3[5];
                ls_melway_ref = (PBString)hold_3[6];
                ls_melway_map = (PBString)hold_3[7];
                ls_gis_x_coord = (PBString)hold_3[8];
                ls_gis_y_coord = (PBString)hold_3[9];
                ls_property_no = (PBString)hold_3[10];
                // address_ctr is used again later: it becomes key2 of the animal association
                // cursor and an argument to of_get_addr_assoc_cnt.
                ll_address_ctr = (PBLong)hold_3[11];
                ls_confidential_ind = (PBString)hold_3[12];
                ls_group_code = (PBString)hold_3[13];
                ls_municip_code = (PBString)hold_3[14];
                ls_road_type_code = (PBString)hold_3[15];
                ls_road_resp_code = (PBString)hold_3[16];
                // IF SQLCA.SQLCode <> 0 THEN
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0))
                {
                    // lds_address.ws_status = -1
                    lds_address.ws_status = (PBLong)(-1);
                    // lds_address.ws_message = 'Address not found'
                    lds_address.ws_message = new PBString("Address not found");
                }
                // lds_address.address_id = address_id
                lds_address.address_id = address_id;
                // lds_address.house_number = ls_house_no
                lds_address.house_number = ls_house_no;
                // lds_address.house_suffix = ls_house_suffix
                lds_address.house_suffix = ls_house_suffix;
                // lds_address.street_name = ls_street_name
                lds_address.street_name = ls_street_name;
                // lds_address.street_type = ls_street_type
                lds_address.street_type = ls_street_type;
                // lds_address.locality = ls_locality
                lds_address.locality = ls_locality;
                // lds_address.melway_ref = ls_melway_ref
                lds_address.melway_ref = ls_melway_ref;
                // lds_address.melway_map = ls_melway_map
                lds_address.melway_map = ls_melway_map;
                // lds_address.gis_x_coord = ls_gis_x_coord
                lds_address.gis_x_coord = ls_gis_x_coord;
                // lds_address.gis_y_coord = ls_gis_y_coord
                lds_address.gis_y_coord = ls_gis_y_coord;
                // lds_address.address_ctr = ll_address_ctr
                lds_address.address_ctr = ll_address_ctr;
                // lds_address.property_no = ls_property_no
                lds_address.property_no = ls_property_no;
                // if isnull (ls_confidential_ind) or ls_confidential_ind = '' then
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_confidential_ind) | ls_confidential_ind == new PBString("")))
                {
                    // ls_confidential_ind = 'N'
                    ls_confidential_ind = new PBString("N");
                }
                // lds_address.confidential = ls_confidential_ind
                lds_address.confidential = ls_confidential_ind;
                // lstr_arg.s_code_no = 12
                lstr_arg.s_code_no = new PBInt(12);
                // lstr_arg.s_key1 = ls_municip_code
                lstr_arg.s_key1 = ls_municip_code;
                // ls_desc = f_rs_get_code_desc (lstr_arg)
                ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_arg);
                // if isnull (ls_desc) then
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                {
                    // ls_desc = ''
                    ls_desc = new PBString("");
                }
                // lds_address.municipality = ls_desc
                lds_address.municipality = ls_desc;
                // Looks up the street code for the street name, case-insensitively. This code,
                // with the type and locality codes, is needed to find the street detail row that
                // gives the road type, road responsibility and group codes.
                IPBValue[] hold_4 = new IPBValue[] { ls_street_code };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]
                        {
                            "select street_code     from sr_unique_street    where upper (street_name)= upper (",
                            ")"
                        }, new IPBValue[] { ls_street_name }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { ls_street_name }, hold_4,
                    new PBDataType[] { PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                ls_street_code = (PBString)hold_4[0];
                // Looks up the street type code by its name, case-insensitively, from
                // sr_street_type.
                IPBValue[] hold_5 = new IPBValue[] { ls_type_code };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]
                        {
                            "select type_code     from sr_street_type    where upper (type_name)= upper (",
                            ")"
                        }, new IPBValue[] { ls_street_type }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                    new IPBValue[] { ls_street_type }, hold_5,
                    new PBDataType[] { PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                ls_type_code = (PBString)hold_5[0];
                // Fetches the locality code and that locality's postcode. The postcode fills in
                // for the address's own postcode when that is null or empty. For example, an
                // address with no postcode in a locality whose sr_locality postcode is '3000' is
                // returned with '3000'.
                IPBValue[] hold_6 = new IPBValue[] { ls_locality_code, ls_postcode2 };
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                    new DBStatement(new DBStatement(new string[]
                        {
                            "select locality_code,postcode     from sr_locality    where upper (locality_name)= upper (",
                            ")"
                        }, new IPBValue[] { ls_locality }),
                        new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                    new IPBValue[] { ls_locality }, hold_6,
                    new PBDataType[] { PBDataType.String, PBDataType.String },
                    c__traveller.GetCurrentApplication().sqlca);
                // ls_postcode2 is used only as the fallback in the postcode check below.
                ls_locality_code = (PBString)hold_6[0];
                ls_postcode2 = (PBString)hold_6[1];
                // if isnull (ls_postcode) or ls_postcode = '' then
                if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_postcode) | ls_postcode == new PBString("")))
                {
                    // ls_postcode = ls_postcode2
                    ls_postcode = ls_postcode2;
                }
                // lds_address.postcode = ls_postcode
                lds_address.postcode = ls_postcode;
                // if ls_street_code <> '' and ls_type_code <> '' and ls_locality_code <> '' then
                if ((bool)(ls_street_code != new PBString("") & ls_type_code != new PBString("") & ls_locality_code != new PBString("")))
                {
                    // if isnull (ls_house_no) or ls_house_no = '' then
                    if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_house_no) | ls_house_no == new PBString("")))
                    {
                        // l_xy = 0
                        l_xy = (PBLong)0;
                    }
                    else
                    {
                        // l_xy = long (ls_house_no)
                        l_xy = PBSystemFunctions.Long((PBAny)ls_house_no);
                    }
                    // if l_xy = 0 then
                    if ((bool)(l_xy == (PBLong)0))
                    {
                        // With house number 0, the only matching street detail row is the one
                        // whose four range bounds are all zero. This is the row that describes the
                        // street as a whole.
                        IPBValue[] hold_7 = new IPBValue[] { ls_rd_road_type_code, ls_rd_road_resp_code, ls_rd_group_code };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[]
                                {
                                    "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                                    "    and type_code = ",
                                    "    and locality_code = ",
                                    "    and range_odd_low = 0    and range_odd_high = 0    and range_even_low = 0    and range_even_high = 0 "
                                }, new IPBValue[] { ls_street_code, ls_type_code, ls_locality_code }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_street_code, ls_type_code, ls_locality_code }, hold_7,
                            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
                            c__traveller.GetCurrentApplication().sqlca);
                        ls_rd_road_type_code = (PBString)hold_7[0];
                        ls_rd_road_resp_code = (PBString)hold_7[1];
                        ls_rd_group_code = (PBString)hold_7[2];
                    }
                    else
                    {
                        // Matches the house number against either the odd or the even range of the
                        // street detail rows. For example, house 15 on a street with odd range
                        // 1–99 and even range 2–100 satisfies 15 >= 1 and 15 <= 99, so that row's
                        // road codes are read.
                        IPBValue[] hold_8 = new IPBValue[] { ls_rd_road_type_code, ls_rd_road_resp_code, ls_rd_group_code };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[]
                                {
                                    "select road_type_code,road_resp_code,group_code     from sr_street_detail    where street_code = ",
                                    "    and type_code = ",
                                    "    and locality_code = ",
                                    "    and ((",
                                    " >= range_odd_low and ",
                                    " <= range_odd_high)   or (",
                                    " >= range_even_low and ",
                                    " <= range_even_high))"
                                }, new IPBValue[] { ls_street_code, ls_type_code, ls_locality_code, l_xy, l_xy, l_xy, l_xy }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_street_code, ls_type_code, ls_locality_code, l_xy, l_xy, l_xy, l_xy }, hold_8,
                            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
                            c__traveller.GetCurrentApplication().sqlca);
                        // When no row matches, or the street, type or locality code was empty, the
                        // three road codes are not set from sr_street_detail. The code-description
                        // lookups that follow then receive whatever values these variables hold.
                        ls_rd_road_type_code = (PBString)hold_8[0];
                        ls_rd_road_resp_code = (PBString)hold_8[1];
                        ls_rd_group_code = (PBString)hold_8[2];
                    }
                }
                // lstr_arg.s_code_no = 13
                lstr_arg.s_code_no = new PBInt(13);
                // lstr_arg.s_key1 = ls_rd_group_code
                lstr_arg.s_key1 = ls_rd_group_code;
                // ls_desc = f_rs_get_code_desc (lstr_arg)
                ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_arg);
                // if isnull (ls_desc) then
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                {
                    // ls_desc = ''
                    ls_desc = new PBString("");
                }
                // lds_address.area_group = ls_desc
                lds_address.area_group = ls_desc;
                // lstr_arg.s_code_no = 14
                lstr_arg.s_code_no = new PBInt(14);
                // lstr_arg.s_key1 = ls_rd_road_type_code
                lstr_arg.s_key1 = ls_rd_road_type_code;
                // ls_desc = f_rs_get_code_desc (lstr_arg)
                ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_arg);
                // if isnull (ls_desc) then
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                {
                    // ls_desc = ''
                    ls_desc = new PBString("");
                }
                // lds_address.road_type = ls_desc
                lds_address.road_type = ls_desc;
                // lstr_arg.s_code_no = 15
                lstr_arg.s_code_no = new PBInt(15);
                // lstr_arg.s_key1 = ls_rd_road_resp_code
                lstr_arg.s_key1 = ls_rd_road_resp_code;
                // ls_desc = f_rs_get_code_desc (lstr_arg)
                ls_desc = c__f_rs_get_code_desc.f_rs_get_code_desc(lstr_arg);
                // if isnull (ls_desc) then
                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                {
                    // ls_desc = ''
                    ls_desc = new PBString("");
                }
                // lds_address.road_responsibility = ls_desc
                lds_address.road_responsibility = ls_desc;
                // l_rec_cnt = 0
                l_rec_cnt = (PBLong)0;
                /* select cursor "confidential" declaration */
                confidential = new DBCursor("__DBVARPrefix_c7", new string[]
                    {
                        "select date_time_stamp,change_field,operation,old_data,new_data    from pb_audit    where entity = 'ADDRESS'    and sub_entity = 'DETAIL'    and record_key = ",
                        "    order by date_time_stamp "
                    }, new IPBValue[] { ls_addr_id }, c__traveller.GetCurrentApplication().sqlca);
                // Opens the audit cursor for this address. Rows come from pb_audit with entity
                // 'ADDRESS' and sub_entity 'DETAIL', keyed by the string form of address_id, and
                // are ordered by timestamp so the oldest change comes first.
                PBSQL.Open(PBSession.CurrentSession.rtthis, confidential);
                // The do/while form fetches at least once and keeps going while sqlca.SQLCode is
                // 0. A fetch that returns no more rows, or an error, sets a nonzero code and ends
                // the loop after that pass has done nothing.
                do
                {
                    IPBValue[] hold_9 = new IPBValue[] { ldt_date_time_stamp, ls_change_field, ls_operation, ls_old_data, ls_new_data };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, confidential,
                        new DBStatement(new DBOutputVarInfo[]
                            {
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                            }, DBFetchDirection.Next),
                        new PBDataType[] { PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                        hold_9);
                    // Values are copied back on every pass, including the final unsuccessful
                    // fetch. Only the SQLCode check below decides whether they become an audit
                    // entry.
                    ldt_date_time_stamp = (PBDateTime)hold_9[0];
                    ls_change_field = (PBString)hold_9[1];
                    ls_operation = (PBString)hold_9[2];
                    ls_old_data = (PBString)hold_9[3];
                    ls_new_data = (PBString)hold_9[4];
                    // if SQLCA.SQLCode = 0 then
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
                    {
                        // l_rec_cnt++
                        l_rec_cnt++;
                        // lds_audit.audit_date = ldt_date_time_stamp
                        lds_audit.audit_date = ldt_date_time_stamp;
                        // lds_audit.audit_operation = ls_operation
                        lds_audit.audit_operation = ls_operation;
                        // lds_audit.audit_field = ls_change_field
                        lds_audit.audit_field = ls_change_field;
                        // lds_audit.before_data = ls_old_data
                        lds_audit.before_data = ls_old_data;
                        // lds_audit.after_data = ls_new_data
                        lds_audit.after_data = ls_new_data;
                        // lds_address.audit_dets[l_rec_cnt] = lds_audit
                        ((PBArray)lds_address.audit_dets)[lds_address.audit_dets.Extend((int)l_rec_cnt)] = PBSystemFunctions.PBClone(lds_audit);
                    }
                }
                while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0));
                /* select cursor "confidential" close */
                PBSQL.Close(PBSession.CurrentSession.rtthis, confidential);
                // Counter reset, so name_dets is filled from index 1 independently of how many
                // audit rows were stored.
                l_rec_cnt = (PBLong)0;
                /* select cursor "name" declaration */
                name = new DBCursor("__DBVARPrefix_c1", new string[]
                    {
                        "   select sr_new_name.name_id,sr_new_name.surname,sr_new_name.given_names,sr_new_name.initials,sr_new_name.pref_title,   sr_new_name.company_name,sr_new_name.mobile_no,sr_new_name.telephone,sr_new_name.work_phone,sr_new_name.name_ctr    from sr_name_addrs,sr_new_name    where sr_name_addrs.name_id = sr_new_name.name_id    and sr_name_addrs.address_id = ",
                        " "
                    }, new IPBValue[] { address_id }, c__traveller.GetCurrentApplication().sqlca);
                // Names linked to the address through sr_name_addrs. Each joined row of
                // sr_new_name produces one name_dets entry.
                PBSQL.Open(PBSession.CurrentSession.rtthis, name);
                do
                {
                    IPBValue[] hold_10 = new IPBValue[]
                        {
                            l_name_id, ls_surname, ls_given_names, ls_initials, ls_pref_title,
                            ls_company_name, ls_mobile_no, ls_telephone_no, ls_work_no, l_name_ctr
                        };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, name,
                        new DBStatement(new DBOutputVarInfo[]
                            {
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                            }, DBFetchDirection.Next),
                        new PBDataType[]
                        {
                            PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long
                        },
                        hold_10);
                    // The ten columns map to the ten hold slots in select order. name_id and
                    // name_ctr are Longs and the other eight are strings.
                    l_name_id = (PBLong)hold_10[0];
                    ls_surname = (PBString)hold_10[1];
                    ls_given_names = (PBString)hold_10[2];
                    ls_initials = (PBString)hold_10[3];
                    ls_pref_title = (PBString)hold_10[4];
                    ls_company_name = (PBString)hold_10[5];
                    ls_mobile_no = (PBString)hold_10[6];
                    ls_telephone_no = (PBString)hold_10[7];
                    ls_work_no = (PBString)hold_10[8];
                    // l_name_ctr keeps the value from the name cursor after the loop. The animal
                    // section later requires it to be greater than 0. It is stored into the buffer
                    // through AssignFrom as a decimal, not by plain assignment.
                    l_name_ctr = (PBLong)hold_10[9];
                    // if SQLCA.SQLCode = 0 then
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
                    {
                        // l_rec_cnt++
                        l_rec_cnt++;
                        // lds_name.name_id = l_name_id
                        lds_name.name_id = l_name_id;
                        // lds_name.surname = ls_surname
                        lds_name.surname = ls_surname;
                        // lds_name.given_names = ls_given_names
                        lds_name.given_names = ls_given_names;
                        // lds_name.initials = ls_initials
                        lds_name.initials = ls_initials;
                        // lds_name.pref_title = ls_pref_title
                        lds_name.pref_title = ls_pref_title;
                        // lds_name.mobile_no = ls_mobile_no
                        lds_name.mobile_no = ls_mobile_no;
                        // lds_name.telephone = ls_telephone_no
                        lds_name.telephone = ls_telephone_no;
                        // lds_name.work_phone = ls_work_no
                        lds_name.work_phone = ls_work_no;
                        // lds_name.name_ctr = l_name_ctr
                        lds_name.name_ctr.AssignFrom((PBDecimal)l_name_ctr);
                        // lds_address.name_dets[l_rec_cnt] = lds_name
                        ((PBArray)lds_address.name_dets)[lds_address.name_dets.Extend((int)l_rec_cnt)] = PBSystemFunctions.PBClone(lds_name);
                    }
                }
                while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0));
                /* select cursor "name" close */
                PBSQL.Close(PBSession.CurrentSession.rtthis, name);
                // Counter reset, so req_dets starts at index 1.
                l_rec_cnt = (PBLong)0;
                /* select cursor "request" declaration */
                request = new DBCursor("__DBVARPrefix_c2", new string[]
                    {
                        "   select sr_req_addrs.request_id,sr_req_addrs.address_type,sr_req_addrs.addr_description,r.service_code,r.request_code,r.function_code,   request_time,booked_time,status_time,finalised_ind,responsible_code,provider_no,status_code    from sr_req_addrs,sr_requests r,sr_data_service d    where sr_req_addrs.request_id = r.request_id and    r.service_code = d.service_code and    r.request_code = d.request_code and    d.data_group = ",
                        " and    sr_req_addrs.address_id = ",
                        " "
                    }, new IPBValue[] { ls_data_group, address_id }, c__traveller.GetCurrentApplication().sqlca);
                // Requests linked to the address, restricted by the data group through
                // sr_data_service. Sqlca.SQLCode from this cursor's fetch controls the outer loop,
                // which is why the nested lookups below use consultantcommon.
                PBSQL.Open(PBSession.CurrentSession.rtthis, request);
                do
                {
                    // Thirteen output slots: request_id as a Long, three DateTimes at positions 6
                    // to 8, and strings elsewhere, in the order of the cursor's column list.
                    IPBValue[] hold_11 = new IPBValue[]
                        {
                            l_request_id, ls_type, ls_addr_desc, ls_service_code, ls_request_code, ls_function_code,
                            ldt_request_time, ldt_due_time, ldt_status_time, ls_fin_ind, ls_officer_code, ls_provider_no, ls_status_code
                        };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, request,
                        new DBStatement(new DBOutputVarInfo[]
                            {
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false)
                            }, DBFetchDirection.Next),
                        new PBDataType[]
                        {
                            PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                            PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime,
                            PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
                        },
                        hold_11);
                    l_request_id = (PBLong)hold_11[0];
                    ls_type = (PBString)hold_11[1];
                    ls_addr_desc = (PBString)hold_11[2];
                    ls_service_code = (PBString)hold_11[3];
                    ls_request_code = (PBString)hold_11[4];
                    ls_function_code = (PBString)hold_11[5];
                    ldt_request_time = (PBDateTime)hold_11[6];
                    ldt_due_time = (PBDateTime)hold_11[7];
                    ldt_status_time = (PBDateTime)hold_11[8];
                    ls_fin_ind = (PBString)hold_11[9];
                    ls_officer_code = (PBString)hold_11[10];
                    ls_provider_no = (PBString)hold_11[11];
                    ls_status_code = (PBString)hold_11[12];
                    // if SQLCA.SQLCode = 0 then
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
                    {
                        // l_rec_cnt++
                        l_rec_cnt++;
                        // lds_request.request_id = l_request_id
                        lds_request.request_id = l_request_id;
                        // lds_request.finalised_ind = ls_fin_ind
                        lds_request.finalised_ind = ls_fin_ind;
                        // lds_request.request_datetime = ldt_request_time
                        lds_request.request_datetime = ldt_request_time;
                        // lds_request.due_datetime = ldt_due_time
                        lds_request.due_datetime = ldt_due_time;
                        // lds_request.status_datetime = ldt_status_time
                        lds_request.status_datetime = ldt_status_time;
                        // lds_request.address_desc = ls_addr_desc
                        lds_request.address_desc = ls_addr_desc;
                        // if not (isnull (ls_status_code) or ls_status_code = '') then
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_status_code) | ls_status_code == new PBString("")))
                        {
                            // lds_request.status_code = ls_status_code
                            lds_request.status_code = ls_status_code;
                            // Status name lookup, done only when the row has a non-empty status
                            // code. It runs on consultantcommon, and lds_request.status is set
                            // only when that select reports SQLCode 0.
                            IPBValue[] hold_12 = new IPBValue[] { ls_desc };
                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[]
                                    {
                                        "select status_name     from sr_status_types    where status_code = ",
                                        " "
                                    }, new IPBValue[] { ls_status_code }),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                new IPBValue[] { ls_status_code }, hold_12,
                                new PBDataType[] { PBDataType.String },
                                consultantcommon);
                            // On success, the status name replaces the code's description. On
                            // failure, lds_request.status is not assigned on this pass.
                            ls_desc = (PBString)hold_12[0];
                            // if consultantcommon.SQLCode = 0 then
                            if ((bool)(consultantcommon.SQLCode == (PBLong)0))
                            {
                                // lds_request.status = ls_desc
                                lds_request.status = ls_desc;
                            }
                        }
                        // ls_desc = ''
                        ls_desc = new PBString("");
                        // Describes the address type from sr_common_codes with code_type '36'. A
                        // null result is turned into an empty string before being stored.
                        IPBValue[] hold_13 = new IPBValue[] { ls_desc };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[]
                                {
                                    "select code_desc     from sr_common_codes    where code_type = '36'    and code_code = ",
                                    " "
                                }, new IPBValue[] { ls_type }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_type }, hold_13,
                            new PBDataType[] { PBDataType.String },
                            consultantcommon);
                        ls_desc = (PBString)hold_13[0];
                        // if isnull (ls_desc) then
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                        {
                            // ls_desc = ''
                            ls_desc = new PBString("");
                        }
                        // lds_request.address_type = ls_desc
                        lds_request.address_type = ls_desc;
                        // ls_desc = ''
                        ls_desc = new PBString("");
                        // Service name from sr_service_types. This value is stored as returned,
                        // with no null replacement, unlike the other lookups here.
                        IPBValue[] hold_14 = new IPBValue[] { ls_desc };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[]
                                {
                                    "select service_name     from sr_service_types    where service_code = ",
                                    " "
                                }, new IPBValue[] { ls_service_code }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_service_code }, hold_14,
                            new PBDataType[] { PBDataType.String },
                            consultantcommon);
                        ls_desc = (PBString)hold_14[0];
                        // lds_request.service_name = ls_desc
                        lds_request.service_name = ls_desc;
                        // ls_desc = ''
                        ls_desc = new PBString("");
                        // Request name is keyed by both the service and request codes. A null
                        // result becomes an empty string.
                        IPBValue[] hold_15 = new IPBValue[] { ls_desc };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[]
                                {
                                    "select request_name     from sr_request_types    where service_code = ",
                                    "    and request_code = ",
                                    " "
                                }, new IPBValue[] { ls_service_code, ls_request_code }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_service_code, ls_request_code }, hold_15,
                            new PBDataType[] { PBDataType.String },
                            consultantcommon);
                        ls_desc = (PBString)hold_15[0];
                        // if isnull (ls_desc) then
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                        {
                            // ls_desc = ''
                            ls_desc = new PBString("");
                        }
                        // lds_request.request_name = ls_desc
                        lds_request.request_name = ls_desc;
                        // ls_desc = ''
                        ls_desc = new PBString("");
                        // if not (isnull (ls_function_code) and ls_function_code = '') then
                        if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_function_code) & ls_function_code == new PBString("")))
                        {
                            // Function name is keyed by service, request and function codes on
                            // consultantcommon. A null result becomes an empty string. The else
                            // branch also stores an empty string.
                            IPBValue[] hold_16 = new IPBValue[] { ls_desc };
                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[]
                                    {
                                        "select function_name     from sr_request_fncts    where service_code = ",
                                        "    and request_code = ",
                                        "    and function_code = ",
                                        " "
                                    }, new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }),
                                    new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                                new IPBValue[] { ls_service_code, ls_request_code, ls_function_code }, hold_16,
                                new PBDataType[] { PBDataType.String },
                                consultantcommon);
                            ls_desc = (PBString)hold_16[0];
                            // if isnull (ls_desc) then
                            if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                            {
                                // ls_desc = ''
                                ls_desc = new PBString("");
                            }
                        }
                        else
                        {
                            // ls_desc = ''
                            ls_desc = new PBString("");
                        }
                        // lds_request.function_name = ls_desc
                        lds_request.function_name = ls_desc;
                        // ls_desc = ''
                        ls_desc = new PBString("");
                        // Fetches the responsible officer's surname and given names into
                        // ls_surname and ls_given_names. These variables are free to reuse because
                        // the name cursor has already finished.
                        IPBValue[] hold_17 = new IPBValue[] { ls_surname, ls_given_names };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[]
                                {
                                    "select surname,given_names     from sr_responsible    where responsible_code = ",
                                    " "
                                }, new IPBValue[] { ls_officer_code }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_officer_code }, hold_17,
                            new PBDataType[] { PBDataType.String, PBDataType.String },
                            consultantcommon);
                        // Nulls are replaced before concatenating, since a null operand would make
                        // the whole PowerBuilder string expression null. Trim then removes the
                        // separator when one part is empty. For example, given names '' and
                        // surname 'Lee' become ' Lee' and then 'Lee'.
                        ls_surname = (PBString)hold_17[0];
                        ls_given_names = (PBString)hold_17[1];
                        // if isnull (ls_surname) then
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_surname))
                        {
                            // ls_surname = ''
                            ls_surname = new PBString("");
                        }
                        // if isnull (ls_given_names) then
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_given_names))
                        {
                            // ls_given_names = ''
                            ls_given_names = new PBString("");
                        }
                        // ls_desc = trim (ls_given_names + ' ' + ls_surname)
                        ls_desc = PBSystemFunctions.Trim(ls_given_names + new PBString(" ") + ls_surname);
                        // lds_request.officer_responsible_name = ls_desc
                        lds_request.officer_responsible_name = ls_desc;
                        // ls_desc = ''
                        ls_desc = new PBString("");
                        // Provider name from sr_providers for the row's provider number. A null
                        // result becomes an empty string.
                        IPBValue[] hold_18 = new IPBValue[] { ls_desc };
                        PBSQL.Select(PBSession.CurrentSession.rtthis,
                            new DBStatement(new DBStatement(new string[]
                                {
                                    "select provider_name     from sr_providers    where provider_no = ",
                                    " "
                                }, new IPBValue[] { ls_provider_no }),
                                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
                            new IPBValue[] { ls_provider_no }, hold_18,
                            new PBDataType[] { PBDataType.String },
                            consultantcommon);
                        ls_desc = (PBString)hold_18[0];
                        // if isnull (ls_desc) then
                        if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                        {
                            // ls_desc = ''
                            ls_desc = new PBString("");
                        }
                        // lds_request.provider_name = ls_desc
                        lds_request.provider_name = ls_desc;
                        // ls_desc = ''
                        ls_desc = new PBString("");
                        // ls_request_desc = ''
                        ls_request_desc = new PBString("");
                        /* select cursor "req_desc" declaration */
                        req_desc = new DBCursor("__DBVARPrefix_c3", new string[]
                            {
                                "select part_text from sr_req_det_texts    where request_id = ",
                                " order by request_id,part_no asc "
                            }, new IPBValue[] { l_request_id }, consultantcommon);
                        // Reads the request's text parts from sr_req_det_texts in part_no order on
                        // consultantcommon, so they can be concatenated into one description.
                        PBSQL.Open(PBSession.CurrentSession.rtthis, req_desc);
                        // Each successful fetch appends its part to ls_request_desc, with null
                        // parts treated as empty. The finished text is passed through
                        // f_encode_base64_string before being stored as request_description.
                        do
                        {
                            IPBValue[] hold_19 = new IPBValue[] { ls_desc };
                            PBSQL.Fetch(PBSession.CurrentSession.rtthis, req_desc,
                                new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                                new PBDataType[] { PBDataType.String },
                                hold_19);
                            // The loop test reads consultantcommon.SQLCode, the transaction this
                            // cursor runs on. The outer request loop still tests sqlca.
                            ls_desc = (PBString)hold_19[0];
                            // if consultantcommon.SQLCode = 0 then
                            if ((bool)(consultantcommon.SQLCode == (PBLong)0))
                            {
                                // if isnull (ls_desc) then
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_desc))
                                {
                                    // ls_desc = ''
                                    ls_desc = new PBString("");
                                }
                                // ls_request_desc += ls_desc
                                ls_request_desc += ls_desc;
                            }
                        }
                        while ((bool)!(consultantcommon.SQLCode != (PBLong)0));
                        /* select cursor "req_desc" close */
                        PBSQL.Close(PBSession.CurrentSession.rtthis, req_desc);
                        // lds_request.request_description = f_encode_base64_string (ls_request_desc)
                        lds_request.request_description = c__f_encode_base64_string.f_encode_base64_string(ls_request_desc);
                        // ls_request_desc = ''
                        ls_request_desc = new PBString("");
                        // ls_desc = ''
                        ls_desc = new PBString("");
                        // ls_request_id = string (l_request_id)
                        ls_request_id = PBSystemFunctions.String((PBAny)l_request_id);
                        /* select cursor "req_com" declaration */
                        req_com = new DBCursor("__DBVARPrefix_c4", new string[]
                            {
                                "   select sr_comments.key_date,sr_comments.key_time,sr_comments.responsible_code,sr_comments.comment_txt,sr_responsible.surname,sr_responsible.given_names    from sr_comments,sr_responsible    where sr_comments.responsible_code = sr_responsible.responsible_code    and sr_comments.key_code = ",
                                "    and sr_comments.key_class = 'R'    order by sr_comments.key_time desc "
                            }, new IPBValue[] { ls_request_id }, consultantcommon);
                        // Comments for this request have key_class 'R' and key_code equal to the
                        // request id as a string. They are joined to sr_responsible for the
                        // author's name and ordered newest first by key_time.
                        PBSQL.Open(PBSession.CurrentSession.rtthis, req_com);
                        do
                        {
                            IPBValue[] hold_20 = new IPBValue[] { ldt_key_date, ldt_key_time, ls_responsible_code, ls_com_txt, ls_com_surname, ls_com_given_names };
                            PBSQL.Fetch(PBSession.CurrentSession.rtthis, req_com,
                                new DBStatement(new DBOutputVarInfo[]
                                    {
                                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                                    }, DBFetchDirection.Next),
                                new PBDataType[] { PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
                                hold_20);
                            // key_date and key_time both arrive as DateTimes. Only the date part
                            // of the first and the time part of the second are used below.
                            ldt_key_date = (PBDateTime)hold_20[0];
                            ldt_key_time = (PBDateTime)hold_20[1];
                            ls_responsible_code = (PBString)hold_20[2];
                            ls_com_txt = (PBString)hold_20[3];
                            ls_com_surname = (PBString)hold_20[4];
                            ls_com_given_names = (PBString)hold_20[5];
                            // if consultantcommon.SQLCode = 0 then
                            if ((bool)(consultantcommon.SQLCode == (PBLong)0))
                            {
                                // Date() keeps the calendar part, which is formatted as
                                // 'dd-mmm-yy' and starts this comment's header line.
                                ld_key_date = PBSystemFunctions.Date((PBAny)ldt_key_date);
                                // ls_request_desc += string (ld_key_date, 'dd-mmm-yy')
                                ls_desc = PBSystemFunctions.String((PBAny)ld_key_date, new PBString("dd-mmm-yy"));
                                ls_request_desc += ls_desc;
                                // Time() keeps the clock part, formatted as 'hh:mm AM/PM' after '
                                // @ '. For example, 14:30 is written as 02:30 PM.
                                lt_key_time = PBSystemFunctions.Time((PBAny)ldt_key_time);
                                // ls_request_desc = ls_request_desc + ' @ ' + string (lt_key_time, 'hh:mm AM/PM')
                                ls_desc = PBSystemFunctions.String((PBAny)lt_key_time, new PBString("hh:mm AM/PM"));
                                // Header is built in pieces: date, then ' @ ' and time. The author
                                // and text are added below.
                                ls_request_desc = ls_request_desc + new PBString(" @ ") + ls_desc;
                                // if isnull (ls_com_surname) then
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_com_surname))
                                {
                                    // ls_com_surname = ''
                                    ls_com_surname = new PBString("");
                                }
                                // if isnull (ls_com_given_names) then
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_com_given_names))
                                {
                                    // ls_com_given_names = ''
                                    ls_com_given_names = new PBString("");
                                }
                                // Null text is replaced with an empty string so the concatenation
                                // below is not turned null.
                                if ((bool)PBSystemFunctions.IsNull((PBAny)ls_com_txt))
                                {
                                    ls_com_txt = new PBString("");
                                }
                                // ls_request_desc = ls_request_desc + ' by ' + ls_com_given_names + ' ' + ls_com_surname + '~r~n' + ls_com_txt + '~r~n'
                                ls_request_desc = ls_request_desc + new PBString(" by ") + ls_com_given_names + new PBString(" ") + ls_com_surname + new PBString("\r\n") + ls_com_txt + new PBString("\r\n");
                            }
                        }
                        while ((bool)!(consultantcommon.SQLCode != (PBLong)0));
                        /* select cursor "req_com" close */
                        PBSQL.Close(PBSession.CurrentSession.rtthis, req_com);
                        // lds_request.request_comments = f_encode_base64_string (ls_request_desc)
                        lds_request.request_comments = c__f_encode_base64_string.f_encode_base64_string(ls_request_desc);
                        // lds_address.req_dets[l_rec_cnt] = lds_request
                        ((PBArray)lds_address.req_dets)[lds_address.req_dets.Extend((int)l_rec_cnt)] = PBSystemFunctions.PBClone(lds_request);
                    }
                }
                while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0));
                /* select cursor "request" close */
                PBSQL.Close(PBSession.CurrentSession.rtthis, request);
            }
            // Counter reset before the facility cursor, so fac_dets starts at index 1.
            l_rec_cnt = (PBLong)0;
            // if lb_access = true then
            if ((bool)(lb_access == new PBBoolean(true)))
            {
                /* select cursor "facility" declaration */
                facility = new DBCursor("__DBVARPrefix_c6", new string[]
                    {
                        "select facility_no,facility_id,facility_name,c.code_desc,facility_desc    from sr_new_facility f left outer join sr_common_codes c on f.facility_type = c.code_code and c.code_type = '37'    where address_id = ",
                        " "
                    }, new IPBValue[] { address_id }, c__traveller.GetCurrentApplication().sqlca);
                // Facilities at the address. The left outer join to sr_common_codes with code_type
                // '37' keeps facilities whose type has no matching code, and for those the type
                // description is null.
                PBSQL.Open(PBSession.CurrentSession.rtthis, facility);
                do
                {
                    IPBValue[] hold_21 = new IPBValue[] { ls_fac_no, l_facility_key, ls_fac_name, ls_facility_type, ls_fac_desc };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, facility,
                        new DBStatement(new DBOutputVarInfo[]
                            {
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                            }, DBFetchDirection.Next),
                        new PBDataType[] { PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String },
                        hold_21);
                    // Hold slot 1 is the Long facility_id, stored as the facility key. The other
                    // four slots are strings.
                    ls_fac_no = (PBString)hold_21[0];
                    l_facility_key = (PBLong)hold_21[1];
                    ls_fac_name = (PBString)hold_21[2];
                    ls_facility_type = (PBString)hold_21[3];
                    ls_fac_desc = (PBString)hold_21[4];
                    // if SQLCA.SQLCode = 0 then
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0))
                    {
                        // l_rec_cnt++
                        l_rec_cnt++;
                        // lds_facility.facility_id = l_facility_key
                        lds_facility.facility_id = l_facility_key;
                        // lds_facility.facility_no = ls_fac_no
                        lds_facility.facility_no = ls_fac_no;
                        // lds_facility.facility_name = ls_fac_name
                        lds_facility.facility_name = ls_fac_name;
                        // lds_facility.facility_type = ls_facility_type
                        lds_facility.facility_type = ls_facility_type;
                        // lds_facility.facility_desc = ls_fac_desc
                        lds_facility.facility_desc = ls_fac_desc;
                        // lds_address.fac_dets[l_rec_cnt] = lds_facility
                        ((PBArray)lds_address.fac_dets)[lds_address.fac_dets.Extend((int)l_rec_cnt)] = PBSystemFunctions.PBClone(lds_facility);
                    }
                }
                while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBLong)0));
                /* select cursor "facility" close */
                PBSQL.Close(PBSession.CurrentSession.rtthis, facility);
            }
            // lstr_db_result = ws_connect_prop_sys ( )
            lstr_db_result = PBSystemFunctions.PBClone(ws_connect_prop_sys());
            // l_s2 is the status of the property-system connection and is checked twice below.
            // istr_property_sys, tested next, is read only after ws_connect_prop_sys has run.
            l_s2 = lstr_db_result.ws_status;
            // if istr_property_sys = 'P' then
            if ((bool)(istr_property_sys == new PBString("P")))
            {
                // lb_access = f_rs_chk_if_able ('TRAVELLER', 'VIEW', 'PROP', ls_security_group)
                lb_access = c__f_rs_chk_if_able.f_rs_chk_if_able(new PBString("TRAVELLER"), new PBString("VIEW"), new PBString("PROP"), ls_security_group);
                // if lb_access = true then
                if ((bool)(lb_access == new PBBoolean(true)))
                {
                    // l_alias_cnt = of_get_alias_cnt (ls_property_no)
                    l_alias_cnt = of_get_alias_cnt(ls_property_no);
                }
                // if lb_access = true then
                if ((bool)(lb_access == new PBBoolean(true)))
                {
                    // l_attrib_cnt = of_get_attrib_cnt (ls_property_no)
                    l_attrib_cnt = of_get_attrib_cnt(ls_property_no);
                }
                // if lb_access = true then
                if ((bool)(lb_access == new PBBoolean(true)))
                {
                    // l_assoc_cnt = of_get_addr_assoc_cnt (address_id, ll_address_ctr, ls_property_no)
                    l_assoc_cnt = of_get_addr_assoc_cnt(address_id, ll_address_ctr, ls_property_no);
                }
            }
            else
            {
                // l_alias_cnt = 0
                l_alias_cnt = (PBLong)0;
                // l_attrib_cnt = 0
                l_attrib_cnt = (PBLong)0;
                // l_assoc_cnt = 0
                l_assoc_cnt = (PBLong)0;
            }
            // lds_address.alias_cnt = l_alias_cnt
            lds_address.alias_cnt = l_alias_cnt;
            // lds_address.assoc_cnt = l_assoc_cnt
            lds_address.assoc_cnt = l_assoc_cnt;
            // lds_address.attrib_cnt = l_attrib_cnt
            lds_address.attrib_cnt = l_attrib_cnt;
            // if l_s2 = 0 then
            if ((bool)(l_s2 == (PBLong)0))
            {
                // if istr_property_sys = 'P' and l_name_ctr > 0 then
                if ((bool)(istr_property_sys == new PBString("P") & l_name_ctr > (PBLong)0))
                {
                    // l_rec_cnt = 0
                    l_rec_cnt = (PBLong)0;
                    /* select cursor "alias_cur" declaration */
                    alias_cur = new DBCursor("__DBVARPrefix_c5", new string[]
                        {
                            "select key1 from nucassociation where association_type = 'AniProp' and key2 = ",
                            " "
                        }, new IPBValue[] { ll_address_ctr }, proptransobj);
                    // Collects animal keys (key1) from nucassociation rows of type 'AniProp' whose
                    // key2 is the address_ctr, on proptransobj. This runs only when l_s2 is 0, the
                    // property system is 'P', and l_name_ctr from the name loop is above 0.
                    PBSQL.Open(PBSession.CurrentSession.rtthis, alias_cur);
                    do
                    {
                        IPBValue[] hold_22 = new IPBValue[] { l_animal_key };
                        PBSQL.Fetch(PBSession.CurrentSession.rtthis, alias_cur,
                            new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next),
                            new PBDataType[] { PBDataType.Long },
                            hold_22);
                        // Only successful fetches append to lia_arr, so its upper bound equals the
                        // number of associated animals.
                        l_animal_key = (PBLong)hold_22[0];
                        // if proptransobj.SQLCode = 0 then
                        if ((bool)(proptransobj.SQLCode == (PBLong)0))
                        {
                            // l_rec_cnt++
                            l_rec_cnt++;
                            // lia_arr[l_rec_cnt] = l_animal_key
                            ((PBArray)lia_arr)[lia_arr.Extend((int)l_rec_cnt)] = l_animal_key;
                        }
                    }
                    while ((bool)!(proptransobj.SQLCode != (PBLong)0));
                    /* select cursor "alias_cur" close */
                    PBSQL.Close(PBSession.CurrentSession.rtthis, alias_cur);
                    // if upperbound (lia_arr) > 0 then
                    if ((bool)(PBSystemFunctions.UpperBound((PBAny)lia_arr) > (PBLong)0))
                    {
                        // Second phase: each collected key gets its own detail select on
                        // proptransobj. Because the association cursor is already closed, these
                        // selects cannot disturb its loop test. The loop index doubles as the
                        // animal_dets slot.
                        for (l_rec_cnt = (PBLong)1; (bool)(l_rec_cnt <= PBSystemFunctions.UpperBound((PBAny)lia_arr)); l_rec_cnt += (PBLong)1)
                        {
                            // l_animal_key = lia_arr[l_rec_cnt]
                            l_animal_key = (PBLong)((PBArray)lia_arr)[l_rec_cnt];
                            // Twelve output slots. The date of birth is a DateTime and the age is
                            // a Long; the rest are strings. Their order must match the aliased
                            // columns of the select below.
                            IPBValue[] hold_23 = new IPBValue[]
                                {
                                    ls_animal_type, ls_licence_no, ldt_dob, l_age, ls_status, ls_animal_name,
                                    ls_desexed, ls_breed, ls_colour, ls_class, ls_gender, ls_chip_no
                                };
                            // ISNULL gives licence and chip numbers '' and date of birth and age 0
                            // when missing. The age is the difference in years between the birth
                            // date and now. Gender 'M' becomes 'Male', 'F' becomes 'Female', and
                            // anything else becomes null.
                            PBSQL.Select(PBSession.CurrentSession.rtthis,
                                new DBStatement(new DBStatement(new string[]
                                    {
                                        "select 'Animal Type' = animal_type,'Licence No' = ISNULL (licence_no,''),'DOB' = ISNULL (ani.date_of_birth,0),'Age' = ISNULL (datediff (Year,ani.date_of_birth,getdate ()),0)  ,'Status' = disposal_desc,'Animal Name' = animal_name,'DeSexed' = desexed,'Breed' = brd.description,'Colour' = clr.description,'Class' = cla.description   ,'Gender' = (case ani.gender when 'M' then 'Male' when 'F' then 'Female' else Null end)  ,'Chip No' = ISNULL (chip_no,'')    from animaster ani with (nolock)   left outer join nucdescriptor clr with (nolock)on clr.descriptor_type = '#aniclr' and clr.descriptor_value = colour_desc    left outer join nucdescriptor brd with (nolock)ON brd.descriptor_type = '#anibrd' AND brd.descriptor_value = breed_desc    left outer join nucdescriptor cla with (nolock)ON cla.descriptor_type = '#anicls' AND cla.descriptor_value = animal_class    where ani.animal_ctr = ",
                                        " "
                                    }, new IPBValue[] { l_animal_key }),
                                    new DBOutputVarInfo[]
                                    {
                                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false),
                                        new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
                                    }),
                                new IPBValue[] { l_animal_key }, hold_23,
                                new PBDataType[]
                                {
                                    PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.Long,
                                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String,
                                    PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
                                },
                                proptransobj);
                            ls_animal_type = (PBString)hold_23[0];
                            ls_licence_no = (PBString)hold_23[1];
                            // Date() strips the time from the DateTime date of birth before it is
                            // stored, and the age is stored as its string form. For example, an
                            // age of 7 is stored as '7'.
                            ldt_dob = (PBDateTime)hold_23[2];
                            l_age = (PBLong)hold_23[3];
                            ls_status = (PBString)hold_23[4];
                            ls_animal_name = (PBString)hold_23[5];
                            ls_desexed = (PBString)hold_23[6];
                            ls_breed = (PBString)hold_23[7];
                            ls_colour = (PBString)hold_23[8];
                            ls_class = (PBString)hold_23[9];
                            ls_gender = (PBString)hold_23[10];
                            ls_chip_no = (PBString)hold_23[11];
                            // if proptransobj.SQLCode = 0 then
                            if ((bool)(proptransobj.SQLCode == (PBLong)0))
                            {
                                // lds_animal.animal_no = string (l_animal_key)
                                lds_animal.animal_no = PBSystemFunctions.String((PBAny)l_animal_key);
                                // lds_animal.animal_type = ls_animal_type
                                lds_animal.animal_type = ls_animal_type;
                                // lds_animal.licence_no = ls_licence_no
                                lds_animal.licence_no = ls_licence_no;
                                // lds_animal.dob = date (ldt_dob)
                                lds_animal.dob = PBSystemFunctions.Date((PBAny)ldt_dob);
                                // lds_animal.age = string (l_age)
                                lds_animal.age = PBSystemFunctions.String((PBAny)l_age);
                                // lds_animal.status = ls_status
                                lds_animal.status = ls_status;
                                // lds_animal.animal_name = ls_animal_name
                                lds_animal.animal_name = ls_animal_name;
                                // lds_animal.desexed = ls_desexed
                                lds_animal.desexed = ls_desexed;
                                // lds_animal.breed = ls_breed
                                lds_animal.breed = ls_breed;
                                // lds_animal.colour = ls_colour
                                lds_animal.colour = ls_colour;
                                // lds_animal.class = ls_class
                                lds_animal.@class = ls_class;
                                // lds_animal.gender = ls_gender
                                lds_animal.gender = ls_gender;
                                // lds_animal.chip_no = ls_chip_no
                                lds_animal.chip_no = ls_chip_no;
                                // lds_address.animal_dets[l_rec_cnt] = lds_animal
                                ((PBArray)lds_address.animal_dets)[lds_address.animal_dets.Extend((int)l_rec_cnt)] = PBSystemFunctions.PBClone(lds_animal);
                            }
                        }
                    }
                }
            }
            // if l_s2 = 0 then
            if ((bool)(l_s2 == (PBLong)0))
            {
                // if istr_property_sys = 'P' and ls_property_no <> '' then
                if ((bool)(istr_property_sys == new PBString("P") & ls_property_no != new PBString("")))
                {
                    // ls_map_key = f_rs_get_intramaps_mapkey (ls_property_no, proptransobj)
                    ls_map_key = c__f_rs_get_intramaps_mapkey.f_rs_get_intramaps_mapkey(ls_property_no, proptransobj);
                }
                else
                {
                    // ls_map_key = ''
                    ls_map_key = new PBString("");
                }
            }
            // lds_address.mapkey = ls_map_key
            lds_address.mapkey = ls_map_key;
            // ll_ret = pos (ls_db, 'database')
            ll_ret = PBSystemFunctions.Pos(ls_db, new PBString("database"));
            // if ll_ret = 0 then
            if ((bool)(ll_ret == (PBLong)0))
            {
                // disconnect using sqlca;
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // disconnect using consultantcommon;
            PBSQL.Stop(PBSession.CurrentSession.rtthis, consultantcommon);
        }
        // Both the failed-login path and the normal path end here. On the normal path, the map key
        // has already been set from the mapkey function when l_s2 is 0, the property system is 'P'
        // and a property number exists. sqlca and consultantcommon have also been disconnected as
        // described above.
        return lds_address;
    }
}
