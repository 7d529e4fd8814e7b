/*
 * Serves three login-checked lookups over the shared application transaction `sqlca`: street
 * segments, street types and unique streets. Each method first calls `f_check_login`. On failure
 * it copies that result's status and message into an empty list and returns it without querying.
 * On success it opens a cursor and fetches row by row into one reused details object, appending a
 * clone of it to the list's array until `SQLCode` turns nonzero. It then closes the cursor. Every
 * path finally calls `PBSQL.Stop` on `sqlca` unless the login message contains "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
    public partial class c__ws_merit_admin : PBNonVisualObject
    {
        /// <summary>
        /// Returns every row of `sr_street_detail` as a `c__street_segment_list`, or an empty list
        /// carrying the login status and message when the credentials are rejected. The `select`
        /// has no `order by`, so entries follow whatever order the database returns.
        /// </summary>
        [PBFunction("ws_get_street_segment", PBModifier.Public, PBFunctionType.Event)]
        public virtual c__street_segment_list ws_get_street_segment(PBString user_id, PBString password)
        {
            // Despite its name, this holds the login `ws_status`, not a street id; it is only
            // copied into the list on the rejected-login path.
            PBLong li_street_id = PBLong.DefaultValue;
            PBLong li_rec_count = PBLong.DefaultValue;
            PBLong li_street_id_var = PBLong.DefaultValue;
            PBLong li_range_odd_high_var = PBLong.DefaultValue;
            PBLong li_range_even_high_var = PBLong.DefaultValue;
            PBLong li_range_odd_low_var = PBLong.DefaultValue;
            PBLong li_range_even_low_var = PBLong.DefaultValue;
            PBLong li_pos_db_message = PBLong.DefaultValue;
            PBString ls_street_code = PBString.DefaultValue;
            PBString ls_type_code = PBString.DefaultValue;
            PBString ls_locality_code = PBString.DefaultValue;
            PBString ls_municipality_code = PBString.DefaultValue;
            PBString ls_melway_map = PBString.DefaultValue;
            PBString ls_melway_ref = PBString.DefaultValue;
            PBString ls_group_code = PBString.DefaultValue;
            PBString ls_road_type_code = PBString.DefaultValue;
            PBString ls_road_resp_code = PBString.DefaultValue;
            PBString ls_ws_message = PBString.DefaultValue;
            PBBoolean lb_validated = PBBoolean.DefaultValue;
            // One details object serves every fetched row; its fields are overwritten each pass,
            // which is why a clone is stored rather than the object itself.
            c__street_segment_details l_street_segment_details = (c__street_segment_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_segment_details));
            c__street_segment_list l_street_segment_list = (c__street_segment_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_segment_list));
            c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            DBCursor CR_1 = null;
            IPBValue[] lv_fetch_values;
            // Credentials are checked before any query runs; the clone of the login result
            // supplies the validated flag, status and message used below.
            l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validated = l_login_result.validated;
            li_street_id = l_login_result.ws_status;
            ls_ws_message = l_login_result.ws_message;
            // Rejected login: the list gets only the status and message, its array stays empty,
            // and the cursor is never opened.
            if ((bool)(lb_validated == new PBBoolean(false)))
            {
                l_street_segment_list.ws_status = li_street_id;
                l_street_segment_list.ws_message = ls_ws_message;
            }
            else
            {
                // The cursor's fourteen selected columns must stay in the same order as the fetch
                // value array and the data type array below, since values are matched by position.
                CR_1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select street_id,street_code,type_code,locality_code,range_odd_low,range_odd_high, " + "  range_even_low,range_even_high,municip_code,melway_map,melway_ref, " + "  group_code,road_type_code,road_resp_code    " + "from sr_street_detail " }, null, c__traveller.GetCurrentApplication().sqlca);

                if (CR_1 == null)
                {
                    CR_1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select street_id,street_code,type_code,locality_code,range_odd_low,range_odd_high, " + "  range_even_low,range_even_high,municip_code,melway_map,melway_ref, " + "  group_code,road_type_code,road_resp_code    " + "from sr_street_detail " }, null, c__traveller.GetCurrentApplication().sqlca);
                }
                // Opens the cursor on `sqlca`; each fetch then advances one row with
                // `DBFetchDirection.Next`.
                PBSQL.Open(PBSession.CurrentSession.rtthis, CR_1);
                // Runs at least one fetch and repeats while `SQLCode` is 0. Any nonzero code,
                // whether end of rows or an error, ends the loop, and the rows gathered so far
                // stay in the list.
                do
                {
                    // The array is rebuilt each pass from the current locals, and the fetch fills
                    // it in place. Position matters: `range_odd_low`, the fifth selected column,
                    // lands at index 4 and is read back as `PBLong`.
                    lv_fetch_values = new IPBValue[] { li_street_id_var, ls_street_code, ls_type_code, ls_locality_code, li_range_odd_low_var, li_range_odd_high_var, li_range_even_low_var, li_range_even_high_var, ls_municipality_code, ls_melway_map, ls_melway_ref, ls_group_code, ls_road_type_code, ls_road_resp_code };
                    // Fourteen output slots and fourteen types, Long for `street_id` and the four
                    // range columns and String for the rest, mirror the `select` list one for one.
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, CR_1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, }, lv_fetch_values);
                    li_street_id_var = (PBLong)lv_fetch_values[0];
                    ls_street_code = (PBString)lv_fetch_values[1];
                    ls_type_code = (PBString)lv_fetch_values[2];
                    ls_locality_code = (PBString)lv_fetch_values[3];
                    li_range_odd_low_var = (PBLong)lv_fetch_values[4];
                    li_range_odd_high_var = (PBLong)lv_fetch_values[5];
                    li_range_even_low_var = (PBLong)lv_fetch_values[6];
                    li_range_even_high_var = (PBLong)lv_fetch_values[7];
                    ls_municipality_code = (PBString)lv_fetch_values[8];
                    ls_melway_map = (PBString)lv_fetch_values[9];
                    ls_melway_ref = (PBString)lv_fetch_values[10];
                    ls_group_code = (PBString)lv_fetch_values[11];
                    ls_road_type_code = (PBString)lv_fetch_values[12];
                    ls_road_resp_code = (PBString)lv_fetch_values[13];
                    // Only a successful fetch (`SQLCode` 0) adds a row; on the final failed fetch
                    // the locals may hold stale values, and they are ignored.
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBInt)0))
                    {
                        // The counter starts at the default of 0, so the first row makes it 1 and
                        // it always equals the number of entries stored.
                        li_rec_count = li_rec_count + 1;
                        l_street_segment_details.street_id.AssignFrom(li_street_id_var);
                        l_street_segment_details.street_code = ls_street_code;
                        l_street_segment_details.type_code = ls_type_code;
                        l_street_segment_details.locality_code = ls_locality_code;
                        l_street_segment_details.range_odd_low = li_range_odd_low_var;
                        l_street_segment_details.range_odd_high = li_range_odd_high_var;
                        l_street_segment_details.range_even_low = li_range_even_low_var;
                        l_street_segment_details.range_even_high = li_range_even_high_var;
                        l_street_segment_details.municipality_code = ls_municipality_code;
                        l_street_segment_details.melway_map = ls_melway_map;
                        l_street_segment_details.melway_ref = ls_melway_ref;
                        l_street_segment_details.group_code = ls_group_code;
                        l_street_segment_details.road_type_code = ls_road_type_code;
                        l_street_segment_details.road_resp_code = ls_road_resp_code;
                        // `Extend` grows the array to `li_rec_count` entries and the clone is
                        // stored at the index it returns. For example, the third good row extends
                        // to 3 and fills that slot.
                        l_street_segment_list.street_segment_det[l_street_segment_list.street_segment_det.Extend((int)li_rec_count)] = PBSystemFunctions.PBClone(l_street_segment_details);
                    }
                } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBInt)0));
                // Closed only on the validated path, matching the single `Open` above.
                PBSQL.Close(PBSession.CurrentSession.rtthis, CR_1);
            }
            // `Pos` returns 0 when "database" does not occur in the login message. Only then is
            // `Stop` called; a message such as one with "database" at position 12 skips it.
            li_pos_db_message = PBSystemFunctions.Pos(ls_ws_message, "database");
            if ((bool)(li_pos_db_message == (PBInt)0))
            {
                // Runs whether or not the login was accepted, as long as the message check above
                // found no "database".
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // On success the list's status and message are left as the list object's defaults,
            // because only the rejected path assigns them.
            return l_street_segment_list;
        }
        /// <summary>
        /// Returns `sr_street_type` codes and names sorted by `type_name`, or an empty list with
        /// the login status and message when the credentials are rejected.
        /// </summary>
        [PBFunction("ws_get_street_types", PBModifier.Public, PBFunctionType.Event)]
        public virtual c__street_types_list ws_get_street_types(PBString user_id, PBString password)
        {
            PBLong li_ws_status = PBLong.DefaultValue;
            PBLong li_rec_count = PBLong.DefaultValue;
            PBLong li_pos_db_message = PBLong.DefaultValue;
            PBString ls_type_code = PBString.DefaultValue;
            PBString ls_type_name = PBString.DefaultValue;
            PBString ls_ws_message = PBString.DefaultValue;
            PBBoolean lb_validated = PBBoolean.DefaultValue;
            c__street_types_list l_street_types_list = (c__street_types_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_types_list));
            // Reused for every row and cloned into the list, so each entry keeps its own code and
            // name.
            c__street_types_details l_street_types_details = (c__street_types_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_types_details));
            c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            DBCursor CR_1 = null;
            IPBValue[] lv_fetch_values;
            l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validated = l_login_result.validated;
            li_ws_status = l_login_result.ws_status;
            ls_ws_message = l_login_result.ws_message;
            // Rejected login skips the query entirely; the returned list holds only status and
            // message.
            if ((bool)(lb_validated == new PBBoolean(false)))
            {
                l_street_types_list.ws_status = li_ws_status;
                l_street_types_list.ws_message = ls_ws_message;
            }
            else
            {
                // Two columns, `type_code` then `type_name`, map by position onto fetch value
                // indexes 0 and 1 and both read as String.
                CR_1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select type_code,type_name from sr_street_type order by type_name " }, null, c__traveller.GetCurrentApplication().sqlca);

                if (CR_1 == null)
                {
                    CR_1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select type_code,type_name from sr_street_type order by type_name " }, null, c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, CR_1);
                // Fetches until `SQLCode` is nonzero. With an empty table, the first fetch fails,
                // nothing is added and the array stays empty.
                do
                {
                    lv_fetch_values = new IPBValue[] { ls_type_code, ls_type_name };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, CR_1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, }, lv_fetch_values);
                    ls_type_code = (PBString)lv_fetch_values[0];
                    ls_type_name = (PBString)lv_fetch_values[1];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBInt)0))
                    {
                        // Counts stored rows; the count doubles as the new array size passed to
                        // `Extend`.
                        li_rec_count = li_rec_count + 1;
                        l_street_types_details.street_type_code = ls_type_code;
                        l_street_types_details.street_type_name = ls_type_name;
                        // The stored type code and name go into fields named `street_type_code`
                        // and `street_type_name`, not the column names.
                        l_street_types_list.street_type_det[l_street_types_list.street_type_det.Extend((int)li_rec_count)] = PBSystemFunctions.PBClone(l_street_types_details);
                    }
                } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBInt)0));
                PBSQL.Close(PBSession.CurrentSession.rtthis, CR_1);
            }
            // Same rule as the other lookups: `Stop` on `sqlca` is skipped only when the login
            // message contains "database".
            li_pos_db_message = PBSystemFunctions.Pos(ls_ws_message, "database");
            if ((bool)(li_pos_db_message == (PBInt)0))
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            return l_street_types_list;
        }
        /// <summary>
        /// Returns `street_code` and `street_name` pairs from `sr_unique_street` sorted by name, or
        /// an empty list with the login status and message when the credentials are rejected.
        /// </summary>
        [PBFunction("ws_get_streets", PBModifier.Public, PBFunctionType.Event)]
        public virtual c__street_list ws_get_streets(PBString user_id, PBString password)
        {
            PBLong li_ws_status = PBLong.DefaultValue;
            PBLong li_rec_count = PBLong.DefaultValue;
            PBLong li_pos_db_message = PBLong.DefaultValue;
            PBString ls_street_code = PBString.DefaultValue;
            PBString ls_street_name = PBString.DefaultValue;
            PBString ls_ws_message = PBString.DefaultValue;
            PBBoolean lb_validated = PBBoolean.DefaultValue;
            c__street_list l_street_list = (c__street_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_list));
            // Single details object refilled per row; cloning before storing keeps earlier entries
            // from changing.
            c__street_details l_street_details = (c__street_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__street_details));
            c__login_result l_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            DBCursor CR_1 = null;
            IPBValue[] lv_fetch_values;
            l_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_validated = l_login_result.validated;
            li_ws_status = l_login_result.ws_status;
            ls_ws_message = l_login_result.ws_message;
            // Rejected login returns at once with status and message set and no entries.
            if ((bool)(lb_validated == new PBBoolean(false)))
            {
                l_street_list.ws_status = li_ws_status;
                l_street_list.ws_message = ls_ws_message;
            }
            else
            {
                // Column order `street_code`, `street_name` must match indexes 0 and 1 of the
                // fetch array below.
                CR_1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select street_code,street_name from sr_unique_street order by street_name " }, null, c__traveller.GetCurrentApplication().sqlca);

                if (CR_1 == null)
                {
                    CR_1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select street_code,street_name from sr_unique_street order by street_name " }, null, c__traveller.GetCurrentApplication().sqlca);
                }
                PBSQL.Open(PBSession.CurrentSession.rtthis, CR_1);
                // A row is appended only when its fetch returns `SQLCode` 0; the first nonzero
                // code ends the loop.
                do
                {
                    lv_fetch_values = new IPBValue[] { ls_street_code, ls_street_name };
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, CR_1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, }, lv_fetch_values);
                    ls_street_code = (PBString)lv_fetch_values[0];
                    ls_street_name = (PBString)lv_fetch_values[1];
                    if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBInt)0))
                    {
                        li_rec_count = li_rec_count + 1;
                        l_street_details.street_code = ls_street_code;
                        l_street_details.street_name = ls_street_name;
                        // With two good rows, the count goes 1 then 2, and each `Extend` adds one
                        // slot for the clone.
                        l_street_list.street_det[l_street_list.street_det.Extend((int)li_rec_count)] = PBSystemFunctions.PBClone(l_street_details);
                    }
                } while ((bool)!(c__traveller.GetCurrentApplication().sqlca.SQLCode != (PBInt)0));
                PBSQL.Close(PBSession.CurrentSession.rtthis, CR_1);
            }
            // When the login message contains "database", `Pos` is nonzero and `sqlca` is left
            // without the `Stop` call.
            li_pos_db_message = PBSystemFunctions.Pos(ls_ws_message, "database");
            if ((bool)(li_pos_db_message == (PBInt)0))
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }
            // Returned whether or not rows were found; callers tell a rejected login from an empty
            // result by the status and message.
            return l_street_list;
        }
    }
