/*
 * Removes the link between a document held in an external document store, reached through the
 * shared gobj_trim OLE object, and a request. It first runs of_chk_available, then reads a system
 * code and site title from the database to build the request's display name, such as "Merit
 * Request: 42". It then fetches the document record by its numeric id and walks its relationships.
 * It deletes type 8 relationships whose related title carries that name, saving the record after
 * each deletion. The outcome travels back in a c__ws_result, with status -1 when the availability
 * check fails or an OLE error occurs.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_trim : PBNonVisualObject
{
    [PBFunction("of_unlink_document", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result of_unlink_document(PBString user_id, PBString request_id, PBString doc_id)
    {
        PBInt li_x = PBInt.DefaultValue;
        PBLong l_doc_id = PBLong.DefaultValue;
        PBString l_relationship_type = PBString.DefaultValue;
        PBString l_request_name = PBString.DefaultValue;
        PBString ls_msg = PBString.DefaultValue;
        PBString ls_system_code = PBString.DefaultValue;
        PBString ls_page_title = PBString.DefaultValue;
        PBString ls_msg2 = PBString.DefaultValue;
        PBOleObject lobj_rec = null;
        PBOleObject lobj_rels = null;
        PBOleObject lobj_rel = null;
        PBOleObject lobj_file = null;
        c__ws_result ws_result_obj = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        c__ws_result lds_result = (c__ws_result) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));
        PBOLERuntimeError e = null;

        l_relationship_type = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("AttributeLink"), new PBString("None"));
        lobj_rec = (PBOleObject) CreateInstance(typeof(PBOleObject));
        lobj_file = (PBOleObject) CreateInstance(typeof(PBOleObject));

        // A nonzero status from the availability check ends the call before any database or OLE
        // work, passing that check's message through with status -1.
        lds_result = (c__ws_result) PBSystemFunctions.PBClone((PBPowerObject) of_chk_available());
        if (!(bool)(lds_result.ws_status == (PBLong) new PBInt(0)))
        {
            ws_result_obj.ws_status = (PBLong) new PBInt(-1);
            ws_result_obj.ws_message = lds_result.ws_message;
            return ws_result_obj;
        }

        IPBValue[] la_system_type_into = new IPBValue[] { ls_system_code };
        // Reads the system type from the application settings table; that value selects the site
        // setup row that supplies the title word used in the request name.
        PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select ini_data     from sr_merit_ini    where upper (ini_group)= 'APPLICATION'    and upper (ini_name)= 'SYSTEMTYPE' " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, la_system_type_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_system_code = (PBString) la_system_type_into[0];
        if (!(bool)(PBSystemFunctions.IsNull((PBAny)ls_system_code) | ls_system_code == new PBString("")))
        {

            IPBValue[] la_page_title_into = new IPBValue[] { ls_page_title };
            // The system code is bound as a parameter, and this lookup runs only when the code is
            // non-null and non-empty, so a missing code leaves the title empty and it falls to the
            // default below.
            PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select t_entity     from sr_site_setup    where system_code = ", " " }, new IPBValue[] { ls_system_code }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_system_code }, la_page_title_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_page_title = (PBString) la_page_title_into[0];
        }
        if ((bool)(PBSystemFunctions.IsNull((PBAny)ls_page_title) | ls_page_title == new PBString("")))
        {

            ls_page_title = new PBString("Request");
        }
        // With no site title found and request_id "42", this yields "Merit Request: 42", the text
        // later searched for in each relationship's related title.
        l_request_name = new PBString("Merit ") + ls_page_title + new PBString(": ") + PBSystemFunctions.String((PBAny)request_id);

        // The incoming string id is converted to a long because getrecord is called with a numeric
        // record id.
        l_doc_id = PBSystemFunctions.Long((PBAny)doc_id);

        try
        {

            // Looks up the document through the shared gobj_trim object; the relationship work
            // below happens only if a usable record comes back.
            lobj_rec = (PBOleObject) (PBPowerObject) (gobj_trim).__invoke_method(new PBString("getrecord"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] { (PBAny) l_doc_id }), PBBoolean.True);
            // This proceeds only when both tests pass, so the object must be valid and non-null.
            if ((bool)(PBSystemFunctions.IsValid(lobj_rec) & !PBSystemFunctions.IsNull((PBAny)lobj_rec)))
            {
                ls_msg = (PBString) ((PBExtObject) lobj_rec)[new PBString("number"), PBBoolean.True];

                lobj_rels = (PBOleObject) (PBPowerObject) ((PBExtObject) lobj_rec)[new PBString("recrelationships"), PBBoolean.True];
                if ((bool)!PBSystemFunctions.IsNull((PBAny)lobj_rels))
                {
                    if ((bool)((PBInt) ((PBExtObject) lobj_rels)[new PBString("count"), PBBoolean.True] > new PBInt(0)))
                    {
                        // Relationships are indexed from zero, so a count of 3 visits items 0, 1
                        // and 2; the count is read again on every pass rather than captured once.
                        for (li_x = new PBInt(0); (bool)(li_x <= (PBInt)(((PBExtObject) lobj_rels)[new PBString("count"), PBBoolean.True] - (PBAny)new PBInt(1))); li_x += new PBInt(1))
                        {

                            lobj_rel = (PBOleObject) (PBPowerObject) (lobj_rels).__invoke_method(new PBString("item"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] { (PBAny) li_x }), PBBoolean.True);
                            if ((bool)!PBSystemFunctions.IsNull((PBAny)lobj_rel))
                            {
                                // Only a relationship of type 8 whose related title contains the
                                // built name is removed, so the title built earlier must match how
                                // the link was named. The name must be followed by a space or end
                                // the title, so a request id of 12 does not match request 123.
                                if ((bool)((PBInt) ((PBExtObject) lobj_rel)[new PBString("relationtype"), PBBoolean.True] == new PBInt(8) & PBSystemFunctions.Pos((PBString) ((PBExtObject) lobj_rel)[new PBString("relatedtitle"), PBBoolean.True] + new PBString(" "), l_request_name + new PBString(" ")) > (PBLong) new PBInt(0)))
                                {
                                    // The record is saved straight after the relationship is
                                    // deleted, and the success status and message are set whenever
                                    // a match is found.
                                    lobj_rel.__invoke_method(new PBString("delete"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                                    lobj_rec.__invoke_method(new PBString("save"), new PBUInt(0), new PBUnboundedAnyArray(new PBAny[] { }), PBBoolean.True);
                                    ws_result_obj.ws_status = (PBLong) new PBInt(0);
                                    ws_result_obj.ws_message = new PBString("DOCUMENT UNLINKED FROM REQUEST");
                                }

                            }

                        }

                    }
                }
            }
        }
        catch (System.DivideByZeroException)
        {
            // Common .NET faults are re-raised as PowerBuilder runtime errors of the matching
            // kind, so they reach the caller instead of becoming a result status.
            PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
            throw new Exception();
        }
        catch (System.NullReferenceException)
        {
            PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
            throw new Exception();
        }
        catch (System.IndexOutOfRangeException)
        {
            PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
            throw new Exception();
        }
        catch (PBOLERuntimeErrorE ex)
        {
            // OLE failures are not rethrown; the result carries status -1 and a message joining
            // the OLE error's description with its PowerBuilder message.
            e = ex.E;
            ls_msg2 = new PBString("Trim Integration Error. Trim Error: ") + e.Description + new PBString(" /Powerbuilder Error: ") + e.GetMessage();
            ws_result_obj.ws_status = (PBLong) new PBInt(-1);
            ws_result_obj.ws_message = ls_msg2;

        }

        // When no relationship matched and no error occurred, the status and message are left as
        // the newly created result object holds them.
        return ws_result_obj;
    }

}
