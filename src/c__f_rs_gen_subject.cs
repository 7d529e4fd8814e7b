/*
 * Builds the subject, message text, document reference and a status code for a notification, reads
 * the templates from the notification tables, and returns them in a c__st_rs_code_ret. The static
 * f_rs_gen_subject takes one of two paths based on the event code. For events O, B, E, G and H it
 * reads one row of sr_cust_notify, matched on service, request, function, position, assign and
 * action codes, then picks the column group for that event. For any other event it reads
 * sr_notify_cust by service, request and function, also reads the row with empty codes as a
 * fallback, and chooses email or SMS text by mode. On both paths the chosen texts pass through
 * _nvo_dwsrv.of_get_notify_bookmarks with the request and action ids before they are stored, and
 * all database work uses the application's sqlca transaction.
 */
using Sybase.PowerBuilder;
using DB = Sybase.PowerBuilder.DB;



/// <summary>
/// Registers the class with the runtime as the function group f_rs_gen_subject, using the
/// group-type constant declared just below.
/// </summary>
[PBGroupAttribute("f_rs_gen_subject", c__f_rs_gen_subject.FunctionGroupType, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_gen_subject:
    Sybase.PowerBuilder.PBFunction_Object
{
    /// <summary>
    /// This constant and the two that follow supply the values passed to the PBGroupAttribute and
    /// PBFunctionAttribute declarations on the class and the function.
    /// </summary>
    internal const PBGroupType FunctionGroupType = PBGroupType.Function;

    internal const PBModifier FunctionModifier = PBModifier.None;

    internal const PBFunctionType FunctionKind = PBFunctionType.Function;

    /// <summary>
    /// Declared type for every column read by the three SELECTs below. Each output-type array
    /// repeats it once per column, so every column comes back as a string, including the indicator
    /// and notify-type codes compared later.
    /// </summary>
    internal const PBDataType SelectOutputType = PBDataType.String;

    // Begin f_rs_gen_subject (c:\devt\merit\belnenor\velsavik.pbl)
    [PBFunctionAttribute("f_rs_gen_subject", FunctionModifier, FunctionKind)]
    public static c__st_rs_code_ret f_rs_gen_subject (  PBLong a_req_id, PBLong a_act_id, PBString a_event, PBString a_mode, PBString a_service, PBString a_request, PBString a_function, PBLong a_position_no, PBString a_assign_code, PBString a_action_code)
    {
        // Receives sqlca.SQLCode after the first lookup on the general path. Only a value of zero
        // lets the template selection run; on the event-specific path the code is never read.
        PBLong lsql_code = PBLong.DefaultValue;

        PBLong lreq_id = PBLong.DefaultValue;

        PBLong lact_id = PBLong.DefaultValue;

        PBLong lposition_no = PBLong.DefaultValue;

        PBString sevent = PBString.DefaultValue;

        PBString smode = PBString.DefaultValue;

        PBString sservice = PBString.DefaultValue;

        PBString srequest = PBString.DefaultValue;

        PBString sfunction = PBString.DefaultValue;

        // The soi_, soc_, soo_, soe_ and swf_ locals each hold one column group. Each takes the
        // column with the same name minus the leading s; for example, soi_email_msg receives
        // oi_email_msg.
        PBString soi_email_ind = PBString.DefaultValue;

        PBString soi_sms_ind = PBString.DefaultValue;

        PBString soi_email_subject = PBString.DefaultValue;

        PBString soi_email_msg = PBString.DefaultValue;

        PBString soi_email_doc = PBString.DefaultValue;

        PBString soi_sms_msg = PBString.DefaultValue;

        PBString soi_sms_doc = PBString.DefaultValue;

        PBString soc_email_ind = PBString.DefaultValue;

        PBString soc_sms_ind = PBString.DefaultValue;

        PBString soc_email_subject = PBString.DefaultValue;

        PBString soc_email_msg = PBString.DefaultValue;

        PBString soc_email_doc = PBString.DefaultValue;

        PBString soc_sms_msg = PBString.DefaultValue;

        PBString soc_sms_doc = PBString.DefaultValue;

        PBString swf_email_ind = PBString.DefaultValue;

        PBString swf_sms_ind = PBString.DefaultValue;

        PBString swf_email_subject = PBString.DefaultValue;

        PBString swf_email_msg = PBString.DefaultValue;

        PBString swf_email_doc = PBString.DefaultValue;

        PBString swf_sms_msg = PBString.DefaultValue;

        PBString swf_sms_doc = PBString.DefaultValue;

        PBString ssubject = PBString.DefaultValue;

        PBString smessage = PBString.DefaultValue;

        PBString sdocument = PBString.DefaultValue;

        PBString sevent_group = PBString.DefaultValue;

        // The sdef_ locals receive the fallback templates from the second SELECT on the general
        // path. They are used only when the matching custom message is null or empty.
        PBString sdef_oi_email_subject = PBString.DefaultValue;

        PBString sdef_oi_email_msg = PBString.DefaultValue;

        PBString sdef_oi_email_doc = PBString.DefaultValue;

        PBString sdef_oi_sms_msg = PBString.DefaultValue;

        PBString sdef_oc_email_subject = PBString.DefaultValue;

        PBString sdef_oc_email_msg = PBString.DefaultValue;

        PBString sdef_oc_email_doc = PBString.DefaultValue;

        PBString sdef_oc_sms_msg = PBString.DefaultValue;

        PBString sdef_wf_email_subject = PBString.DefaultValue;

        PBString sdef_wf_email_msg = PBString.DefaultValue;

        PBString sdef_wf_email_doc = PBString.DefaultValue;

        PBString sdef_wf_sms_msg = PBString.DefaultValue;

        PBString sassign_code = PBString.DefaultValue;

        PBString saction_code = PBString.DefaultValue;

        PBString soc_notify_type = PBString.DefaultValue;

        PBString soi_notify_type = PBString.DefaultValue;

        PBString ssms_msg = PBString.DefaultValue;

        PBString snotify_type = PBString.DefaultValue;

        PBString soo_notify_type = PBString.DefaultValue;

        PBString soo_email_subject = PBString.DefaultValue;

        PBString soo_email_msg = PBString.DefaultValue;

        PBString soo_email_doc = PBString.DefaultValue;

        PBString soo_sms_msg = PBString.DefaultValue;

        PBString soe_notify_type = PBString.DefaultValue;

        PBString soe_email_subject = PBString.DefaultValue;

        PBString soe_email_msg = PBString.DefaultValue;

        PBString soe_email_doc = PBString.DefaultValue;

        PBString soe_sms_msg = PBString.DefaultValue;

        PBBoolean return_ind = PBBoolean.DefaultValue;

        c__st_rs_code_ret st_rs_code_ret;

        // The result structure is created before any branch runs, so the function returns an
        // instance on every path. Any field a path does not assign keeps the value it had when
        // created; for example, s_key5 is never set on the general path.
        st_rs_code_ret = (c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));

        c__u_rs_nvo_dwsrv_output _nvo_dwsrv;

        // This service object is used on both paths to pass every chosen subject and message
        // through of_get_notify_bookmarks.
        _nvo_dwsrv = (c__u_rs_nvo_dwsrv_output)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(c__u_rs_nvo_dwsrv_output));

        lreq_id = a_req_id;

        lact_id = a_act_id;

        sevent = a_event;

        smode = a_mode;

        sservice = a_service;

        srequest = a_request;

        sfunction = a_function;

        return_ind = new PBBoolean(false);
        {
            // Builds the test for the event-specific path. Each following line runs its comparison
            // only while no earlier code has matched. For example, event "B" fails the "O" test,
            // matches on the second line, and the last three comparisons are skipped.
            PBBoolean condition1 = sevent == new PBString("O") ;
            if(!(bool)condition1)condition1 = condition1 | sevent == new PBString("B") ;
            if(!(bool)condition1)condition1 = condition1 | sevent == new PBString("E") ;
            if(!(bool)condition1)condition1 = condition1 | sevent == new PBString("G") ;
            if(!(bool)condition1)condition1 = condition1 | sevent == new PBString("H") ;
            if((bool)condition1)
            {
                // Position, assign and action codes are copied only on this path. The general
                // path's query does not use them.
                lposition_no = a_position_no;

                sassign_code = a_assign_code;

                saction_code = a_action_code;

                // These values are bound into equality tests in the WHERE clause below. Null
                // inputs are replaced with 0 and empty strings so the query compares against
                // concrete values.
                if ((bool)PBSystemFunctions.IsNull((PBAny)lposition_no))
                {
                    lposition_no = (PBLong)new PBInt(0);
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)sassign_code))
                {
                    sassign_code = new PBString("");
                }

                if ((bool)PBSystemFunctions.IsNull((PBAny)saction_code))
                {
                    saction_code = new PBString("");
                }

                // A positive position number overrides both codes, so the query looks for the
                // position row that has empty assign and action codes. For example, position 3
                // with assign "X" queries position 3, assign "", action "". Position 0 keeps both
                // codes as given.
                if ((bool)(lposition_no > (PBLong)new PBInt(0)))
                {
                    sassign_code = new PBString("");
                    saction_code = new PBString("");
                }

                DB.DBStatement sqlselect;

                IPBValue[] param1;

                // The Select call writes its results into these twenty slots, and the code below
                // reads them back from param1 by index, not from the named locals. The slot order
                // therefore has to match the column order: slot 0 is oi_notify_type and slot 19 is
                // oe_sms_msg.
                param1 = new IPBValue [] {soi_notify_type,soi_email_subject,soi_email_msg,soi_email_doc,soi_sms_msg,
                                          soc_notify_type,soc_email_subject,soc_email_msg,soc_email_doc,soc_sms_msg,
                                          soo_notify_type,soo_email_subject,soo_email_msg,soo_email_doc,soo_sms_msg,
                                          soe_notify_type,soe_email_subject,soe_email_msg,soe_email_doc,soe_sms_msg};

                System.IntPtr rtthis1;

                // The runtime handle of the current session is passed to the Select call along
                // with the statement.
                rtthis1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

                // The statement text is split into fragments, and each value in param3 fills the
                // gap between two consecutive fragments. Seven fragments surround six values, so
                // service_code is compared with sservice and action_code with saction_code, and
                // the final fragment ends the statement.
                string[] param2 = {
                        "select oi_notify_type,oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg,   " + 
                        "oc_notify_type,oc_email_subject,oc_email_msg,oc_email_doc,oc_sms_msg,   " + 
                        "oo_notify_type,oo_email_subject,oo_email_msg,oo_email_doc,oo_sms_msg,   " + 
                        "oe_notify_type,oe_email_subject,oe_email_msg,oe_email_doc,oe_sms_msg     " + 
                        "from sr_cust_notify    " + 
                        "where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        "    and position_no = ",
                        "    and assign_code = ",
                        "    and action_code = ",
                        " "
                        };

                // These values are listed in the same order as the gaps in the fragments: service,
                // request, function, position, assign, action.
                IPBValue[] param3 = {sservice,srequest,sfunction,lposition_no,sassign_code,saction_code};

                sqlselect = new DB.DBStatement(param2, param3);

                // One output descriptor for each selected column. There are twenty, matching the
                // twenty columns, the twenty param1 slots and the twenty output types.
                DB.DBOutputVarInfo[] dbinoutinfo1 = new DB.DBOutputVarInfo [20];

                dbinoutinfo1[0] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[1] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[2] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[3] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[4] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[5] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[6] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[7] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[8] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[9] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[10] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[11] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[12] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[13] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[14] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[15] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[16] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[17] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[18] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[19] = new DB.DBOutputVarInfo(false);

                DB.DBStatement sqldynamic1;

                // Combines the parameterised statement with the output descriptors into the
                // statement that is executed.
                sqldynamic1 = new DB.DBStatement(sqlselect, dbinoutinfo1);

                IPBValue[] param4;

                // The using parameters repeat the six bound values in the same order as param3.
                param4 = new IPBValue [] {sservice,srequest,sfunction,lposition_no,sassign_code,saction_code};

                IPBValue[] usingParameters1;

                usingParameters1 = param4;

                IPBValue[] outputParameters2;

                outputParameters2 = param1;

                PBDataType[] outputParameterTypes3;

                outputParameterTypes3 = new PBDataType [] {SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                  SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                  SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                  SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType};

                // Runs the SELECT on the application's sqlca transaction and places the twenty
                // column values into param1.
                DB.PBSQL.Select(rtthis1, sqldynamic1, usingParameters1, outputParameters2, outputParameterTypes3, c__traveller.GetCurrentApplication().sqlca);

                // Copies the results back by position: index i of param1 holds column i of the
                // select list.
                soi_notify_type = (PBString) param1[0];

                soi_email_subject = (PBString) param1[1];

                soi_email_msg = (PBString) param1[2];

                soi_email_doc = (PBString) param1[3];

                soi_sms_msg = (PBString) param1[4];

                soc_notify_type = (PBString) param1[5];

                soc_email_subject = (PBString) param1[6];

                soc_email_msg = (PBString) param1[7];

                soc_email_doc = (PBString) param1[8];

                soc_sms_msg = (PBString) param1[9];

                soo_notify_type = (PBString) param1[10];

                soo_email_subject = (PBString) param1[11];

                soo_email_msg = (PBString) param1[12];

                soo_email_doc = (PBString) param1[13];

                soo_sms_msg = (PBString) param1[14];

                soe_notify_type = (PBString) param1[15];

                soe_email_subject = (PBString) param1[16];

                soe_email_msg = (PBString) param1[17];

                soe_email_doc = (PBString) param1[18];

                soe_sms_msg = (PBString) param1[19];

                // Chooses the column group by event: O and H use the oi columns, B uses oo, E uses
                // oe, and G uses oc. The four branches follow the same pattern and differ only in
                // which group they read.
                PBBoolean condition2 = sevent == new PBString("O") ;
                if(!(bool)condition2)condition2 = condition2 | sevent == new PBString("H") ;
                if((bool)condition2)
                {
                    // A notify type of "E" or "B" fills the subject and email message, and "S" or
                    // "B" fills the SMS message, so "B" produces all three. Any other value, such
                    // as null, fills none of the texts.
                    if((bool)(soi_notify_type == new PBString("E") | soi_notify_type == new PBString("S") | soi_notify_type == new PBString("B")))
                    {
                        if((bool)(soi_notify_type == new PBString("E") | soi_notify_type == new PBString("B")))
                        {
                            // The template is passed through of_get_notify_bookmarks with the
                            // request id, zero and the action id, and the returned text replaces
                            // it. The message is processed before the subject.
                            smessage = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soi_email_msg, lact_id);

                            ssubject = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soi_email_subject, lact_id);
                        }

                        if((bool)(soi_notify_type == new PBString("S") | soi_notify_type == new PBString("B")))
                        {
                            ssms_msg = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soi_sms_msg, lact_id);
                        }
                    }

                    // The document and notify type are copied even when the notify type matched
                    // none of E, S or B, so the caller always sees which type was stored.
                    sdocument = soi_email_doc;

                    snotify_type = soi_notify_type;
                }
                else
                {
                    // Event B reads the oo column group, with the same notify-type rules as the oi
                    // branch above.
                    if((bool)(sevent == new PBString("B")))
                    {
                        if((bool)(soo_notify_type == new PBString("E") | soo_notify_type == new PBString("S") | soo_notify_type == new PBString("B")))
                        {
                            if((bool)(soo_notify_type == new PBString("E") | soo_notify_type == new PBString("B")))
                            {
                                smessage = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soo_email_msg, lact_id);

                                ssubject = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soo_email_subject, lact_id);
                            }

                            if((bool)(soo_notify_type == new PBString("S") | soo_notify_type == new PBString("B")))
                            {
                                ssms_msg = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soo_sms_msg, lact_id);
                            }
                        }

                        sdocument = soo_email_doc;

                        snotify_type = soo_notify_type;
                    }
                    else
                    {
                        // Event E reads the oe column group, with the same notify-type rules.
                        if((bool)(sevent == new PBString("E")))
                        {
                            if((bool)(soe_notify_type == new PBString("E") | soe_notify_type == new PBString("S") | soe_notify_type == new PBString("B")))
                            {
                                if((bool)(soe_notify_type == new PBString("E") | soe_notify_type == new PBString("B")))
                                {
                                    smessage = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soe_email_msg, lact_id);

                                    ssubject = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soe_email_subject, lact_id);
                                }

                                if((bool)(soe_notify_type == new PBString("S") | soe_notify_type == new PBString("B")))
                                {
                                    ssms_msg = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soe_sms_msg, lact_id);
                                }
                            }

                            sdocument = soe_email_doc;

                            snotify_type = soe_notify_type;
                        }
                        else
                        {
                            // Event G reads the oc column group. No other event reaches this
                            // point, because this path is entered only for O, B, E, G and H.
                            if((bool)(sevent == new PBString("G")))
                            {
                                if((bool)(soc_notify_type == new PBString("E") | soc_notify_type == new PBString("S") | soc_notify_type == new PBString("B")))
                                {
                                    if((bool)(soc_notify_type == new PBString("E") | soc_notify_type == new PBString("B")))
                                    {
                                        smessage = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soc_email_msg, lact_id);

                                        ssubject = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soc_email_subject, lact_id);
                                    }

                                    if((bool)(soc_notify_type == new PBString("S") | soc_notify_type == new PBString("B")))
                                    {
                                        ssms_msg = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), soc_sms_msg, lact_id);
                                    }
                                }

                                sdocument = soc_email_doc;

                                snotify_type = soc_notify_type;
                            }
                        }
                    }
                }

                // The result of the event-specific path is: s_key1 subject, s_key2 email message,
                // s_key3 document, s_key4 notify type, s_key5 SMS message. Any text the notify
                // type did not select keeps its initial local value.
                st_rs_code_ret.s_key1 = ssubject;

                st_rs_code_ret.s_key2 = smessage;

                st_rs_code_ret.s_key3 = sdocument;

                st_rs_code_ret.s_key4 = snotify_type;

                st_rs_code_ret.s_key5 = ssms_msg;
            }
            else
            {
                // The general path runs for every event outside O, B, E, G and H; the blocks below
                // handle I, C and W. It reads sr_notify_cust, not sr_cust_notify, and matches only
                // on service, request and function.
                DB.DBStatement sqlselect;

                IPBValue[] param1;

                // Twenty-one slots, in three groups of seven for oi, oc and wf. Each group holds
                // the email indicator, SMS indicator, email subject, email message, email
                // document, SMS message and SMS document, in the select-list order.
                param1 = new IPBValue [] {soi_email_ind,soi_sms_ind,soi_email_subject,soi_email_msg,soi_email_doc,soi_sms_msg,soi_sms_doc,
                                          soc_email_ind,soc_sms_ind,soc_email_subject,soc_email_msg,soc_email_doc,soc_sms_msg,soc_sms_doc,
                                          swf_email_ind,swf_sms_ind,swf_email_subject,swf_email_msg,swf_email_doc,swf_sms_msg,swf_sms_doc};

                System.IntPtr rtthis1;

                rtthis1 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

                // Only three values are bound here, so four fragments surround three gaps, for
                // service, request and function.
                string[] param2 = {
                        "select oi_email_ind,oi_sms_ind,oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg,oi_sms_doc,   " + 
                        "oc_email_ind,oc_sms_ind,oc_email_subject,oc_email_msg,oc_email_doc,oc_sms_msg,oc_sms_doc,   " + 
                        "wf_email_ind,wf_sms_ind,wf_email_subject,wf_email_msg,wf_email_doc,wf_sms_msg,wf_sms_doc     " + 
                        "from sr_notify_cust    " + 
                        "where service_code = ",
                        "    and request_code = ",
                        "    and function_code = ",
                        " "
                        };

                IPBValue[] param3 = {sservice,srequest,sfunction};

                sqlselect = new DB.DBStatement(param2, param3);

                // Twenty-one descriptors, matching the twenty-one columns and param1 slots.
                DB.DBOutputVarInfo[] dbinoutinfo1 = new DB.DBOutputVarInfo [21];

                dbinoutinfo1[0] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[1] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[2] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[3] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[4] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[5] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[6] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[7] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[8] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[9] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[10] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[11] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[12] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[13] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[14] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[15] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[16] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[17] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[18] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[19] = new DB.DBOutputVarInfo(false);

                dbinoutinfo1[20] = new DB.DBOutputVarInfo(false);

                DB.DBStatement sqldynamic1;

                sqldynamic1 = new DB.DBStatement(sqlselect, dbinoutinfo1);

                IPBValue[] param4;

                param4 = new IPBValue [] {sservice,srequest,sfunction};

                IPBValue[] usingParameters1;

                usingParameters1 = param4;

                IPBValue[] outputParameters2;

                outputParameters2 = param1;

                PBDataType[] outputParameterTypes3;

                outputParameterTypes3 = new PBDataType [] {SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                  SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                  SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                  SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                  SelectOutputType};

                // Runs the first lookup on sqlca. The SQLCode is read right after it, before the
                // second SELECT replaces it.
                DB.PBSQL.Select(rtthis1, sqldynamic1, usingParameters1, outputParameters2, outputParameterTypes3, c__traveller.GetCurrentApplication().sqlca);

                soi_email_ind = (PBString) param1[0];

                soi_sms_ind = (PBString) param1[1];

                soi_email_subject = (PBString) param1[2];

                soi_email_msg = (PBString) param1[3];

                soi_email_doc = (PBString) param1[4];

                soi_sms_msg = (PBString) param1[5];

                soi_sms_doc = (PBString) param1[6];

                soc_email_ind = (PBString) param1[7];

                soc_sms_ind = (PBString) param1[8];

                soc_email_subject = (PBString) param1[9];

                soc_email_msg = (PBString) param1[10];

                soc_email_doc = (PBString) param1[11];

                soc_sms_msg = (PBString) param1[12];

                soc_sms_doc = (PBString) param1[13];

                swf_email_ind = (PBString) param1[14];

                swf_sms_ind = (PBString) param1[15];

                swf_email_subject = (PBString) param1[16];

                swf_email_msg = (PBString) param1[17];

                swf_email_doc = (PBString) param1[18];

                swf_sms_msg = (PBString) param1[19];

                swf_sms_doc = (PBString) param1[20];

                // The SQLCode is captured here because the later default lookup runs on the same
                // transaction and would overwrite it.
                lsql_code = c__traveller.GetCurrentApplication().sqlca.SQLCode;

                // Templates are chosen only when the lookup returned code 0. On any other code,
                // the subject, message, document and indicator keep their initial values. They
                // still go through the bookmark calls below and are returned.
                if((bool)(lsql_code == (PBLong)new PBInt(0)))
                {
                    // The three codes are cleared before param7 and param8 are built, so the next
                    // SELECT binds empty strings. It therefore reads the sr_notify_cust row whose
                    // service, request and function codes are empty, and that row supplies the
                    // fallback templates.
                    sfunction = new PBString("");

                    srequest = new PBString("");

                    sservice = new PBString("");

                    // Template columns are trimmed, but the indicator columns are not, so the
                    // later test for "Y" compares the indicator values exactly as they were read.
                    soi_email_subject = PBSystemFunctions.Trim(soi_email_subject);

                    soi_email_msg = PBSystemFunctions.Trim(soi_email_msg);

                    soi_email_doc = PBSystemFunctions.Trim(soi_email_doc);

                    soi_sms_msg = PBSystemFunctions.Trim(soi_sms_msg);

                    soi_sms_doc = PBSystemFunctions.Trim(soi_sms_doc);

                    soc_email_subject = PBSystemFunctions.Trim(soc_email_subject);

                    soc_email_msg = PBSystemFunctions.Trim(soc_email_msg);

                    soc_email_doc = PBSystemFunctions.Trim(soc_email_doc);

                    soc_sms_msg = PBSystemFunctions.Trim(soc_sms_msg);

                    soc_sms_doc = PBSystemFunctions.Trim(soc_sms_doc);

                    swf_email_subject = PBSystemFunctions.Trim(swf_email_subject);

                    swf_email_msg = PBSystemFunctions.Trim(swf_email_msg);

                    swf_email_doc = PBSystemFunctions.Trim(swf_email_doc);

                    swf_sms_msg = PBSystemFunctions.Trim(swf_sms_msg);

                    swf_sms_doc = PBSystemFunctions.Trim(swf_sms_doc);

                    DB.DBStatement sqlselect2;

                    IPBValue[] param5;

                    // Twelve slots, four per group for oi, oc and wf: email subject, email
                    // message, email document and SMS message. The order matches the select list
                    // below.
                    param5 = new IPBValue [] {sdef_oi_email_subject,sdef_oi_email_msg,sdef_oi_email_doc,sdef_oi_sms_msg,
                                              sdef_oc_email_subject,sdef_oc_email_msg,sdef_oc_email_doc,sdef_oc_sms_msg,
                                              sdef_wf_email_subject,sdef_wf_email_msg,sdef_wf_email_doc,sdef_wf_sms_msg};

                    System.IntPtr rtthis2;

                    rtthis2 = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

                    string[] param6 = {
                            "select oi_email_subject,oi_email_msg,oi_email_doc,oi_sms_msg,   " + 
                            "oc_email_subject,oc_email_msg,oc_email_doc,oc_sms_msg,   " + 
                            "wf_email_subject,wf_email_msg,wf_email_doc,wf_sms_msg     " + 
                            "from sr_notify_cust    " + 
                            "where service_code = ",
                            "    and request_code = ",
                            "    and function_code = ",
                            " "
                            };

                    IPBValue[] param7 = {sservice,srequest,sfunction};

                    sqlselect2 = new DB.DBStatement(param6, param7);

                    // Twelve descriptors, matching the twelve default columns and the twelve slots
                    // in param5.
                    DB.DBOutputVarInfo[] dbinoutinfo2 = new DB.DBOutputVarInfo [12];

                    dbinoutinfo2[0] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[1] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[2] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[3] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[4] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[5] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[6] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[7] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[8] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[9] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[10] = new DB.DBOutputVarInfo(false);

                    dbinoutinfo2[11] = new DB.DBOutputVarInfo(false);

                    DB.DBStatement sqldynamic2;

                    sqldynamic2 = new DB.DBStatement(sqlselect2, dbinoutinfo2);

                    IPBValue[] param8;

                    param8 = new IPBValue [] {sservice,srequest,sfunction};

                    IPBValue[] usingParameters4;

                    usingParameters4 = param8;

                    IPBValue[] outputParameters5;

                    outputParameters5 = param5;

                    PBDataType[] outputParameterTypes6;

                    outputParameterTypes6 = new PBDataType [] {SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                      SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,SelectOutputType,
                                                      SelectOutputType,SelectOutputType};

                    // Reads the default row. No SQLCode is captured after this call.
                    DB.PBSQL.Select(rtthis2, sqldynamic2, usingParameters4, outputParameters5, outputParameterTypes6, c__traveller.GetCurrentApplication().sqlca);

                    // Copies the default templates back by position from param5, then trims each
                    // of them.
                    sdef_oi_email_subject = (PBString) param5[0];

                    sdef_oi_email_msg = (PBString) param5[1];

                    sdef_oi_email_doc = (PBString) param5[2];

                    sdef_oi_sms_msg = (PBString) param5[3];

                    sdef_oc_email_subject = (PBString) param5[4];

                    sdef_oc_email_msg = (PBString) param5[5];

                    sdef_oc_email_doc = (PBString) param5[6];

                    sdef_oc_sms_msg = (PBString) param5[7];

                    sdef_wf_email_subject = (PBString) param5[8];

                    sdef_wf_email_msg = (PBString) param5[9];

                    sdef_wf_email_doc = (PBString) param5[10];

                    sdef_wf_sms_msg = (PBString) param5[11];

                    sdef_oi_email_subject = PBSystemFunctions.Trim(sdef_oi_email_subject);

                    sdef_oi_email_msg = PBSystemFunctions.Trim(sdef_oi_email_msg);

                    sdef_oi_email_doc = PBSystemFunctions.Trim(sdef_oi_email_doc);

                    sdef_oi_sms_msg = PBSystemFunctions.Trim(sdef_oi_sms_msg);

                    sdef_oc_email_subject = PBSystemFunctions.Trim(sdef_oc_email_subject);

                    sdef_oc_email_msg = PBSystemFunctions.Trim(sdef_oc_email_msg);

                    sdef_oc_email_doc = PBSystemFunctions.Trim(sdef_oc_email_doc);

                    sdef_oc_sms_msg = PBSystemFunctions.Trim(sdef_oc_sms_msg);

                    sdef_wf_email_subject = PBSystemFunctions.Trim(sdef_wf_email_subject);

                    sdef_wf_email_msg = PBSystemFunctions.Trim(sdef_wf_email_msg);

                    sdef_wf_email_doc = PBSystemFunctions.Trim(sdef_wf_email_doc);

                    sdef_wf_sms_msg = PBSystemFunctions.Trim(sdef_wf_sms_msg);

                    return_ind = new PBBoolean(true);

                    // Each of the six blocks below tests one event-and-mode pair, so at most one
                    // of them runs. A pair outside these six, such as event "I" with mode "X",
                    // leaves every output unchanged.
                    if((bool)(sevent == new PBString("I") & smode == new PBString("E")))
                    {
                        // For an internal email the oi email indicator becomes the returned status
                        // (s_key4). If it is not "Y", the subject, message and document are left
                        // as they are.
                        sevent_group = soi_email_ind;

                        if((bool)(sevent_group == new PBString("Y")))
                        {
                            // The choice depends only on the message. If oi_email_msg is null or
                            // empty, the default subject, message and document are all used, even
                            // when a custom subject exists. For example, subject "A" with an empty
                            // message returns the default subject.
                            if(!(bool)(PBSystemFunctions.IsNull((PBAny)soi_email_msg) | soi_email_msg == new PBString("")))
                            {
                                ssubject = soi_email_subject;

                                smessage = soi_email_msg;

                                sdocument = soi_email_doc;
                            }
                            else
                            {
                                ssubject = sdef_oi_email_subject;

                                smessage = sdef_oi_email_msg;

                                sdocument = sdef_oi_email_doc;
                            }
                        }
                    }

                    if((bool)(sevent == new PBString("I") & smode == new PBString("S")))
                    {
                        // The subject is cleared before the indicator check, so an SMS result has
                        // an empty subject even when the indicator is not "Y". The document is not
                        // assigned in this block.
                        ssubject = new PBString("");

                        sevent_group = soi_sms_ind;

                        if((bool)(sevent_group == new PBString("Y")))
                        {
                            if(!(bool)(PBSystemFunctions.IsNull((PBAny)soi_sms_msg) | soi_sms_msg == new PBString("")))
                            {
                                smessage = soi_sms_msg;
                            }
                            else
                            {
                                smessage = sdef_oi_sms_msg;
                            }
                        }
                    }

                    // Same rules as the I/E block, using the oc email indicator, templates and
                    // defaults.
                    if((bool)(sevent == new PBString("C") & smode == new PBString("E")))
                    {
                        sevent_group = soc_email_ind;

                        if((bool)(sevent_group == new PBString("Y")))
                        {
                            if(!(bool)(PBSystemFunctions.IsNull((PBAny)soc_email_msg) | soc_email_msg == new PBString("")))
                            {
                                ssubject = soc_email_subject;

                                smessage = soc_email_msg;

                                sdocument = soc_email_doc;
                            }
                            else
                            {
                                ssubject = sdef_oc_email_subject;

                                smessage = sdef_oc_email_msg;

                                sdocument = sdef_oc_email_doc;
                            }
                        }
                    }

                    // Same rules as the I/S block, using the oc SMS indicator and templates. The
                    // subject is again cleared regardless of the indicator.
                    if((bool)(sevent == new PBString("C") & smode == new PBString("S")))
                    {
                        sevent_group = soc_sms_ind;

                        ssubject = new PBString("");

                        if((bool)(sevent_group == new PBString("Y")))
                        {
                            if(!(bool)(PBSystemFunctions.IsNull((PBAny)soc_sms_msg) | soc_sms_msg == new PBString("")))
                            {
                                smessage = soc_sms_msg;
                            }
                            else
                            {
                                smessage = sdef_oc_sms_msg;
                            }
                        }
                    }

                    // The status is set to "Y" without reading any indicator column, so a W event
                    // always picks a template, either custom or default.
                    if((bool)(sevent == new PBString("W") & smode == new PBString("E")))
                    {
                        sevent_group = new PBString("Y");

                        if(!(bool)(PBSystemFunctions.IsNull((PBAny)swf_email_msg) | swf_email_msg == new PBString("")))
                        {
                            ssubject = swf_email_subject;

                            smessage = swf_email_msg;

                            sdocument = swf_email_doc;
                        }
                        else
                        {
                            ssubject = sdef_wf_email_subject;

                            smessage = sdef_wf_email_msg;

                            sdocument = sdef_wf_email_doc;
                        }
                    }

                    if((bool)(sevent == new PBString("W") & smode == new PBString("S")))
                    {
                        sevent_group = new PBString("Y");

                        if(!(bool)(PBSystemFunctions.IsNull((PBAny)swf_sms_msg) | swf_sms_msg == new PBString("")))
                        {
                            smessage = swf_sms_msg;
                        }
                        else
                        {
                            smessage = sdef_wf_sms_msg;
                        }
                    }
                }

                // These calls run whether or not a template was chosen and whatever the SQLCode
                // was. They use the same request id, zero and action id as the event-specific
                // path, processing the message before the subject.
                smessage = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), smessage, lact_id);

                ssubject = _nvo_dwsrv.of_get_notify_bookmarks(lreq_id, (PBLong)new PBInt(0), ssubject, lact_id);

                // On the general path, s_key4 holds the indicator, or the forced "Y" for W events,
                // not a notify type. s_key5 is not assigned and keeps its value from creation.
                st_rs_code_ret.s_key1 = ssubject;

                st_rs_code_ret.s_key2 = smessage;

                st_rs_code_ret.s_key3 = sdocument;

                st_rs_code_ret.s_key4 = sevent_group;
            }
        }

        // Both paths end here, and the same structure instance is returned.
        return st_rs_code_ret;
    }

    /// <summary>
    /// The constructor is empty; f_rs_gen_subject is static and uses no instance state.
    /// </summary>
    public c__f_rs_gen_subject ()
    {
    }
}
