/*
 * Creates or reuses an address record and reports the outcome in a c__ws_result. The result's
 * status holds an address id or -1, and its message holds "success" or the database error text.
 * The code reads a flag from sr_parameters, normalises the street, type and locality text through
 * helper functions, and swaps the raw inputs for their codes wherever the code tables have a
 * match. Depending on the flag and the house number, it resolves a street id either with a cursor
 * over sr_street_detail or with f_rs_get_street_id, then checks whether the address already
 * exists. A match only has an empty property number filled in; otherwise a new id is allocated, a
 * row is inserted into sr_new_address and f_rs_create_udfs is called. All SQL runs on the
 * application's shared sqlca transaction.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("f_create_new_address", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public class c__f_create_new_address : PBFunction_Object
{
    /// <summary>
    /// Failures are reported through the returned object's status and message rather than thrown;
    /// callers should check ws_status for -1.
    /// </summary>
    [PBFunction("f_create_new_address", PBModifier.None, PBFunctionType.Function)]
    public static c__ws_result f_create_new_address(PBLong a_street_id, PBString a_house_no, PBString a_suffix, PBString a_street, PBString a_type, PBString a_locality, PBString a_pcode, PBString a_prop_no, PBString a_road_type, PBString a_x_coord, PBString a_y_coord)
    {
        // Ends up holding either the id of an address that already exists or a newly allocated id.
        PBLong el_address_id = PBLong.DefaultValue;
        PBLong el_street_id = PBLong.DefaultValue;
        // Positive when f_rs_chk_addr_all finds a matching address; it is also forced to 0 when
        // the duplicate check is skipped.
        PBLong el_exists = PBLong.DefaultValue;
        // The street id written into the new row, clamped to 0 when no street was resolved.
        PBLong el_loop = PBLong.DefaultValue;
        PBInt li_hse_no = PBInt.DefaultValue;
        PBString ls_street_name = PBString.DefaultValue;
        // Receives the sys_property flag; only the values "Z" and "S" change the path taken below.
        PBString ls_temp = PBString.DefaultValue;
        // Shared target for the three code lookups, so each select overwrites the previous result.
        PBString ls_temp_name = PBString.DefaultValue;
        PBString ls_temp_type = PBString.DefaultValue;
        PBString ls_temp_locality = PBString.DefaultValue;
        PBString ls_house_no = PBString.DefaultValue;
        PBString ls_suffix = PBString.DefaultValue;
        PBString ls_street = PBString.DefaultValue;
        PBString ls_type = PBString.DefaultValue;
        PBString ls_locality = PBString.DefaultValue;
        PBString ls_pcode = PBString.DefaultValue;
        // The street-detail fields stay at their defaults unless a street id is resolved and its
        // sr_street_detail row is read.
        PBString ls_municip = PBString.DefaultValue;
        PBString ls_prop_no = PBString.DefaultValue;
        PBString ls_road_type = PBString.DefaultValue;
        PBString ls_road_resp = PBString.DefaultValue;
        PBString ls_melway_ref = PBString.DefaultValue;
        PBString ls_melway_map = PBString.DefaultValue;
        PBString ls_site_prop_no = PBString.DefaultValue;
        PBString ls_x_coord = PBString.DefaultValue;
        PBString ls_y_coord = PBString.DefaultValue;
        PBBoolean alert_created = PBBoolean.DefaultValue;
        // Created through the current session so the runtime builds the object rather than a plain
        // constructor.
        c__ws_result ls_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        DBCursor lds_unique = null;
        IPBValue[] lv_values;

        // The inputs are copied into locals because ls_street, ls_type and ls_locality are later
        // replaced by their codes.
        ls_house_no = a_house_no;
        ls_suffix = a_suffix;
        ls_street = a_street;
        ls_type = a_type;
        ls_locality = a_locality;
        ls_pcode = a_pcode;
        ls_prop_no = a_prop_no;
        ls_road_type = a_road_type;
        ls_x_coord = a_x_coord;
        ls_y_coord = a_y_coord;
        alert_created = new PBBoolean(false);

        // A null or empty house number becomes "0", which is what the street-only check further
        // down compares against.
        if ((bool)(PBSystemFunctions.IsNull(ls_house_no) | ls_house_no == ""))
        {
            ls_house_no = "0";
        }
        // get the system property flag
        lv_values = new IPBValue[]{ls_temp};
        // A singleton select with no WHERE clause, so the flag is taken from the row sr_parameters
        // returns.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new DBStatement(new string[]{"select sys_property " 
                                                                                 +"    from sr_parameters "}, 
                                                                    null),
                                                    new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
                                    null, 
                                    lv_values,
                                    new PBDataType[]{PBDataType.String},
                                    c__traveller.GetCurrentApplication().sqlca);
        ls_temp = (PBString)lv_values[0];
        // ensure we only use the correct case for street etc
        ls_street_name = c__f_rs_get_str_name.f_rs_get_str_name(ls_street);
        ls_temp_type = c__f_rs_get_str_type.f_rs_get_str_type(ls_type);
        ls_temp_locality = c__f_rs_get_str_locality.f_rs_get_str_locality(ls_locality);
        // look up the codes for street, type and locality
        lv_values = new IPBValue[]{ls_temp_name};
        // Looks up the street code by the raw street text passed as a bound value; for example, a
        // matching name turns ls_street into the trimmed code from sr_unique_street.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new DBStatement(new string[]{"select street_code " 
                                                                                 +"    from sr_unique_street" 
                                                                                 +"    WHERE street_name = ",
                                                                                 " "}, 
                                                                    new IPBValue[]{ls_street}),
                                                    new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
                                    new IPBValue[]{ls_street},
                                    lv_values,
                                    new PBDataType[]{PBDataType.String},
                                    c__traveller.GetCurrentApplication().sqlca);
        ls_temp_name = (PBString)lv_values[0];
        // SQLCode 0 means a row was returned; on no row or an error, ls_street keeps the caller's
        // text.
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
        {
            {
                ls_street = PBSystemFunctions.Trim(ls_temp_name);
            }
        }
        lv_values = new IPBValue[]{ls_temp_name};
        // Same pattern as the street lookup, mapping the type text to a type_code from
        // sr_street_type.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new DBStatement(new string[]{"select type_code " 
                                                                                 +"    from sr_street_type" 
                                                                                 +"    WHERE type_name = ",
                                                                                 " "}, 
                                                                    new IPBValue[]{ls_type}),
                                                    new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
                                    new IPBValue[]{ls_type},
                                    lv_values,
                                    new PBDataType[]{PBDataType.String},
                                    c__traveller.GetCurrentApplication().sqlca);
        ls_temp_name = (PBString)lv_values[0];
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
        {
            {
                ls_type = PBSystemFunctions.Trim(ls_temp_name);
            }
        }
        lv_values = new IPBValue[]{ls_temp_name};
        // Same pattern again for locality, using sr_locality.
        PBSQL.Select(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new DBStatement(new string[]{"select locality_code " 
                                                                                 +"    from sr_locality" 
                                                                                 +"    WHERE locality_name = ",
                                                                                 " "}, 
                                                                    new IPBValue[]{ls_locality}),
                                                    new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
                                    new IPBValue[]{ls_locality},
                                    lv_values,
                                    new PBDataType[]{PBDataType.String},
                                    c__traveller.GetCurrentApplication().sqlca);
        ls_temp_name = (PBString)lv_values[0];
        if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
        {
            {
                ls_locality = PBSystemFunctions.Trim(ls_temp_name);
            }
        }
        // find street now
        if ((bool)((ls_temp == "Z" | ls_temp == "S") 
           & ls_house_no == "0"))
        {
            // find a unique street
            if ((bool)(ls_street != "" 
               & ls_type != "" 
               & ls_locality != ""))
            {
                // Type and locality each appear twice in the query text, so the bound value list
                // repeats them in the same order as the gaps: street, type, type, locality,
                // locality.
                lds_unique = new DBCursor("__DBVARPrefix_c1",
                                          new string[]{"   select street_id" +
                                                       "    from sr_street_detail w" + 
                                                       "    where w.street_code = ",
                                                       "    and ((w.type_code = ",
                                                       ")OR (",
                                                       " = ''))" +
                                                       "   and ((w.locality_code = ",
                                                       ")OR (",
                                                       " = ''))"}, 
                                          new IPBValue[]{ls_street,
                                                        ls_type,
                                                        ls_type,
                                                        ls_locality,
                                                        ls_locality}, 
                                          c__traveller.GetCurrentApplication().sqlca);
                if (lds_unique == null)
                {
                    lds_unique = new DBCursor("__DBVARPrefix_c1",
                                              new string[]{"   select street_id" +
                                                           "    from sr_street_detail w" + 
                                                           "    where w.street_code = ",
                                                           "    and ((w.type_code = ",
                                                           ")OR (",
                                                           " = ''))" +
                                                           "   and ((w.locality_code = ",
                                                           ")OR (",
                                                           " = ''))"}, 
                                              new IPBValue[]{ls_street,
                                                            ls_type,
                                                            ls_type,
                                                            ls_locality,
                                                            ls_locality}, 
                                              c__traveller.GetCurrentApplication().sqlca);
                }
                // Only one fetch is made, so when several streets match, the first row returned
                // wins; the query has no ORDER BY.
                PBSQL.Open(PBSession.CurrentSession.rtthis, lds_unique);
                lv_values = new IPBValue[]{el_street_id};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, 
                                    lds_unique,
                                    new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(
                                                                        false
                                                                    )}, DBFetchDirection.Next),
                                    new PBDataType[]{PBDataType.Long},
                                    lv_values); 
                el_street_id = (PBLong)lv_values[0];
                // Any nonzero SQLCode, whether no row or an error, leaves the street unresolved as
                // 0.
                if (c__traveller.GetCurrentApplication().sqlca.SQLCode != 0)
                {
                    {
                        el_street_id = new PBLong(0);
                    }
                }
                // The cursor is closed inside this branch, so it is only ever opened and closed
                // here.
                PBSQL.Close(PBSession.CurrentSession.rtthis, lds_unique);
            }
            else
            {
                el_street_id = new PBLong(0);
            }
        }
        else
        {
            // found so get the id
            el_street_id = c__f_rs_get_street_id.f_rs_get_street_id(ls_street , 
                                                                ls_type , 
                                                                ls_locality , 
                                                                "" , 
                                                                ls_house_no); 
            li_hse_no = PBSystemFunctions.Integer(ls_house_no);
            if ((bool)((ls_house_no == "")))
            {
                ls_house_no = "0";
            }
        }
        // Zero or negative results from either lookup are both stored as 0 in el_loop.
        if ((bool)(el_street_id > 0))
        {
            // OK
            el_loop = el_street_id;
        }
        else
        {
            el_loop = new PBLong(0);
        }
        // With flag "S" and a supplied x coordinate the duplicate check is skipped, so a new
        // address is always created.
        if ((bool)((ls_temp == "S") & (ls_x_coord != "")))
        {
            // we are assuming this is a valid coordinate
            el_exists = new PBLong(0);
        }
        else
        {
            // check if the address already exists
            el_exists = c__f_rs_chk_addr_all.f_rs_chk_addr_all(ls_house_no, ls_suffix, 
                                                                        ls_street_name, 
                                                                        ls_temp_type, 
                                                                        ls_temp_locality); 
        }
        if ((bool)(el_exists > 0))
        {
            // already exists so do not create
            el_address_id = el_exists;
            // update property number if not there since we have found a match
            if ((bool)(!(PBSystemFunctions.IsNull(ls_prop_no) | ls_prop_no == "")))
            {
                lv_values = new IPBValue[]{ls_site_prop_no};
                // Reads the property number already stored on the matched address.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new DBStatement(new string[]{"select property_no " 
                                                                                 +"    from sr_new_address" 
                                                                                 +"    where address_id = ",
                                                                                 " "}, 
                                                                    new IPBValue[]{el_address_id}),
                                                    new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
                                    new IPBValue[]{el_address_id},
                                    lv_values,
                                    new PBDataType[]{PBDataType.String},
                                    c__traveller.GetCurrentApplication().sqlca);
                ls_site_prop_no = (PBString)lv_values[0];
                // A stored property number is never overwritten; the update happens only when it
                // is null or empty.
                if ((bool)(PBSystemFunctions.IsNull(ls_site_prop_no) | ls_site_prop_no == ""))
                {
                    // AutoCommit is switched off so that the update is committed or rolled back
                    // explicitly according to its SQLCode.
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                    lv_values = new IPBValue[]{ls_prop_no,
                                                el_address_id};
                    PBSQL.Update(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new string[]{"update sr_new_address" 
                                                                 +"    set property_no = ",
                                                                 "    where address_id = ",
                                                                 " "}, 
                                                    lv_values), 
                                    lv_values,
                                    c__traveller.GetCurrentApplication().sqlca);
                    if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
                    {
                        {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                    else
                    {
                        PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    }
                }
            }
            // The existing id and "success" are returned even if the property number update was
            // rolled back.
            ls_ws_result.ws_status = el_address_id;
            ls_ws_result.ws_message = new PBString("success");
        }
        else
        {
            // do not already exist, so we can create
            // we need the municip code
            el_address_id = c__f_rs_set_addr_no.f_rs_set_addr_no();
            // Without a street, municip and the other detail fields stay at their defaults, and
            // ls_road_type keeps the caller's a_road_type because it is only overwritten here.
            if ((bool)((el_loop > 0)))
            {
                // lookup the street details
                lv_values = new IPBValue[]{ls_municip,
                                            ls_melway_ref,
                                            ls_melway_map,
                                            ls_road_type,
                                            ls_road_resp};
                // Reads five columns of the street's sr_street_detail row; the output order
                // matches the five variables assigned below.
                PBSQL.Select(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new DBStatement(new string[]{"select municip_code,melway_ref,melway_map,road_type_code,road_resp_code " 
                                                                                 +"    from sr_street_detail" 
                                                                                 +"    where street_id = ",
                                                                                 " "}, 
                                                                    new IPBValue[]{el_street_id}),
                                                    new DBOutputVarInfo[]{new DBOutputVarInfo(false),
                                                                          new DBOutputVarInfo(false),
                                                                          new DBOutputVarInfo(false),
                                                                          new DBOutputVarInfo(false),
                                                                          new DBOutputVarInfo(false)}), 
                                    new IPBValue[]{el_street_id},
                                    lv_values,
                                    new PBDataType[]{PBDataType.String,
                                                    PBDataType.String,
                                                    PBDataType.String,
                                                    PBDataType.String,
                                                    PBDataType.String},
                                    c__traveller.GetCurrentApplication().sqlca);
                ls_municip = (PBString)lv_values[0];
                ls_melway_ref = (PBString)lv_values[1];
                ls_melway_map = (PBString)lv_values[2];
                ls_road_type = (PBString)lv_values[3];
                ls_road_resp = (PBString)lv_values[4];
            }
            // tidy up of strings
            ls_street_name = PBSystemFunctions.WordCap(ls_street_name);
            ls_temp_type = PBSystemFunctions.WordCap(ls_temp_type);
            ls_temp_locality = PBSystemFunctions.WordCap(ls_temp_locality);
            // A suffix of "0" or "undefined" in any letter case is replaced by the house number;
            // for example, house "12" with suffix "Undefined" gives suffix "12".
            if ((bool)(ls_suffix == "0" 
               | PBSystemFunctions.Upper(ls_suffix) == "UNDEFINED"))
            {
                ls_suffix = ls_house_no;
            }
            // When every name is empty and the house number is still "0", an empty house number is
            // stored instead of "0".
            if ((bool)(ls_street_name == "" 
               & ls_temp_type == "" 
               & ls_temp_locality == "" 
               & ls_house_no == "0"))
            {
                ls_house_no = "";
            }
            // AutoCommit is switched off so that the insert is committed or rolled back explicitly
            // below.
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
            // The order must match the gaps in the insert text. ls_municip appears twice, filling
            // both municip_code and group_code, and conf_ind is the literal 'N', so there are 17
            // bound values for 18 columns.
            lv_values = new IPBValue[]{el_address_id,
                                        ls_house_no,
                                        ls_suffix,
                                        el_loop,
                                        ls_street_name, 
                                        ls_temp_type,
                                        ls_temp_locality, 
                                        ls_pcode,
                                        ls_prop_no,
                                        ls_municip,
                                        ls_melway_map,
                                        ls_melway_ref,
                                        ls_road_type,
                                        ls_road_resp, 
                                        ls_municip,
                                        ls_x_coord,
                                        ls_y_coord};
            PBSQL.Insert(PBSession.CurrentSession.rtthis,
                                    new DBStatement(new string[]{"insert INTO sr_new_address (address_id,house_number,house_no_suffix,street_id,street_name," 
                                                                 +"   type_name,locality_name,postcode,property_no,conf_ind,municip_code,melway_map," 
                                                                 +"   melway_ref,road_type_code,road_resp_code,group_code,gis_x_coord,gis_y_coord)" 
                                                                 +"   VALUES (",
                                                                 ",",
                                                                 ",",
                                                                 ",",
                                                                 ",",
                                                                 ",",
                                                                 ",   ", 
                                                                 ",",
                                                                 ",",
                                                                 ",'N',",
                                                                 ",",
                                                                 ",",
                                                                 ",   ", 
                                                                 ",",
                                                                 ",",
                                                                 ",",
                                                                 ",",
                                                                 ")"}, 
                                                    lv_values), 
                                    lv_values,
                                    c__traveller.GetCurrentApplication().sqlca);  
            // On success the commit happens before the new id is reported in the result.
            if (c__traveller.GetCurrentApplication().sqlca.SQLCode == 0)
            {
                {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                    ls_ws_result.ws_status = el_address_id;
                    ls_ws_result.ws_message = new PBString("success");
                }
            }
            else
            {
                // The error text is copied before the rollback, so the message describes the
                // failed insert.
                ls_ws_result.ws_status = new PBLong(-1);
                ls_ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // Called with the allocated id and "A" whether or not the insert succeeded.
            c__f_rs_create_udfs.f_rs_create_udfs(el_address_id , new PBString("A"));
        }
        // Every path returns the same result object; a status of -1 is set only by a failed
        // insert.
        return ls_ws_result;
    }
}
