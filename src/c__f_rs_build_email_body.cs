using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

/// <summary>
/// Builds the text of an officer's e-mail about a request or, when a_act_id is not 0, one of its
/// actions: the reason line (a_text) and any comment first, then the request details (number,
/// category, received and due times, description), the action details, the customer and address
/// section, the UDF section and the events section. a_email_type is the mail_notify code of the
/// request type; "Y" keeps the events section to the latest three.
/// </summary>
[PBGroup("f_rs_build_email_body", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_build_email_body : PBFunction_Object
{
    [PBFunction("f_rs_build_email_body", PBModifier.Public, PBFunctionType.Function)]
    public static PBString f_rs_build_email_body(PBLong a_req_id, PBLong a_act_id, PBString a_text, PBString a_comment, PBString a_email_type)
    {
        // Lines are joined with CR LF, and ls_bar frames each section heading above and below.
        PBString ls_cr = new PBString("\r\n");
        PBString ls_bar = new PBString("------------------------------------------------");
        PBString ls_msg = PBString.DefaultValue;
        PBString ls_service = PBString.DefaultValue;
        PBString ls_request = PBString.DefaultValue;
        PBString ls_function = PBString.DefaultValue;
        PBString ls_officer = PBString.DefaultValue;
        PBString ls_task = PBString.DefaultValue;
        PBDateTime ldt_received = PBDateTime.DefaultValue;
        PBDateTime ldt_due = PBDateTime.DefaultValue;
        // lv_into starts out holding the default locals. The selects write their results into the
        // array, so each local is copied back from it afterwards.
        IPBValue[] lv_args = new IPBValue[] { a_req_id };
        IPBValue[] lv_into = new IPBValue[] { ls_service, ls_request, ls_function, ldt_received, ldt_due, ls_officer };

        ls_msg = of_text(a_text);
        // The comment gets a blank line before it, and only when it is neither null nor empty.
        if (!(bool)(of_text(a_comment) == new PBString("")))
        {
            ls_msg += ls_cr + ls_cr + a_comment;
        }

        PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select service_code,request_code,function_code,request_time,booked_time,responsible_code     from sr_requests    where request_id = ", " " }, lv_args),
            new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
            lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
        ls_service = (PBString)lv_into[0];
        ls_request = (PBString)lv_into[1];
        ls_function = (PBString)lv_into[2];
        ldt_received = (PBDateTime)lv_into[3];
        ldt_due = (PBDateTime)lv_into[4];
        ls_officer = (PBString)lv_into[5];

        // The request section must be built here, before the action select, which overwrites
        // ls_officer and ldt_due with the action's own officer and due time.
        ls_msg += ls_cr + ls_cr + ls_bar + ls_cr + new PBString("Request Details") + ls_cr + ls_bar;
        ls_msg += ls_cr + new PBString("Request ID: ") + PBSystemFunctions.String(a_req_id);
        ls_msg += ls_cr + new PBString("Category: ") + of_text(c__f_rs_get_cat_desc.f_rs_get_cat_desc(a_req_id));
        ls_msg += ls_cr + new PBString("Received: ") + of_text(PBSystemFunctions.String(ldt_received, new PBString("dd/mm/yyyy  hh:mm AM/PM")));
        ls_msg += ls_cr + new PBString("Due: ") + of_text(PBSystemFunctions.String(ldt_due, new PBString("dd/mm/yyyy  hh:mm AM/PM")));
        ls_msg += ls_cr + new PBString("Responsible Officer: ") + of_text(c__f_rs_get_officer_name.f_rs_get_officer_name(ls_officer));
        ls_msg += ls_cr + new PBString("Description: ") + of_text(c__f_rs_get_detail_text.f_rs_get_detail_text(a_req_id));

        // Only a positive action id adds the action section; 0 or a negative id leaves it out.
        if ((bool)(a_act_id > new PBLong(0)))
        {
            lv_args = new IPBValue[] { a_act_id };
            lv_into = new IPBValue[] { ls_task, ls_officer, ldt_due };
            PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select reason_assigned,responsible_code,booked_time     from sr_assigned_to    where action_id = ", " " }, lv_args),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
                lv_args, lv_into, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca);
            ls_task = (PBString)lv_into[0];
            ls_officer = (PBString)lv_into[1];
            ldt_due = (PBDateTime)lv_into[2];
            // The action's name comes from its assign code under the request's service and type.
            lv_args = new IPBValue[] { ls_service, ls_request, ls_task };
            // ls_task stays the assign code. The action name is read from lv_into[0] below, not
            // copied into ls_task.
            lv_into = new IPBValue[] { ls_task };
            // max() yields one row whether several codes match or none do. With none the name is
            // null, which of_text turns into "".
            PBSQL.Select(PBSessionBase.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select max (assign_name)    from sr_actn_reqd_code    where service_code = ", "    and request_code = ", "    and assign_code = ", " " }, lv_args),
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), lv_args, lv_into, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
            ls_msg += ls_cr + ls_bar + ls_cr + new PBString("Action Details") + ls_cr + ls_bar;
            ls_msg += ls_cr + new PBString("Action ID: ") + PBSystemFunctions.String(a_act_id);
            ls_msg += ls_cr + new PBString("Action: ") + of_text((PBString)lv_into[0]);
            ls_msg += ls_cr + new PBString("Action Officer: ") + of_text(c__f_rs_get_officer_name.f_rs_get_officer_name(ls_officer));
            ls_msg += ls_cr + new PBString("Due: ") + of_text(PBSystemFunctions.String(ldt_due, new PBString("dd/mm/yyyy  hh:mm AM/PM")));
        }

        // The name and address section follows a bar. The UDF section gets only a line break, and
        // the events text is appended with no break of its own.
        ls_msg += ls_cr + ls_bar + ls_cr + of_text(c__f_rs_build_email_name_addr.f_rs_build_email_name_addr(a_req_id));
        ls_msg += ls_cr + of_text(c__f_rs_build_email_udf.f_rs_build_email_udf(a_req_id, ls_service, ls_request, ls_function));
        // A null a_email_type is passed on as "".
        ls_msg += of_text(c__f_rs_build_email_event.f_rs_build_email_event(a_req_id, of_text(a_email_type)));
        return ls_msg;
    }

    /// <summary>
    /// A null text becomes "", so one missing part cannot turn the whole body null.
    /// </summary>
    private static PBString of_text(PBString a_text)
    {
        return (bool)PBSystemFunctions.IsNull(a_text) ? new PBString("") : a_text;
    }

    public c__f_rs_build_email_body()
    {
    }

}
