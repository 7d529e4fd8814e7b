/*
 * Serves two portal web calls over the application's shared sqlca transaction. ws_portal_tiles
 * checks a login through f_portal_login. It then reads the active tiles set up for a screen and
 * user type, drops location tiles when the user has no address, and returns the rest as parallel
 * arrays in a c__portal_tile_list. ws_portal_to_register sets up the transaction and refuses an
 * email already in sr_portal_user. It then reuses or creates a bare sr_new_name row, inserts a
 * pending customer row and raises a REGISTER notification. Both methods end by calling Stop on
 * sqlca when their ws_message does not contain "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal: Sybase.PowerBuilder.PBNonVisualObject
{
    /// <summary>
    /// Returns the tiles for one screen. On a failed login only ws_status and ws_message are copied
    /// from the login result, so tile_no is 0 and every tile array is empty. On success ws_status
    /// is 11 and ws_message is empty, even when no tile rows matched.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_portal_tiles", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual c__portal_tile_list ws_portal_tiles(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString screen)
    {
        // sqlerrnum starts at its default of 0, so the fetch loop runs at least once. After that
        // it holds sqlca.SQLCode from the latest fetch.
        Sybase.PowerBuilder.PBLong sqlerrnum = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong pos = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
        // tile_ctr counts the tiles kept and is also the index each new tile is written at, which
        // keeps the six arrays in step.
        Sybase.PowerBuilder.PBLong tile_ctr = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString user_type = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString item_name = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString item_tip = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString item_source = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString item_icon = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString item_colour = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString category_group = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString user_address = PBString.DefaultValue;
        // These are parallel arrays: entry n of each one describes the same tile, in item_order
        // order.
        Sybase.PowerBuilder.PBUnboundedStringArray Item_name = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray Item_tip = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray Item_source = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray Item_icon = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray Item_colour = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBUnboundedStringArray Category_Group = new Sybase.PowerBuilder.PBUnboundedStringArray();
        Sybase.PowerBuilder.PBBoolean ValidLogin = PBBoolean.DefaultValue;
        Sybase.PowerBuilder.PBBoolean change_view = PBBoolean.DefaultValue;
        c__portal_login lstr_login = (c__portal_login)((Sybase.PowerBuilder.IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__portal_login));
        c__portal_tile_list lstr_return = (c__portal_tile_list)((Sybase.PowerBuilder.IPBSession)PBSession.GetCurrentSession()).CreateInstance(typeof(c__portal_tile_list));
        DBCursor item_cursor = null;
        // The login result is cloned before its fields are read. From here user_id holds the
        // portal id the login resolved, not the caller's value, and the address query below uses
        // that id.
        lstr_login = PBSystemFunctions.PBClone(c__f_portal_login.f_portal_login(user_id, password));
        ValidLogin = lstr_login.s_validated;
        ws_status = lstr_login.ws_status;
        ws_message = lstr_login.ws_message;
        user_type = lstr_login.s_user_type;
        user_id = lstr_login.s_portal_id;
        tile_ctr = new Sybase.PowerBuilder.PBInt(0);
        if ((bool)(ValidLogin == new Sybase.PowerBuilder.PBBoolean(false)))
        {
            // Login Error                      
            lstr_return.ws_message = ws_message;
            // Login failures stop here, with no database reads; the empty arrays and a zero count
            // still flow into the population step below.
            lstr_return.ws_status = ws_status;
        }
        else
        {
            // look for users address for making a location tile appear
            if ((bool)(PBSystemFunctions.IsNull(screen) | screen == new Sybase.PowerBuilder.PBString("")))
            {
                // A null or empty screen falls back to HOME, so callers may leave it out.
                screen = new Sybase.PowerBuilder.PBString("HOME");
            }
            Sybase.PowerBuilder.IPBValue[] address_values = new Sybase.PowerBuilder.IPBValue[]{user_address};
            // Reads the user's address only to decide whether LOCATION tiles may be shown. The row
            // is matched on portal_id.
            PBSQL.Select(PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select user_address     from sr_portal_user    where portal_id = ", " "},new Sybase.PowerBuilder.IPBValue[]{user_id}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{user_id}, address_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            // Select writes its result into address_values, not into user_address, so the value
            // has to be read back from the array.
            user_address = (Sybase.PowerBuilder.PBString)address_values[0];
            // open cursor
            item_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string[]{"   select item_name,item_tip,item_source,item_icon,item_colour,category_group    from sr_portal_screen    where (screen_name = ", " and user_type = ", " and active_ind = 'Y')   order by item_order asc "},new Sybase.PowerBuilder.IPBValue[]{screen,user_type},c__traveller.GetCurrentApplication().sqlca);
            if ((item_cursor == null))
            {
                item_cursor = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",new string[]{"   select item_name,item_tip,item_source,item_icon,item_colour,category_group    from sr_portal_screen    where (screen_name = ", " and user_type = ", " and active_ind = 'Y')   order by item_order asc "},new Sybase.PowerBuilder.IPBValue[]{screen,user_type},c__traveller.GetCurrentApplication().sqlca);
            }
            // Opening the cursor runs the query filtered by screen and the login's user type,
            // active rows only, sorted by item_order.
            PBSQL.Open(PBSession.CurrentSession.rtthis,item_cursor);
            // The loop ends on the first fetch that sets a non-zero SQLCode, which covers both end
            // of data and a database error; rows already kept stay in the arrays.
            while ((bool)(sqlerrnum == new Sybase.PowerBuilder.PBInt(0)))
            {
                // fetch the data
                Sybase.PowerBuilder.IPBValue[] item_values = new Sybase.PowerBuilder.IPBValue[]{item_name,item_tip,item_source,item_icon,item_colour,category_group};
                // Each fetch fills item_values, and the six locals are then reassigned from it in
                // the select's column order.
                PBSQL.Fetch(PBSession.CurrentSession.rtthis,item_cursor, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String}, item_values);
                item_name = (Sybase.PowerBuilder.PBString)item_values[0];
                item_tip = (Sybase.PowerBuilder.PBString)item_values[1];
                item_source = (Sybase.PowerBuilder.PBString)item_values[2];
                item_icon = (Sybase.PowerBuilder.PBString)item_values[3];
                item_colour = (Sybase.PowerBuilder.PBString)item_values[4];
                category_group = (Sybase.PowerBuilder.PBString)item_values[5];
                // SQLCode is captured right after the fetch, so a row is only used when its fetch
                // succeeded.
                sqlerrnum = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(sqlerrnum != new Sybase.PowerBuilder.PBInt(0)))
                {
                    // Skip search fetch checking the cursor after the end of data is invalid
                }
                else
                {
                    // Every fetched row is kept unless the location check below clears this flag.
                    change_view = new Sybase.PowerBuilder.PBBoolean(true);
                    // We want a location based one
                    if ((bool)(PBSystemFunctions.Upper(item_source) == new Sybase.PowerBuilder.PBString("LOCATION")))
                    {
                        // Nothing provided for the location, don't return the tile.
                        if ((bool)(PBSystemFunctions.IsNull(user_address) | user_address == new Sybase.PowerBuilder.PBString("")))
                        {
                            change_view = new Sybase.PowerBuilder.PBBoolean(false);
                        }
                    }
                    if ((bool)(change_view == new Sybase.PowerBuilder.PBBoolean(true)))
                    {
                        tile_ctr += new Sybase.PowerBuilder.PBInt(1);
                        // Each array is grown to tile_ctr and written at that index, so the first
                        // kept tile lands at index 1 and tile_no equals the last index used.
                        Item_name[Item_name.Extend((int)(tile_ctr))] = item_name;
                        Item_tip[Item_tip.Extend((int)(tile_ctr))] = item_tip;
                        Item_source[Item_source.Extend((int)(tile_ctr))] = item_source;
                        Item_icon[Item_icon.Extend((int)(tile_ctr))] = item_icon;
                        Item_colour[Item_colour.Extend((int)(tile_ctr))] = item_colour;
                        Category_Group[Category_Group.Extend((int)(tile_ctr))] = category_group;
                    }
                }
            }
            // The cursor is only opened and closed on the successful login path.
            PBSQL.Close(PBSession.CurrentSession.rtthis,item_cursor);
            // 11 is the status this method reports for a completed tile read, whatever the number
            // of tiles.
            lstr_return.ws_status = new Sybase.PowerBuilder.PBInt(11);
            lstr_return.ws_message = new Sybase.PowerBuilder.PBString("");
        }
        // Populate the data
        lstr_return.tile_no = tile_ctr;
        // Copies the local arrays into the return structure; after a failed login they are still
        // empty.
        lstr_return.tile_name.AssignFrom(Item_name);
        lstr_return.tile_tip.AssignFrom(Item_tip);
        lstr_return.tile_source.AssignFrom(Item_source);
        lstr_return.tile_icon.AssignFrom(Item_icon);
        lstr_return.tile_color.AssignFrom(Item_colour);
        lstr_return.category_group.AssignFrom(Category_Group);
        //Check commit required
        pos = PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
        if ((bool)(pos == new Sybase.PowerBuilder.PBInt(0)))
        {
            // We did a select put a close here to rollback 
            PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
        }
        return lstr_return;
    }

    /// <summary>
    /// Registers an email as a pending CUSTOMER portal user. Returns "Error connecting to the
    /// database", "FAILED - EMAIL ADDRESS already exists", "FAILED" or "OK".
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("ws_portal_to_register", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
    public virtual Sybase.PowerBuilder.PBString ws_portal_to_register(Sybase.PowerBuilder.PBString user_id)
    {
        Sybase.PowerBuilder.PBLong rtnval = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong rtn = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong cnt = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong pos = PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString ls_result = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString name_guid = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString email_address = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString password = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString user_status = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString user_address_guid = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString address_type = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString quest_answer = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString user_type = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
        Sybase.PowerBuilder.PBString user_no = PBString.DefaultValue;
        Sybase.PowerBuilder.PBDecimal name_no = new Sybase.PowerBuilder.PBDecimal(0,0);
        Sybase.PowerBuilder.PBDecimal address_no = new Sybase.PowerBuilder.PBDecimal(0,0);
        Sybase.PowerBuilder.PBDateTime created_dt = PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime verified_dt = PBDateTime.DefaultValue;
        Sybase.PowerBuilder.PBDateTime last_logon_dt = PBDateTime.DefaultValue;
        // Any non-zero result from f_setup_transaction returns at once, before AutoCommit or any
        // SQL is touched.
        rtnval = c__f_setup_transaction.f_setup_transaction();
        if ((bool)(rtnval != new Sybase.PowerBuilder.PBInt(0)))
        {
            ls_result = new Sybase.PowerBuilder.PBString("Error connecting to the database");
            return ls_result;
        }
        // The new GUID becomes the portal id of the inserted user row and is also passed to the
        // notification.
        name_guid = c__f_get_guid.f_get_guid();
        user_type = new Sybase.PowerBuilder.PBString("CUSTOMER");
        // The caller's user_id is taken as the email address for every lookup and insert below.
        email_address = user_id;
        password = new Sybase.PowerBuilder.PBString("");
        user_status = new Sybase.PowerBuilder.PBString("PENDING");
        name_no.AssignFrom(new Sybase.PowerBuilder.PBDecimal(0));
        user_address_guid = new Sybase.PowerBuilder.PBString("");
        address_no.AssignFrom(new Sybase.PowerBuilder.PBDecimal(0));
        address_type = new Sybase.PowerBuilder.PBString("");
        quest_answer = new Sybase.PowerBuilder.PBString("N");
        // created_dt joins today's date with the current time. verified_dt and last_logon_dt are
        // inserted as nulls.
        created_dt = PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now());
        verified_dt.SetNull();
        last_logon_dt.SetNull();
        rtn = new Sybase.PowerBuilder.PBInt(0);
        user_no = new Sybase.PowerBuilder.PBString("");
        // With AutoCommit off, the inserts below are committed or rolled back explicitly.
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        Sybase.PowerBuilder.IPBValue[] count_values = new Sybase.PowerBuilder.IPBValue[]{cnt};
        // Counts existing users with this email. Any match fails the call before any insert runs.
        PBSQL.Select(PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select count (*)    from sr_portal_user    where email_address = ", " "},new Sybase.PowerBuilder.IPBValue[]{user_id}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{user_id}, count_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
        cnt = (Sybase.PowerBuilder.PBLong)count_values[0];
        if ((bool)(cnt > new Sybase.PowerBuilder.PBInt(0)))
        {
            ls_result = new Sybase.PowerBuilder.PBString("FAILED - EMAIL ADDRESS already exists");
        }
        else
        {
            Sybase.PowerBuilder.IPBValue[] name_values = new Sybase.PowerBuilder.IPBValue[]{name_no};
            // Looks for the newest sr_new_name row for this email that has no surname and no given
            // names. This lets a bare row left by an earlier attempt be reused rather than added
            // again.
            PBSQL.Select(PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select top 1 name_id     from sr_new_name    where email_address = ", " and surname is null and given_names is null    order by name_id desc "},new Sybase.PowerBuilder.IPBValue[]{email_address}),new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{email_address}, name_values, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Decimal}, c__traveller.GetCurrentApplication().sqlca);
            name_no = (Sybase.PowerBuilder.PBDecimal)name_values[0];
            // Already exists, don't change
            if ((bool)(name_no == new Sybase.PowerBuilder.PBDecimal(0)))
            {
                // Get a unique number for name_no
                name_no.AssignFrom((Sybase.PowerBuilder.PBDecimal)c__f_rs_set_name_no.f_rs_set_name_no());
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                // Inserts only name_id and email_address, which creates the bare row that the
                // lookup above finds on a later call for the same email.
                PBSQL.Insert(PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert INTO sr_new_name    (name_id,   email_address)   VALUES (", ",   ", ")"},new Sybase.PowerBuilder.IPBValue[]{name_no, email_address}),new Sybase.PowerBuilder.IPBValue[]{name_no, email_address},c__traveller.GetCurrentApplication().sqlca);
                // The name insert is committed on its own, before the user insert, so it survives
                // even if that insert fails. On error it is rolled back, but name_no keeps the new
                // number and is still used below.
                if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
                {
                    PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                }
                else
                {
                    PBSQL.Rollback(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                }
            }
            // Values bind by position to the column list. name_guid fills portal_id, name_no fills
            // name_id, user_address_guid fills name_type and the rest follow in order. Adding or
            // moving an entry in either list shifts every later value.
            PBSQL.Insert(PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new string[]{"insert INTO sr_portal_user    (portal_id,   user_type,   email_address,   password,   user_status,   name_id,   name_type,   address_id,   address_type,   active_ind,   created_dt,   verified_dt,   last_logon_dt,   quest_no,   quest_answer)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"},new Sybase.PowerBuilder.IPBValue[]{name_guid, user_type, email_address, password, user_status, name_no, user_address_guid, 
            address_no, address_type, quest_answer, created_dt, verified_dt, last_logon_dt, rtn, user_no}),new Sybase.PowerBuilder.IPBValue[]{name_guid, user_type, email_address, password, user_status, name_no, user_address_guid, address_no, address_type, quest_answer, created_dt, verified_dt, last_logon_dt, rtn, user_no}, c__traveller.GetCurrentApplication().sqlca);
            // Only the user insert's SQLCode decides between OK and FAILED; the name insert's
            // outcome does not affect the result string.
            rtnval = c__traveller.GetCurrentApplication().sqlca.SQLCode;
            if ((bool)(rtnval == new Sybase.PowerBuilder.PBInt(0)))
            {
                ls_result = new Sybase.PowerBuilder.PBString("OK");
                // The notification gets the new portal id and name_no, with name_no passed as a
                // long in all three numeric slots.
                c__f_rs_gen_notify_portal.f_rs_gen_notify_portal(name_guid, (Sybase.PowerBuilder.PBLong)name_no, new Sybase.PowerBuilder.PBString("REGISTER"), (Sybase.PowerBuilder.PBLong)name_no, (Sybase.PowerBuilder.PBLong)name_no);
            }
            else
            {
                ls_result = new Sybase.PowerBuilder.PBString("FAILED");
            }
            // Commit runs whether the user insert succeeded or not, and then AutoCommit is
            // switched back on. The email-exists branch skips both steps.
            PBSQL.Commit(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        }
        //Check commit required
        pos = PBSystemFunctions.Pos(ws_message, new Sybase.PowerBuilder.PBString("database"));
        // As in ws_portal_tiles, Stop runs on sqlca only when Pos finds no "database" in
        // ws_message.
        if ((bool)(pos == new Sybase.PowerBuilder.PBInt(0)))
        {
            // We did a select put a close here to rollback 
            PBSQL.Stop(PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
        }
        return ls_result;
    }
}
