/*
 * Adds, deletes or modifies a dated note on a name record, but only after the caller's credentials
 * check out. The flow is: verify the login, look up the caller's responsible code, then let the
 * upper-cased mode pick a branch. ADD inserts a sr_name_spec row under a newly issued link id and
 * stores the comment as its text. DELETE removes the row named by note_id along with its
 * sr_address_note text, and MODIFY rewrites the date range, the comment, or both. Every branch
 * uses the application's shared SQLCA, committing or rolling back itself, and reports errors
 * through the returned result's status and message.
 */
using Sybase.PowerBuilder;

#pragma warning disable 626
#pragma warning disable 109
#pragma warning disable 169
#pragma warning disable 618
#pragma warning disable 1591
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using Sybase.PowerBuilder;
    using Sybase.PowerBuilder.DB;
    
[PBGroup("ws_traveller",PBGroupType.UserObject,@"c:\devt\merit\belnenor\traveller.pbl",null)]
public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject {
    
    /// <summary>
    /// On each handled error, ws_status is set to -1 and a message is added. On success neither
    /// field is set here, so both keep the values the new instance starts with. Only DELETE and
    /// MODIFY read note_id. from_datetime, to_datetime and comment are validated for every mode
    /// except DELETE. A mode that is none of ADD, DELETE or MODIFY after upper-casing passes
    /// validation and then changes nothing.
    /// </summary>
    [PBFunction("ws_mod_name_notes",PBModifier.None,PBFunctionType.Function)]
    public virtual c__ws_result ws_mod_name_notes(PBString user_id,PBString password,PBLong name_id,PBLong note_id,PBDateTime from_datetime,PBDateTime to_datetime,PBString comment,PBString mode){
        PBLong llStatus = PBLong.DefaultValue;
        PBLong llRowFound = PBLong.DefaultValue;
        PBLong llStrPos = PBLong.DefaultValue;
        PBString lstrMessage = PBString.DefaultValue;
        PBString lstrOfficerCode = PBString.DefaultValue;
        PBString lstrError = PBString.DefaultValue;
        PBString lstrNoteOfficer = PBString.DefaultValue;
        PBString lstrAudit = PBString.DefaultValue;
        PBString lstrOldOfficer = PBString.DefaultValue;
        PBString lstrOldOfficerName = PBString.DefaultValue;
        PBString lstrOldNoteText = PBString.DefaultValue;
        PBString lstrAuditText = PBString.DefaultValue;
        PBBoolean lbReturn = PBBoolean.DefaultValue;
        PBBoolean lbChanged = PBBoolean.DefaultValue;
        PBBoolean lbCommentChanged = PBBoolean.DefaultValue;
        PBDateTime ldtNow = PBDateTime.DefaultValue;
        PBDateTime ldtNowTime = PBDateTime.DefaultValue;
        PBDateTime ldtOldSet = PBDateTime.DefaultValue;
        PBDateTime ldtOldFrom = PBDateTime.DefaultValue;
        PBDateTime ldtOldTo = PBDateTime.DefaultValue;
        PBDateTime ldtDateFrom = PBDateTime.DefaultValue;
        PBDateTime ldtTimeFrom = PBDateTime.DefaultValue;
        PBDateTime ldtDateTo = PBDateTime.DefaultValue;
        PBDateTime ldtTimeTo = PBDateTime.DefaultValue;
        // The login result, web result and event record are created through the current session's
        // CreateInstance. Whichever branch writes an event fills in lstr_rtrn later.
        c__login_result lnv_login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
        c__ws_result lnv_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__st_rs_event_ret lstr_rtrn = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
        IPBValue[] lvOfficer;
        IPBValue[] lvOld;

        // The login result is cloned before its fields are read. On a failed login the status and
        // message are passed straight through and no database work happens, not even the closing
        // Stop call at the end.
        lnv_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
        lbReturn = lnv_login_result.validated;
        llStatus = lnv_login_result.ws_status;
        lstrMessage = lnv_login_result.ws_message;
        if((bool)(lbReturn==false)){
            lnv_ws_result.ws_status = llStatus;
            lnv_ws_result.ws_message = lstrMessage;
        }else{
            //*****
            //Find Officer
            lvOfficer = new IPBValue[]{lstrOfficerCode};
            // lvOfficer serves as both seed and output buffer. After the select, its first element
            // holds the responsible_code column, matched to user_id without regard to case because
            // both sides are upper-cased. The code found here is stamped on inserted or updated
            // rows and on every event.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                              "select responsible_code     from sr_responsible    where upper (user_id)= upper (",
                                              ")"},new IPBValue[]{user_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),new IPBValue[]{user_id},lvOfficer,new PBDataType[]{PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
            lstrOfficerCode = (PBString)lvOfficer[0];

            //*****
            //Transaction setup
            ldtNow = (PBSystemFunctions.DateTime(PBSystemFunctions.Today()));
            // ldtNow holds today's date with no time part, and ldtNowTime holds today plus the
            // current clock time; they feed the separate set_date and set_time columns.
            // ldtTimeFrom and ldtTimeTo keep the raw inputs for the paired time columns.
            ldtNowTime = (PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now()));
            ldtDateFrom = (PBSystemFunctions.DateTime(from_datetime));
            ldtTimeFrom = from_datetime;
            ldtDateTo = (PBSystemFunctions.DateTime(to_datetime));
            ldtTimeTo = to_datetime;

            //*****
            //Validate, date must have from and to date and from cannot be after to
            if(!PBSystemFunctions.Upper(mode).Equals("DELETE")){
                // This validation covers ADD, MODIFY and unrecognised modes, while DELETE skips
                // it, so a delete call needs only name_id and note_id. Each failed check sets
                // status -1, calls Stop on SQLCA and returns at once, so later checks are never
                // reached. A null comment and an empty string are both rejected.
                if((bool)(PBSystemFunctions.IsNull(comment) | comment=="")){
                    llStatus = -1;
                    lstrMessage = "Error - Please provide a comment for adding a name note";
                    PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    {
                        lnv_ws_result.ws_status = llStatus;
                        lnv_ws_result.ws_message = lstrMessage;
                        return lnv_ws_result;
                    }
                }
                // A From value whose year is 1 or 1900 is rejected exactly like a null one. The To
                // check below applies the same three tests.
                if((bool)(PBSystemFunctions.IsNull(from_datetime) | PBSystemFunctions.Year(PBSystemFunctions.Date(from_datetime))==1 | PBSystemFunctions.Year(PBSystemFunctions.Date(from_datetime))==1900)){
                    llStatus = -1;
                    lstrMessage = "Error - Please provide a From Date and time";
                    PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    {
                        lnv_ws_result.ws_status = llStatus;
                        lnv_ws_result.ws_message = lstrMessage;
                        return lnv_ws_result;
                    }
                }
                if((bool)(PBSystemFunctions.IsNull(to_datetime) | PBSystemFunctions.Year(PBSystemFunctions.Date(to_datetime))==1 | PBSystemFunctions.Year(PBSystemFunctions.Date(to_datetime))==1900)){
                    llStatus = -1;
                    lstrMessage = "Error - Please provide a To Date and time";
                    PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    {
                        lnv_ws_result.ws_status = llStatus;
                        lnv_ws_result.ws_message = lstrMessage;
                        return lnv_ws_result;
                    }
                }
                // The comparison uses the full datetime, so equal From and To values pass. A From
                // of 14:00 and a To of 09:00 on the same day fails here, before any write.
                if(!(bool)(from_datetime<=to_datetime)){
                    llStatus = -1;
                    lstrMessage = "Error - FROM date or time cannot be after TO date or time";
                    PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    {
                        lnv_ws_result.ws_status = llStatus;
                        lnv_ws_result.ws_message = lstrMessage;
                        return lnv_ws_result;
                    }
                }
            }

            //*****
            //Finished Validation
            //*****
            //Add Note
            lstrNoteOfficer = PBSystemFunctions.Upper(mode);
            // lstrNoteOfficer holds the upper-cased mode, so "add" and "Add" both select this
            // branch. The double negation reads as equality with "ADD".
            if(!(bool)(lstrNoteOfficer!="ADD")){
                // With autocommit off, the insert below stays pending until the explicit Commit or
                // Rollback that follows the SQLCode check.
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;

                //*
                //Get unique ID for link_id
                llRowFound = c__f_rs_set_othr_no.f_rs_set_othr_no();

                //*****
                //Insert into database unique id name for link_id
                PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new string[]{
                                              "insert into sr_name_spec (name_id,   link_id,   set_date,   set_time,   responsible_code,   active_ind,   from_date,   from_time,   to_date,   to_time)   values (",
                                              ",   ",
                                              ",   ",
                                              ",   ",
                                              ",   ",
                                              ",   'Y',   ",
                                              ",   ",
                                              ",   ",
                                              ",   ",
                                              ")"},new IPBValue[]{name_id,llRowFound,ldtNow,ldtNowTime,lstrOfficerCode,ldtDateFrom,ldtTimeFrom,ldtDateTo,ldtTimeTo}),new IPBValue[]{name_id,llRowFound,ldtNow,ldtNowTime,lstrOfficerCode,ldtDateFrom,ldtTimeFrom,ldtDateTo,ldtTimeTo},c__traveller.GetCurrentApplication().sqlca);
                // SQLCode 0 means the insert succeeded. Any other value rolls the pending insert
                // back and puts the driver's error text in the result. This path neither returns
                // early nor changes lstrMessage, so the final check at the end of the method still
                // runs against the login message.
                if(!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==0)){
                    lstrError = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                    PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                    lnv_ws_result.ws_status = -1;
                    lnv_ws_result.ws_message = "Error adding name note. SQL Error: "+lstrError;
                }else{
                    //*****
                    //Commit before audit
                    PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);

                    //*****
                    //Write name note (comment) as audit trail
                    if(!(bool)(PBSystemFunctions.IsNull(comment) | comment=="")){
                        // The comment is stored under llRowFound, the same number used as link_id
                        // in the insert. That shared number is how DELETE and MODIFY later find
                        // this text through note_id.
                        c__f_rs_set_addr_text.f_rs_set_addr_text(llRowFound,comment);
                    }
                    // s_key_id receives name_id converted to a decimal. Class "N" and the type and
                    // description strings mark the event as a note addition by the current
                    // officer.
                    lstr_rtrn.s_key_id.AssignFrom((PBDecimal)name_id);
                    lstr_rtrn.s_class = "N";
                    lstr_rtrn.s_type = "NOTE ADDED";
                    lstr_rtrn.s_desc = "Note Added";
                    lstr_rtrn.s_officer = lstrOfficerCode;
                    c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_rtrn);
                    // Two audit entries follow the event: one carries the comment as its new
                    // value, and one carries the From and To dates. Both leave the old value empty
                    // and use action code A, whereas DELETE uses D and MODIFY uses M.
                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","Note Text","A",PBSystemFunctions.String(name_id),"",comment);
                    // Only the date parts are formatted here. For a range from 08:00 to 17:00 on
                    // one day, the audit text shows that day twice with no times.
                    lstrAuditText = "From Date: "+PBSystemFunctions.String(ldtDateFrom,"dd-mm-yyyy")+"; To Date "+PBSystemFunctions.String(ldtDateTo,"dd-mm-yyyy");
                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","Note Details","A",PBSystemFunctions.String(name_id),"",lstrAuditText);
                }
            }else{
                //*****
                //delete Note
                if(!(bool)(lstrNoteOfficer!="DELETE")){
                    c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
                    // A note_id of 0 is refused with status -1 before any SQL runs in this branch.
                    if(!(bool)(note_id!=0)){
                        llStatus = -1;
                        lstrMessage = "Provide a Note ID ";
                        PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                        {
                            lnv_ws_result.ws_status = llStatus;
                            lnv_ws_result.ws_message = lstrMessage;
                            return lnv_ws_result;
                        }
                    }
                    //*****
                    //Get other important values from name_spec and address_note
                    lvOld = new IPBValue[]{lstrOldOfficer,ldtOldSet,ldtOldFrom,ldtOldTo};
                    // The old officer, set time and range are read before the delete so the audit
                    // entry can describe the row about to be removed. The four output slots fill
                    // in select-column order, matching the PBDataType list.
                    PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                                  "select responsible_code,set_time,from_time,to_time     from sr_name_spec    where name_id = ",
                                                  "    and link_id = ",
                                                  " "},new IPBValue[]{name_id,note_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{name_id,note_id},lvOld,new PBDataType[]{PBDataType.String,PBDataType.DateTime,PBDataType.DateTime,PBDataType.DateTime},c__traveller.GetCurrentApplication().sqlca);
                    lstrOldOfficer = (PBString)lvOld[0];
                    ldtOldSet = (PBDateTime)lvOld[1];
                    ldtOldFrom = (PBDateTime)lvOld[2];
                    ldtOldTo = (PBDateTime)lvOld[3];

                    // The row is matched on name_id and link_id together, so a note_id that
                    // belongs to a different name matches nothing here.
                    PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new string[]{
                                              "delete from sr_name_spec where name_id = ",
                                              "    and link_id = ",
                                              " "},new IPBValue[]{name_id,note_id}),new IPBValue[]{name_id,note_id},c__traveller.GetCurrentApplication().sqlca);
                    // A failed delete rolls back, reports the error and returns immediately, so no
                    // event, audit entry or note-text removal happens.
                    if(!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==0)){
                        lstrError = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                        PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                        llStatus = -1;
                        lstrMessage = "Error Delete Name note. SQL Error: "+lstrError;
                        PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                        {
                            lnv_ws_result.ws_status = llStatus;
                            lnv_ws_result.ws_message = lstrMessage;
                            return lnv_ws_result;
                        }
                    }else{
                        // The sr_name_spec delete is committed on its own before the event, the
                        // audit entry and the text cleanup. A later rollback of the
                        // sr_address_note delete therefore cannot undo it.
                        PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                        lstr_rtrn.s_key_id.AssignFrom((PBDecimal)name_id);
                        lstr_rtrn.s_class = "N";
                        lstr_rtrn.s_type = "NOTE DELETED";
                        lstr_rtrn.s_desc = "Note Deleted";
                        lstr_rtrn.s_officer = lstrOfficerCode;
                        c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_rtrn);
                        // The old officer's code is turned into a name for the audit text. The
                        // note text is fetched now because the sr_address_note rows holding it are
                        // deleted a few steps later, after which this lookup would find nothing.
                        lstrOldOfficerName = c__f_rs_get_officer_name.f_rs_get_officer_name(lstrOldOfficer);
                        lstrOldNoteText = c__f_rs_get_addr_text.f_rs_get_addr_text(note_id);
                        lstrAuditText = "Officer: "+lstrOldOfficerName+"; Set Date: "+PBSystemFunctions.String(ldtOldSet,"dd-mm-yyyy hh:mm")+"; From Date: "+PBSystemFunctions.String(ldtOldFrom,"dd-mm-yyyy hh:mm")+"; To Date: "+PBSystemFunctions.String(ldtOldTo,"dd-mm-yyyy hh:mm")+"; Name Note: "+lstrOldNoteText;
                        // The deletion is audited with action code D, the composed description as
                        // the old value and an empty new value. Times here are shown to the
                        // minute, unlike ADD's date-only audit text.
                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","Note Details","D",PBSystemFunctions.String(name_id),lstrAuditText,"");

                        //*****
                        //Remove any other note text associated with this note id
                        PBSQL.Delete(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new string[]{
                                                      "delete from sr_address_note where link_id = ",
                                                      " "},new IPBValue[]{note_id}),new IPBValue[]{note_id},c__traveller.GetCurrentApplication().sqlca);
                        // The text removal gets its own commit or rollback. The result object is
                        // not touched here, so the caller sees the same outcome whether this
                        // second delete commits or rolls back.
                        if(!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==0)){
                            PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                        }else{
                            PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }else{
                    //*****
                    //modify Note
                    if(!(bool)(lstrNoteOfficer!="MODIFY")){
                        // The clock is read again so the new set_date and set_time reflect the
                        // moment of this modification.
                        ldtNow = (PBSystemFunctions.DateTime(PBSystemFunctions.Today()));
                        ldtNowTime = (PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now()));

                        //*****
                        //Get old name note
                        lvOld = new IPBValue[]{lstrOldOfficer,ldtOldSet,ldtOldFrom,ldtOldTo};
                        // This is the same lookup DELETE uses. The stored officer, set time and
                        // range become the baseline that the inputs are compared against.
                        PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new DBStatement(new string[]{
                                                      "select responsible_code,set_time,from_time,to_time     from sr_name_spec    where name_id = ",
                                                      "    and link_id = ",
                                                      " "},new IPBValue[]{name_id,note_id}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{name_id,note_id},lvOld,new PBDataType[]{PBDataType.String,PBDataType.DateTime,PBDataType.DateTime,PBDataType.DateTime},c__traveller.GetCurrentApplication().sqlca);
                        lstrOldOfficer = (PBString)lvOld[0];
                        ldtOldSet = (PBDateTime)lvOld[1];
                        ldtOldFrom = (PBDateTime)lvOld[2];
                        ldtOldTo = (PBDateTime)lvOld[3];
                        lbChanged = false;
                        lbCommentChanged = false;
                        // The old text is compared with the new comment ignoring case, so changing
                        // "late" to "LATE" counts as no change and nothing is rewritten. When they
                        // differ, the new comment is saved right away through f_rs_set_addr_text,
                        // before and apart from the range update below.
                        lstrOldNoteText = c__f_rs_get_addr_text.f_rs_get_addr_text(note_id);
                        if((bool)(PBSystemFunctions.Upper(lstrOldNoteText)!=PBSystemFunctions.Upper(comment))){
                            c__f_rs_set_addr_text.f_rs_set_addr_text(note_id,comment);
                            lbCommentChanged = true;
                        }
                        // Each end is compared as a string to the minute, so seconds are ignored:
                        // an old From of 08:15:00 and a new one of 08:15:40 both render as 08:15,
                        // and the stored value is kept. When the end does differ, the date column
                        // gets the input's date with the time stripped and the time column gets
                        // the full input.
                        if((bool)(PBSystemFunctions.String(ldtOldFrom,"dd-mm-yyyy hh:mm")!=PBSystemFunctions.String(from_datetime,"dd-mm-yyyy hh:mm"))){
                            lbChanged = true;
                            ldtDateFrom = (PBSystemFunctions.DateTime(PBSystemFunctions.Date(from_datetime)));
                            ldtTimeFrom = from_datetime;
                        }else{
                            // An unchanged end is rebuilt from the stored value, so the update
                            // below writes the old From back as it was when only To moved.
                            ldtDateFrom = (PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldtOldFrom)));
                            ldtTimeFrom = ldtOldFrom;
                        }
                        // The same rule as for From applies here to the To end of the range.
                        if((bool)(PBSystemFunctions.String(ldtOldTo,"dd-mm-yyyy hh:mm")!=PBSystemFunctions.String(to_datetime,"dd-mm-yyyy hh:mm"))){
                            lbChanged = true;
                            ldtDateTo = (PBSystemFunctions.DateTime(PBSystemFunctions.Date(to_datetime)));
                            ldtTimeTo = to_datetime;
                        }else{
                            ldtDateTo = (PBSystemFunctions.DateTime(PBSystemFunctions.Date(ldtOldTo)));
                            ldtTimeTo = ldtOldTo;
                        }
                        // Only the range update is done inside this branch; events and audit
                        // entries follow it, so a change to the comment alone is also logged.
                        if((bool)(lbChanged==true)){
                            // The update writes the current caller's officer code and the current
                            // set date and time along with both range ends. Changing only To
                            // therefore also reassigns the note to whoever made the call.
                            c__traveller.GetCurrentApplication().sqlca.AutoCommit = false;
                            PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new DBStatement(new string[]{
                                                          "update sr_name_spec    set responsible_code = ",
                                                          ",   set_date = ",
                                                          ",   set_time = ",
                                                          ",   from_date = ",
                                                          ",   from_time = ",
                                                          ",   to_date = ",
                                                          ",   to_time = ",
                                                          "    where name_id = ",
                                                          "    and link_id = ",
                                                          " "},new IPBValue[]{lstrOfficerCode,ldtNow,ldtNowTime,ldtDateFrom,ldtTimeFrom,ldtDateTo,ldtTimeTo,name_id,note_id}),new IPBValue[]{lstrOfficerCode,ldtNow,ldtNowTime,ldtDateFrom,ldtTimeFrom,ldtDateTo,ldtTimeTo,name_id,note_id},c__traveller.GetCurrentApplication().sqlca);
                            // On failure lbChanged is cleared so the range audit entries below are
                            // skipped. A comment already saved above still gets its NOTE CHANGED
                            // event and audit entry, even though the result carries status -1.
                            if(!(bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==0)){
                                lbChanged = false;
                                lstrError = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                                PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                                lnv_ws_result.ws_status = -1;
                                lnv_ws_result.ws_message = "Error updating name notes. SQL Error: "+lstrError;
                            }else{
                                PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                            //*****
                            //Write events for any change
                            if((bool)(lbChanged==true | lbCommentChanged==true)){
                                // One NOTE CHANGED event is written whether the comment, the range
                                // or both changed.
                                lstr_rtrn.s_key_id.AssignFrom((PBDecimal)name_id);
                                lstr_rtrn.s_class = "N";
                                lstr_rtrn.s_type = "NOTE CHANGED";
                                lstr_rtrn.s_desc = "Note Changed";
                                lstr_rtrn.s_officer = lstrOfficerCode;
                                c__f_rs_set_event_entry.f_rs_set_event_entry(lstr_rtrn);
                                if((bool)(lbCommentChanged==true)){
                                    // The audit keeps the old text and the new comment exactly as
                                    // written, even though the earlier comparison ignored case.
                                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","Note Details","M",PBSystemFunctions.String(name_id),lstrOldNoteText,comment);
                                }
                                if((bool)(lbChanged==true)){
                                    // Whenever the range changed, the officer, set date and set
                                    // time audit entries are written without further checks,
                                    // because the update rewrites those columns every time. This
                                    // holds even when the officer code matches the old one.
                                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","Note Officer","M",PBSystemFunctions.String(name_id),c__f_rs_get_officer_name.f_rs_get_officer_name(lstrOldOfficer),c__f_rs_get_officer_name.f_rs_get_officer_name(lstrOfficerCode));
                                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","Set Date","M",PBSystemFunctions.String(name_id),PBSystemFunctions.String(ldtOldSet,"dd-mm-yyyy"),PBSystemFunctions.String(ldtNow,"dd-mm-yyyy"));
                                    c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","Set Time","M",PBSystemFunctions.String(name_id),PBSystemFunctions.String(ldtOldSet,"hh:mm"),PBSystemFunctions.String(ldtNowTime,"hh:mm"));
                                    // From and To each get separate date and time audit entries,
                                    // and each entry is written only when its own part differs.
                                    // Moving From from 08:00 to 09:30 on the same day yields a
                                    // From Time entry but no From Date entry.
                                    if((bool)(PBSystemFunctions.String(ldtOldFrom,"dd-mm-yyyy")!=PBSystemFunctions.String(ldtDateFrom,"dd-mm-yyyy"))){
                                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","From Date","M",PBSystemFunctions.String(name_id),PBSystemFunctions.String(ldtOldFrom,"dd-mm-yyyy"),PBSystemFunctions.String(ldtTimeFrom,"dd-mm-yyyy"));
                                    }
                                    if((bool)(PBSystemFunctions.String(ldtOldFrom,"hh:mm")!=PBSystemFunctions.String(ldtTimeFrom,"hh:mm"))){
                                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","From Time","M",PBSystemFunctions.String(name_id),PBSystemFunctions.String(ldtOldFrom,"hh:mm"),PBSystemFunctions.String(ldtTimeFrom,"hh:mm"));
                                    }
                                    // ldtTimeTo holds the full To value, so formatting it as
                                    // dd-mm-yyyy gives the same date as ldtDateTo.
                                    if((bool)(PBSystemFunctions.String(ldtOldTo,"dd-mm-yyyy")!=PBSystemFunctions.String(ldtTimeTo,"dd-mm-yyyy"))){
                                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","To Date","M",PBSystemFunctions.String(name_id),PBSystemFunctions.String(ldtOldTo,"dd-mm-yyyy"),PBSystemFunctions.String(ldtTimeTo,"dd-mm-yyyy"));
                                    }
                                    if((bool)(PBSystemFunctions.String(ldtOldTo,"hh:mm")!=PBSystemFunctions.String(ldtTimeTo,"hh:mm"))){
                                        c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref user_id,"NAME","NOTE","To Time","M",PBSystemFunctions.String(name_id),PBSystemFunctions.String(ldtOldTo,"hh:mm"),PBSystemFunctions.String(ldtTimeTo,"hh:mm"));
                                    }
                                }
                            }
                    }
                }
            }
            // Pos returns 0 when "database" does not occur in lstrMessage. On the paths that reach
            // here, lstrMessage still holds the login message, because only the early-return error
            // paths replace it. Stop is therefore called on SQLCA unless the login message
            // mentions "database".
            llStrPos = PBSystemFunctions.Pos(lstrMessage,"database");
            if((bool)(llStrPos==0)){
                PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
            }
        }
        // This return is reached after a failed login, after any branch that did not return early,
        // and for an unrecognised mode. The result carries -1 only if one of those paths set it.
        return lnv_ws_result;
    }
}
