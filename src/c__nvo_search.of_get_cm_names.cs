/*
 * Finds associates whose names match the stored search string and appends one search result for
 * each match that has no sr_new_name row to this object's ist_search_list. It runs only when
 * istr_property_sys is "M". First it collects matching AssociateID values from NA_Associate
 * through proptransobj into li_rows. Then, for each collected ID, it checks sr_new_name through
 * the application's sqlca and reads the associate's name fields back through proptransobj. Each
 * result reuses one c__search_details instance, filled with a base64-encoded display name.
 */
#pragma warning disable 109
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System;
[PBGroup("nvo_search", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject {
    /// <summary>
    /// Takes its inputs from instance state: istr_search_string, ib_match, il_limit and
    /// istr_property_sys. Its only output is the entries appended to ist_search_list.search_dets.
    /// Entries already appended stay in place if a later step returns early.
    /// </summary>
    [PBFunction("of_get_cm_names", PBModifier.Public)]
    public virtual void of_get_cm_names() {
        PBLong arraycount = PBLong.DefaultValue;
        PBLong szRow = PBLong.DefaultValue;
        PBLong i = PBLong.DefaultValue;
        PBUnboundedLongArray li_rows = new PBUnboundedLongArray(  );
        PBLong no_of_rows = PBLong.DefaultValue;
        PBLong ll_id = PBLong.DefaultValue;
        PBLong pos = PBLong.DefaultValue;
        PBLong nameid = PBLong.DefaultValue;
        PBString sqlerr = PBString.DefaultValue;
        PBString ls_lastname = PBString.DefaultValue;
        PBString ls_pat1 = PBString.DefaultValue;
        PBString ls_pat2 = PBString.DefaultValue;
        PBString ls_pat3 = PBString.DefaultValue;
        PBString ls_var = PBString.DefaultValue;
        PBString ls_string1 = PBString.DefaultValue;
        PBString ls_string2 = PBString.DefaultValue;
        PBString ls_description = PBString.DefaultValue;
        PBString ls_fname = PBString.DefaultValue;
        PBString ls_fname1 = PBString.DefaultValue;
        PBString ls_name_pat = PBString.DefaultValue;
        PBString ls_lname = PBString.DefaultValue;
        PBString ls_title = PBString.DefaultValue;
        // One detail object is created and refilled on every pass of the result loop. The list
        // receives clones of it, so later passes do not overwrite earlier entries.
        c__search_details lns_search_detail = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession(  )).CreateInstance(typeof( c__search_details ));
        DBCursor cu_cm = null;
        DBCursor c2_cm = null;
        // For any property system other than "M" the method does nothing.
        if ((bool)(this.istr_property_sys != (PBString)("M"))) {
        }
        else {
            // This value becomes result_type on every result produced below.
            sqlerr = (PBString)("Property&Rating Name");
            ls_pat1 = PBSystemFunctions.Trim( this.istr_part1 );
            ls_pat2 = PBSystemFunctions.Trim( this.istr_part2 );
            if ((bool)(ls_pat2 == (PBString)(""))) {
                ls_pat2 = ls_pat1;
            }
            ls_pat1 = ls_pat1 + (PBString)("%");
            ls_pat2 = ls_pat2 + (PBString)("%");
            // With ib_match set, the raw string is used as a LIKE pattern with quote marks
            // removed. Otherwise it is turned into a contains-style pattern.
            ls_var = this.istr_search_string;
            if ((bool)(this.ib_match == (PBBoolean)(true))) {
                // This removes the first apostrophe found anywhere in the string. For example,
                // "'Smith John'" becomes "Smith John'".
                pos = PBSystemFunctions.Pos( ls_var, (PBString)("'"), (PBLong)(1) );
                if ((bool)(pos > (PBLong)(0))) {
                    ls_var = PBSystemFunctions.Trim( PBSystemFunctions.Replace( ls_var, pos, (PBLong)(1), (PBString)("") ) );
                }
                // The search starts at the second-to-last character, so an apostrophe is removed
                // only if it is one of the last two characters. Continuing the example, Len is 11
                // and the search starts at 10, finding position 11 and leaving "Smith John".
                pos = PBSystemFunctions.Pos( ls_var, (PBString)("'"), PBSystemFunctions.Len( ls_var ) - (PBLong)(1) );
                if ((bool)(pos > (PBLong)(0))) {
                    ls_var = PBSystemFunctions.Trim( PBSystemFunctions.Replace( ls_var, pos, (PBLong)(1), (PBString)("") ) );
                }
                // Both concatenation orders are compared in upper case. This means "Smith John"
                // and "John Smith" both match, whatever the stored case.
                cu_cm = (new DBCursor( "__DBVARPrefix_c8", new string[]{"   select AssociateID    from NA_Associate    where (Upper (LastName + ' ' + FirstName)like Upper (", 
                "))or (Upper (FirstName + ' ' + LastName)like Upper (", 
                "))   "}, new IPBValue[]{ls_var, 
                ls_var}, this.proptransobj ));
                if (cu_cm == null) {
                    cu_cm = (new DBCursor( "__DBVARPrefix_c8", new string[]{"   select AssociateID    from NA_Associate    where (Upper (LastName + ' ' + FirstName)like Upper (", 
                    "))or (Upper (FirstName + ' ' + LastName)like Upper (", 
                    "))   "}, new IPBValue[]{ls_var, 
                    ls_var}, this.proptransobj ));
                }
                // Rows are read with Fetch Next until SQLCode is no longer 0, which happens at the
                // end of the rows or on an error.
                PBSQL.Open( PBSession.CurrentSession.rtthis, cu_cm );
                i = (PBLong)(0);
                szRow = (PBLong)(0);
                // szRow holds SQLCode, and setting it to 1 is how the loop is forced to stop once
                // the limit is passed.
                while ((bool)(szRow == (PBLong)(0)))
                {
                    IPBValue[] lv_fetch = new IPBValue[]{nameid};
                    PBSQL.Fetch( PBSession.CurrentSession.rtthis, cu_cm, new DBStatement( new DBOutputVarInfo[]{new DBOutputVarInfo( false )
                    }, DBFetchDirection.Next ), new PBDataType[] {PBDataType.Long}, lv_fetch );
                    nameid = (PBLong)(lv_fetch[0]);
                    szRow = this.proptransobj.SQLCode;
                    if ((bool)(szRow == (PBLong)(0))) {
                        i = i + (PBLong)(1);
                        // The ID that pushes i past il_limit is still stored below before the loop
                        // exits. With il_limit 50, up to 51 IDs are collected.
                        if ((bool)(i > this.il_limit)) {
                            szRow = (PBLong)(1);
                        }
                        // Extend grows li_rows to exactly i entries, so UpperBound later equals
                        // the number of IDs collected.
                        li_rows[li_rows.Extend( (int)i )] = nameid;
                    }
                }
                PBSQL.Close( PBSession.CurrentSession.rtthis, cu_cm );
            }
            else {
                // The pattern is built from the value f_global_replace returns for ls_var with " "
                // and "%".
                ls_name_pat = c__f_global_replace.f_global_replace( ls_var, (PBString)(" "), (PBString)("%") );
                // The leading and trailing % let the match begin and end anywhere inside either
                // name order.
                ls_name_pat = (PBString)("%") + ls_name_pat + (PBString)("%");
                // This is the same two-order, case-insensitive comparison as the exact-match
                // cursor, using the wildcard pattern.
                c2_cm = (new DBCursor( "__DBVARPrefix_c9", new string[]{"   select NA_Associate.AssociateID    from NA_Associate    where (Upper (LastName + \" \" + FirstName)like upper (", 
                "))or (Upper (FirstName + \" \" + LastName)like upper (", 
                "))   "}, new IPBValue[]{ls_name_pat, 
                ls_name_pat}, this.proptransobj ));
                if (c2_cm == null) {
                    c2_cm = (new DBCursor( "__DBVARPrefix_c9", new string[]{"   select NA_Associate.AssociateID    from NA_Associate    where (Upper (LastName + \" \" + FirstName)like upper (", 
                    "))or (Upper (FirstName + \" \" + LastName)like upper (", 
                    "))   "}, new IPBValue[]{ls_name_pat, 
                    ls_name_pat}, this.proptransobj ));
                }
                PBSQL.Open( PBSession.CurrentSession.rtthis, c2_cm );
                i = (PBLong)(0);
                szRow = (PBLong)(0);
                // The stop rule and the il_limit + 1 bound are the same as in the first fetch
                // loop.
                while ((bool)(szRow == (PBLong)(0)))
                {
                    IPBValue[] lv_fetch = new IPBValue[]{nameid};
                    PBSQL.Fetch( PBSession.CurrentSession.rtthis, c2_cm, new DBStatement( new DBOutputVarInfo[]{new DBOutputVarInfo( false )
                    }, DBFetchDirection.Next ), new PBDataType[] {PBDataType.Long}, lv_fetch );
                    nameid = (PBLong)(lv_fetch[0]);
                    szRow = this.proptransobj.SQLCode;
                    if ((bool)(szRow == (PBLong)(0))) {
                        i = i + (PBLong)(1);
                        if ((bool)(i > this.il_limit)) {
                            szRow = (PBLong)(1);
                        }
                        li_rows[li_rows.Extend( (int)i )] = nameid;
                    }
                }
                PBSQL.Close( PBSession.CurrentSession.rtthis, c2_cm );
            }
            // Both branches fill li_rows from index 1 upward, so this loop visits every collected
            // ID once, in fetch order.
            arraycount = PBSystemFunctions.UpperBound( li_rows );
            i = (PBLong)(0);
            while ((bool)(i < arraycount))
            {
                i = i + (PBLong)(1);
                ll_id = (PBLong)((li_rows[i]));
                IPBValue[] lv_name_id = new IPBValue[]{szRow};
                // This lookup runs on the application's sqlca, not on proptransobj. Only its
                // SQLCode is used afterwards.
                PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement( new DBStatement( new string[]{"select name_id     from sr_new_name    where name_ctr = ", 
                "    "}, new IPBValue[]{ll_id} ), new DBOutputVarInfo[]{new DBOutputVarInfo( false )
                } ), new IPBValue[]{ll_id}, lv_name_id, new PBDataType[] {PBDataType.Long}, 
                ( (c__traveller)PBApplication.GetCurrentApplication() ).sqlca );
                szRow = (PBLong)(lv_name_id[0]);
                szRow = ( (c__traveller)PBApplication.GetCurrentApplication() ).sqlca.SQLCode;
                // An SQLCode of 0 means the ID already has a row in sr_new_name, so it is skipped.
                // Only IDs with no row, or whose lookup failed, go on to become results.
                if ((bool)(szRow == (PBLong)(0))) {
                    continue;
                }
                IPBValue[] lv_names = new IPBValue[]{ls_lname, 
                ls_fname, 
                ls_title};
                // Title, first name and last name are read back by ID through the same transaction
                // the search cursors used.
                PBSQL.Select( PBSession.CurrentSession.rtthis, new DBStatement( new DBStatement( new string[]{"select LastName,FirstName,Title     from NA_Associate    where AssociateID = ", 
                "    "}, new IPBValue[]{ll_id} ), new DBOutputVarInfo[]{new DBOutputVarInfo( false ), 
                new DBOutputVarInfo( false ), new DBOutputVarInfo( false )} ), new IPBValue[]{ll_id}, lv_names, new PBDataType[] {PBDataType.String, PBDataType.String, 
                PBDataType.String}, this.proptransobj );
                ls_lname = (PBString)(lv_names[0]);
                ls_fname = (PBString)(lv_names[1]);
                ls_title = (PBString)(lv_names[2]);
                szRow = this.proptransobj.SQLCode;
                // A failed read ends the whole method, not just this ID. Remaining IDs are not
                // processed, and results appended so far are kept.
                if ((bool)(szRow != (PBLong)(0))) {
                    return;
                }
                // Null columns are turned into empty strings because a null in PowerBuilder string
                // concatenation would make the whole display name null.
                if ((bool)(PBSystemFunctions.IsNull( (PBAny)(ls_lname) ))) {
                    ls_lname = (PBString)("");
                }
                if ((bool)(PBSystemFunctions.IsNull( (PBAny)(ls_fname) ))) {
                    ls_fname = (PBString)("");
                }
                if ((bool)(PBSystemFunctions.IsNull( (PBAny)(ls_title) ))) {
                    ls_title = (PBString)("");
                }
                if ((bool)(PBSystemFunctions.IsNull( (PBAny)(ls_pat3) ))) {
                    ls_pat3 = (PBString)("");
                }
                if ((bool)(PBSystemFunctions.IsNull( (PBAny)(ls_description) ))) {
                    ls_description = (PBString)("");
                }
                if ((bool)(PBSystemFunctions.IsNull( (PBAny)(ls_fname1) ))) {
                    ls_fname1 = (PBString)("");
                }
                if ((bool)(PBSystemFunctions.IsNull( (PBAny)(ls_string2) ))) {
                    ls_string2 = (PBString)("");
                }
                // The associate ID is stored as text as the result key. result_code "prname" is
                // the same on every result produced here.
                lns_search_detail.key_id = PBSystemFunctions.String( (PBAny)(ll_id) );
                lns_search_detail.result_type = sqlerr;
                lns_search_detail.result_code = (PBString)("prname");
                ls_string1 = (PBString)("");
                // Trim removes the padding left when title or first name is empty. For example, ""
                // + " " + "John" + " " + "Smith" becomes "John Smith".
                ls_lastname = PBSystemFunctions.Trim( ls_title + (PBString)(" ") + ls_fname + (PBString)(" ") + 
                ls_lname );
                ls_string1 = ls_string1 + ls_lastname;
                szRow = PBSystemFunctions.Len( ls_string1 );
                // The display name is capped at its first 100 characters before encoding.
                if ((bool)(szRow > (PBLong)(100))) {
                    ls_string1 = PBSystemFunctions.Mid( ls_string1, (PBLong)(1), (PBLong)(100) );
                }
                // The description holds the result of f_encode_base64_string, not the plain name.
                lns_search_detail.description = c__f_encode_base64_string.f_encode_base64_string( ls_string1 );
                no_of_rows = PBSystemFunctions.UpperBound( this.ist_search_list.search_dets );
                no_of_rows = no_of_rows + (PBLong)(1);
                // Each append goes to index UpperBound + 1, after any entries already in the list.
                // A clone is stored because lns_search_detail is refilled on the next pass.
                this.ist_search_list.search_dets[this.ist_search_list.search_dets.Extend( (int)no_of_rows )] = (c__search_details)(PBSystemFunctions.PBClone( (PBPowerObject)(lns_search_detail) ));
            }
        }
    }
}
