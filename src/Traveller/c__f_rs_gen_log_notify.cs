/*
 * Logs one sent SMS or email against up to three records: a name, an action and a request. It
 * reads its inputs from a copy of the caller's structure and turns the event code into a log type.
 * It also builds an attachment list from the attachment array. For each target whose id is set and
 * whose source window does not exclude it, it fills the shared notify structure and calls
 * f_rs_write_notify_entry. It then fills the shared event structure and calls
 * f_rs_set_event_entry. The same two structures are reused for every target, so a field that a
 * later block does not set keeps its earlier value, unless the called routines replace it.
 */
using Traveller;
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using System.Data;
using System.Web;

namespace Traveller
{
    [PBGroup("f_rs_gen_log_notify", PBGroupType.Function, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
    public class c__f_rs_gen_log_notify : PBFunction_Object
    {
#region PowerBuilder global functions (code from 'velsavik' PBL)

        #region : f_rs_gen_log_notify
        // f_rs_gen_log_notify
        // (from 'velsavik')
        [PBFunction("f_rs_gen_log_notify", PBModifier.None, PBFunctionType.Function)]
        public static void f_rs_gen_log_notify(c__st_rs_gen_notify_ret a_params)
        {
            //add this code to process notify and attach attachment
            PBString ls_notify_comments = PBString.DefaultValue;

            PBLong li_len = PBLong.DefaultValue;
            PBLong ll_req_id = PBLong.DefaultValue;
            PBLong ll_action_id = PBLong.DefaultValue;
            PBLong ll_name_id = PBLong.DefaultValue;
            PBLong li_count = PBLong.DefaultValue;

            PBString ls_mode = PBString.DefaultValue;
            PBString ls_event = PBString.DefaultValue;
            PBString ls_officer = PBString.DefaultValue;
            PBString ls_subject = PBString.DefaultValue;
            PBString ls_msg = PBString.DefaultValue;

            PBString ls_officertype = PBString.DefaultValue;
            PBString ls_from_window = PBString.DefaultValue;

            PBString ls_type = PBString.DefaultValue;

            PBString ls_surname = PBString.DefaultValue;
            PBString ls_given_names = PBString.DefaultValue;
            PBString ls_name = PBString.DefaultValue;
            PBString ls_femail_addr = PBString.DefaultValue;
            PBString ls_phone_no = PBString.DefaultValue;
            PBString ls_email_addr = PBString.DefaultValue;

            PBUnboundedStringArray lsa_email_cc = new PBUnboundedStringArray();

            PBString ls_cc = PBString.DefaultValue;

            PBString ls_log_type = PBString.DefaultValue;

            PBString ls_upload = PBString.DefaultValue;

            //FOR STORES LOG
            PBString ls_class = PBString.DefaultValue;
            PBString ls_desc = PBString.DefaultValue;

            PBDateTime ldt_eventdate = PBDateTime.DefaultValue;
            PBDateTime ldt_compdate = PBDateTime.DefaultValue;

            c__st_rs_notify_ret ist_notify;
            c__st_rs_event_ret ist_event;
            c__st_rs_gen_notify_ret ist_gen;

            ist_notify = (c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
            ist_event = (c__st_rs_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_event_ret));
            ist_gen = (c__st_rs_gen_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_gen_notify_ret));

            // The fresh ist_gen created just above is replaced by this clone, so every input below
            // is read from the copy of a_params made by PBClone rather than from a_params itself.
            ist_gen = PBSystemFunctions.PBClone(a_params);

            ll_req_id = ist_gen.s_req_id;
            ll_action_id = ist_gen.s_act_id;
            ll_name_id = ist_gen.s_name_id;
            
            ls_mode = ist_gen.s_mode;
            ls_event = ist_gen.s_event;
            ls_officer = ist_gen.s_officer;
            ls_subject = ist_gen.s_subject;
            ls_msg = ist_gen.s_msg;
            ls_from_window = ist_gen.s_from_window;
            
            ls_femail_addr = ist_gen.s_femail_addr;
            ls_phone_no = ist_gen.s_phone_no;
            ls_email_addr = ist_gen.s_email_addr;
            // Despite the cc name, this array holds the s_email_attach entries, which are the
            // attachment names listed in the email comments below.
            lsa_email_cc.AssignFrom(ist_gen.s_email_attach);
            
            ls_officertype = ist_gen.s_officer_type;
            
            ldt_eventdate = PBSystemFunctions.DateTime(PBSystemFunctions.Today());
            ldt_compdate = PBSystemFunctions.DateTime(PBSystemFunctions.Today(), PBSystemFunctions.Now());
            
            // Maps the event code to a one-character log type. "I" gives "7", "C" gives "8" and
            // "W" gives "9". Any other code falls to the block at the end, which gives "A".
            if (ls_event == "I")
            {
                ls_log_type = "7";
            }
            if (ls_event == "C")
            {
                ls_log_type = "8";
            }
            if (ls_event == "W")
            {
                ls_log_type = "9";
            }
            // This negated test must stay in step with the three codes tested above, or some event
            // would end up with no log type.
            if (!(ls_event == "I" || ls_event == "C" || ls_event == "W"))
            {
                ls_log_type = "A";
            }
            // UpperBound is 0 for an empty array, so ls_cc stays empty when there are no
            // attachments. With the 1-based entries "a.pdf" and "b.doc" it becomes "Attachment/s:
            // \r\n\r\na.pdf\r\nb.doc\r\n".
            if (PBSystemFunctions.UpperBound(lsa_email_cc) > 0)
            {
                li_count = 1;
                ls_cc = "Attachment/s: \r\n\r\n";
                while (li_count <= PBSystemFunctions.UpperBound(lsa_email_cc))
                {
                    ls_upload = (PBString)lsa_email_cc[li_count];
                    ls_cc += ls_upload + "\r\n";
                    li_count += 1;
                }
            }
            
            //this will go in for sending of notify
            if (!PBSystemFunctions.IsNull(ll_name_id) && ll_name_id != 0)
            {
                // For the name target there is no separate request or action, so the name id fills
                // both id fields of the notify entry.
                ist_notify.s_request_id = ll_name_id;
                ist_notify.s_action_id = ll_name_id;
                
                ist_notify.s_officer_type = ls_officertype;
                // Mode "S" is handled as SMS and stores only the message. Every other mode is
                // handled as email: for subject "Visa" and message "Approved" the comment becomes
                // "Visa - Approved", followed by a line break and ls_cc when there are
                // attachments.
                if (ls_mode == "S")
                {
                    ist_notify.s_comments = ls_msg;
                } else
                {
                    ls_notify_comments = ls_subject + " - " + ls_msg;
                    if (!(PBSystemFunctions.IsNull(ls_cc) || ls_cc == ""))
                    {
                        ls_notify_comments += "\r\n" + ls_cc;
                    }
                    ist_notify.s_comments = ls_notify_comments;
                }
                // I, C and W are the events that mark the entry as auto generated ("Y"). Any other
                // event, such as a notify typed by an officer, gets "N".
                if (ls_event == "I" || ls_event == "C" || ls_event == "W")
                {
                    /* auto generated */
                    ls_type = "Y";
                } else
                {
                    /* notify sent by officers in notify screen */
                    ls_type = "N";
                }
                // Y or N from the event code above.
                ist_notify.s_auto_ind = ls_type;
                // For SMS the recipient is recorded as "Mobile No: " plus the phone number, and
                // s_sent_from is not assigned, so it keeps whatever the shared structure already
                // held.
                if (ls_mode == "S")
                {
                    ist_notify.s_sent_to = "Mobile No: " + ls_phone_no;
                } else
                {
                    ist_notify.s_sent_to = ls_email_addr;
                    ist_notify.s_sent_from = ls_femail_addr;
                }
                
                // The notify entry for a name is written with class "C", while the matching event
                // entry below uses class "N".
                ist_notify.s_log_type = ls_log_type;
                ls_class = "C";
                ist_notify.s_class = ls_class;
                
                // Passed by ref, so the structure the later blocks reuse is whatever this routine
                // leaves in ist_notify.
                c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref ist_notify);
                
                //--FOR STORES LOG
                ist_event.s_key_id.AssignFrom((PBDecimal)ll_name_id);
                // Event entry for the stores log, keyed on the name id.
                ist_event.s_class = "N";
                if (ls_mode == "S")
                {
                    ist_event.s_type = "SMS Sent";
                } else
                {
                    ist_event.s_type = "Email Sent";
                }
                
                // The stored description is capped at 500 characters. A 730-character message
                // keeps only characters 1 to 500, because Mid is 1-based. A 120-character message
                // is stored whole.
                li_len = PBSystemFunctions.Len(ls_msg);
                if (li_len > 500)
                {
                    ls_desc = PBSystemFunctions.Mid(ls_msg, 1, 500);
                    
                } else
                {
                    ls_desc = ls_msg;
                }
                ist_event.s_desc = ls_desc;

                // Writes the stores-log event for the name after its notify entry has been
                // written.
                c__f_rs_set_event_entry.f_rs_set_event_entry(ist_event);

                // Holds the two columns returned by the select into ls_surname and ls_given_names,
                // in that order.
                IPBValue[] lva_name_into = new IPBValue[] { ls_surname, ls_given_names };
                // Looks up the person's name in sr_new_name, with ll_name_id bound as the key
                // value.
                DBStatement ldb_name_select = new DBStatement(
                    new DBStatement(new string[] {
                        "select surname,given_names     from sr_new_name    where name_id = ",
                        " "}, new IPBValue[] { ll_name_id }),
                    new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
                // Runs the name select through the application's sqlca transaction.
                PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_name_select,
                    new IPBValue[] { ll_name_id }, lva_name_into, new PBDataType[] {
                        PBDataType.String, 
                        PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                // The fetched values are read back from the into array, since the select writes
                // into that array and not into the variables.
                ls_surname = (PBString)lva_name_into[0];
                ls_given_names = (PBString)lva_name_into[1];
                // A null column becomes an empty string, so the concatenation below never works on
                // a null part.
                if (PBSystemFunctions.IsNull(ls_surname))
                {
                    ls_surname = "";
                }
                if (PBSystemFunctions.IsNull(ls_given_names))
                {
                    ls_given_names = "";
                }
                // Joins given names and surname. Trim removes the gap when one part is empty:
                // given names "Ann" with an empty surname gives "Ann", and two empty parts give
                // "".
                ls_name = PBSystemFunctions.Trim(ls_given_names + " " + ls_surname);
                if (PBSystemFunctions.UpperBound(lsa_email_cc) > 0)
                {
                    if (!(PBSystemFunctions.IsNull(ls_notify_comments) || ls_notify_comments == ""))
                    {
                        ls_notify_comments += "\r\nAttach From Email" + ls_femail_addr;
                    }
                    
                    li_count = 1;
                    while (li_count <= PBSystemFunctions.UpperBound(lsa_email_cc))
                    {
                        ls_upload = (PBString)lsa_email_cc[li_count];
                        li_count += 1;
                    }
                    
                }
            }
            
            //--send notify to officer in charge
            IPBValue[] lva_officer_into = new IPBValue[] { ls_surname, ls_given_names };
            // Looks up the officer's name in sr_responsible by the responsible code. This runs
            // whatever the ids hold, and overwrites any names fetched in the name block.
            DBStatement ldb_officer_select = new DBStatement(
                new DBStatement(new string[] {
                    "select surname,given_names     from sr_responsible    where responsible_code = ",
                    " "}, new IPBValue[] { ls_officer }),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            // Runs the officer select through the same sqlca transaction as the name lookup.
            PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, ldb_officer_select,
                new IPBValue[] { ls_officer }, lva_officer_into, new PBDataType[] {
                    PBDataType.String, 
                    PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
            ls_surname = (PBString)lva_officer_into[0];
            ls_given_names = (PBString)lva_officer_into[1];
            // Same null-to-empty handling as for the name lookup.
            if (PBSystemFunctions.IsNull(ls_surname))
            {
                ls_surname = "";
            }
            if (PBSystemFunctions.IsNull(ls_given_names))
            {
                ls_given_names = "";
            }
            ls_name = PBSystemFunctions.Trim(ls_given_names + " " + ls_surname);
            
            // The action target needs a non-null, non-zero action id, and is skipped when the call
            // comes from the "request intray" window. For example, name 5, action 12, request 40
            // from "request intray" writes the name and request entries but not the action entry.
            if (!(PBSystemFunctions.IsNull(ll_action_id) || ll_action_id == 0) & ls_from_window != "request intray")
            {
                // Unlike the name block, the action entry carries both the request id and the
                // action id, and the officer code.
                ist_notify.s_request_id = ll_req_id;
                ist_notify.s_action_id = ll_action_id;
                ist_notify.s_officer_code = ls_officer;
                ist_notify.s_officer_type = ls_officertype;
                ist_notify.s_log_type = ls_log_type;
                if (ls_mode == "S")
                {
                    ist_notify.s_comments = ls_msg;
                } else
                {
                    // The comment is rebuilt from the subject and message, so text appended to
                    // ls_notify_comments in an earlier block is not carried into this entry.
                    ls_notify_comments = ls_subject + " - " + ls_msg;
                    if (!(PBSystemFunctions.IsNull(ls_cc) || ls_cc == ""))
                    {
                        ls_notify_comments += "\r\n" + ls_cc;
                    }
                    ist_notify.s_comments = ls_notify_comments;
                }
                if (ls_event == "I" || ls_event == "C" || ls_event == "W")
                {
                    /* auto generated */
                    ls_type = "Y";
                } else
                {
                    /* notify sent by officers in notify screen */
                    ls_type = "N";
                }
                ist_notify.s_auto_ind = ls_type;
                // Class "A" marks the notify entry as action level. The event entry below uses the
                // same letter.
                ls_class = "A";
                ist_notify.s_class = ls_class;
                if (ls_mode == "S")
                {
                    ist_notify.s_sent_to = "Mobile No: " + ls_phone_no;
                } else
                {
                    ist_notify.s_sent_to = ls_email_addr;
                    ist_notify.s_sent_from = ls_femail_addr;
                }
                // Same ref call as in the name block; the request block reuses the ist_notify this
                // call leaves.
                c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref ist_notify);

                //--FOR STORES LOG
                ist_event.s_key_id.AssignFrom((PBDecimal)ll_action_id);
                // Event entry keyed on the action id.
                ist_event.s_class = "A";
                if (ls_mode == "S")
                {
                    ist_event.s_type = "SMS Sent";
                } else
                {
                    ist_event.s_type = "Email Sent";
                }
                // Same 500-character cap as in the name block.
                li_len = PBSystemFunctions.Len(ls_msg);
                if (li_len > 500)
                {
                    ls_desc = PBSystemFunctions.Mid(ls_msg, 1, 500);
                    
                } else
                {
                    ls_desc = ls_msg;
                }
                ist_event.s_desc = ls_desc;
                // Writes the action-level stores-log event.
                c__f_rs_set_event_entry.f_rs_set_event_entry(ist_event);
                if (PBSystemFunctions.UpperBound(lsa_email_cc) > 0)
                {
                    if (!(PBSystemFunctions.IsNull(ls_notify_comments) || ls_notify_comments == ""))
                    {
                        ls_notify_comments += "\r\nAttach From Email" + ls_femail_addr;
                    }
                    li_count = 1;
                    while (li_count <= PBSystemFunctions.UpperBound(lsa_email_cc))
                    {
                        ls_upload = (PBString)lsa_email_cc[li_count];
                        li_count += 1;
                    }
                }
            }
            // The request target needs a non-null, non-zero request id, and is skipped when the
            // call comes from any of the three action windows named here. A call from "request
            // intray" can therefore log at request level but not at action level.
            if (!(PBSystemFunctions.IsNull(ll_req_id) || ll_req_id == 0) & ls_from_window != "action intray" & ls_from_window != "action workbench" & ls_from_window != "action summary")
            {
                ist_notify.s_request_id = ll_req_id;
                // Action id 0 marks this notify entry as request level. It also clears the action
                // id left in the shared structure by the action block.
                ist_notify.s_action_id = 0;
                ist_notify.s_officer_code = ls_officer;
                ist_notify.s_officer_type = ls_officertype;
                ist_notify.s_log_type = ls_log_type;
                if (ls_mode == "S")
                {
                    ist_notify.s_comments = ls_msg;
                } else
                {
                    // Rebuilt from scratch as in the action block.
                    ls_notify_comments = ls_subject + " - " + ls_msg;
                    if (!(PBSystemFunctions.IsNull(ls_cc) || ls_cc == ""))
                    {
                        ls_notify_comments += "\r\n" + ls_cc;
                    }
                    ist_notify.s_comments = ls_notify_comments;
                }
                if (ls_event == "I" || ls_event == "C" || ls_event == "W")
                {
                    /* auto generated */
                    ls_type = "Y";
                } else
                {
                    /* notify sent by officers in notify screen */
                    ls_type = "N";
                }
                ist_notify.s_auto_ind = ls_type;
                // Class "R" marks the request-level notify entry.
                ls_class = "R";
                ist_notify.s_class = ls_class;
                if (ls_mode == "S")
                {
                    ist_notify.s_sent_to = "Mobile No: " + ls_phone_no;
                } else
                {
                    ist_notify.s_sent_to = ls_email_addr;
                    ist_notify.s_sent_from = ls_femail_addr;
                }
                // Writes the request-level notify entry before its stores-log event, as in the
                // other two blocks.
                c__f_rs_write_notify_entry.f_rs_write_notify_entry(ref ist_notify);

                //--FOR STORES LOG
                ist_event.s_key_id.AssignFrom((PBDecimal)ll_req_id);
                // Event entry keyed on the request id with class "R", matching the notify entry.
                ist_event.s_class = "R";
                if (ls_mode == "S")
                {
                    ist_event.s_type = "SMS Sent";
                } else
                {
                    ist_event.s_type = "Email Sent";
                }
                // Same 500-character cap as in the other two blocks.
                li_len = PBSystemFunctions.Len(ls_msg);
                if (li_len > 500)
                {
                    ls_desc = PBSystemFunctions.Mid(ls_msg, 1, 500);
                    
                } else
                {
                    ls_desc = ls_msg;
                }
                ist_event.s_desc = ls_desc;
                // Last write. The request-level event is logged after the request notify entry.
                c__f_rs_set_event_entry.f_rs_set_event_entry(ist_event);
               
                if (PBSystemFunctions.UpperBound(lsa_email_cc) > 0)
                {
                    if (!(PBSystemFunctions.IsNull(ls_notify_comments) || ls_notify_comments == ""))
                    {
                        ls_notify_comments += "\r\nAttach From Email" + ls_femail_addr;
                    }
                    
                    li_count = 1;
                    while (li_count <= PBSystemFunctions.UpperBound(lsa_email_cc))
                    {
                        ls_upload = (PBString)lsa_email_cc[li_count];
                        li_count += 1;
                    }
                }
            }
        }
        #endregion


        #endregion
    }
}
