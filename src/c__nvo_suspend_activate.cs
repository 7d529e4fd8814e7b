/*
 * Handles suspending an action on a service request, using the application's shared sqlca
 * transaction for every query. uo_chk_codes reads the request's service, request and function
 * codes and picks the function key to use. It then checks that a SUSPEND entry exists in the
 * actions-required table, OPEN and SUSPENDED exist as status types, and SUSPEND exists as a note
 * type. Each check that returns a nonzero SQLCode is reported through f_rs_set_code_code.
 * uo_notify_act_officer resolves the action's display name, formats the suspension period, emails
 * the action officer with a body built using istr_email_type, and then writes a notify log entry.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("nvo_suspend_activate", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_suspend_activate : PBNonVisualObject {
    /// <summary>
    /// Passed unchanged to f_rs_build_email_body in uo_notify_act_officer; nothing in this class
    /// assigns it, so it holds its default value unless a caller sets it first.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance,@"istr_email_type",null,"nvo_suspend_activate",null,null,PBModifier.None,"")]
    public PBString istr_email_type=PBString.DefaultValue;
    /// <summary>
    /// Runs the lookups in a fixed order. lv_out is rebuilt before each SELECT because the SELECT
    /// fills the array's slots, not the local variables.
    /// </summary>
    [PBFunctionAttribute("uo_chk_codes", PBModifier.None, PBFunctionType.Event)]
    public virtual void uo_chk_codes(PBLong request_id)
{
PBLong ai_sql_code=PBLong.DefaultValue;

PBString ls_message_no=PBString.DefaultValue;
PBString ls_key3=PBString.DefaultValue;
PBString ls_key4=PBString.DefaultValue;
PBString service_code=PBString.DefaultValue;
PBString request_code=PBString.DefaultValue;
PBString function_code=PBString.DefaultValue;
PBString ls_priority_code=PBString.DefaultValue;
PBString ls_oride_ind=PBString.DefaultValue;

IPBValue[] lv_out;

// One instance is reused for every report, so fields a later report does not overwrite still hold
// values from an earlier report in the same call.
c__st_rs_code_ret l_rs_code=(c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
// This query has no WHERE clause and its SQLCode is never checked; the value is used only as
// s_return in the code-32 report.
lv_out=new IPBValue[]{ls_priority_code};
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select priority_code     from sr_parameters "},null),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
	null, lv_out,
new PBDataType[]{PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
// The selected value is copied out of lv_out; the local passed into the array is not updated by
// the SELECT.
ls_priority_code=(PBString)lv_out[0];
lv_out=new IPBValue[]{service_code,request_code,function_code};
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select service_code,request_code,function_code     from sr_requests    where request_id = ",@" "},new IPBValue[]{request_id,}),new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),
	new IPBValue[]{request_id,}, lv_out,
new PBDataType[]{PBDataType.String,PBDataType.String,PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
service_code=(PBString)lv_out[0];
request_code=(PBString)lv_out[1];
function_code=(PBString)lv_out[2];
ai_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
// Both operands of the non-short-circuit | are evaluated. A null or empty function code gives an
// empty function key, so the SUSPEND lookup matches rows stored with an empty function_code.
if ((bool)(PBSystemFunctions.IsNull((PBAny)function_code) | function_code==new PBString(""))){
	ls_key3=(PBString)((IPBValue)(new PBString("")));
} else {
	lv_out=new IPBValue[]{ls_oride_ind};
	PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select oride_ind     from sr_request_fncts    where service_code = ",@"    and request_code = ",@"    and function_code = ",@" "},new IPBValue[]{service_code,request_code,function_code,}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
	new IPBValue[]{service_code,request_code,function_code,}, lv_out,
new PBDataType[]{PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
	ls_oride_ind=(PBString)lv_out[0];
	// Only an override flag of exactly "Y" keeps the function code as the key. For example,
	// function code "F1" with flag "Y" gives key3 "F1", while flag "N", null or no row gives an
	// empty key.
	if ((bool)(ls_oride_ind==new PBString("Y"))){
		ls_key3=(PBString)((IPBValue)(function_code));
	} else {
		ls_key3=(PBString)((IPBValue)(new PBString("")));
	}
}
// The same key4 is reused below as the status and note-type code; each lookup reassigns it first.
ls_key4=(PBString)((IPBValue)(new PBString("SUSPEND")));
lv_out=new IPBValue[]{ls_message_no};
// Looks up the SUSPEND assignment for this service, request and chosen function key; only the
// SQLCode matters afterwards.
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select assign_name     from sr_actn_reqd_code    where service_code = ",@" AND    request_code = ",@" AND    function_code = ",@" AND    assign_code = ",@" "},new IPBValue[]{service_code,request_code,ls_key3,ls_key4,}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
	new IPBValue[]{service_code,request_code,ls_key3,ls_key4,}, lv_out,
new PBDataType[]{PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
ls_message_no=(PBString)lv_out[0];
ai_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
// Any nonzero SQLCode, whether no row or an error, produces a code-32 report carrying all four
// keys, the priority code and the text "Suspend".
if ((bool)(ai_sql_code!=(PBLong)new PBInt(0))){
	l_rs_code.s_code_no = (PBInt)((IPBValue)(new PBInt(32)));
	l_rs_code.s_key1 = (PBString)((IPBValue)(service_code));
	l_rs_code.s_key2 = (PBString)((IPBValue)(request_code));
	l_rs_code.s_key3 = (PBString)((IPBValue)(ls_key3));
	l_rs_code.s_key4 = (PBString)((IPBValue)(ls_key4));
	l_rs_code.s_return = (PBString)((IPBValue)(ls_priority_code));
	l_rs_code.s_text = (PBString)((IPBValue)(new PBString("Suspend")));
c__f_rs_set_code_code.f_rs_set_code_code(l_rs_code);
}
// Checks that an OPEN status type exists; a failure is reported as code 31 with only key1 and the
// text set.
ls_key4=(PBString)((IPBValue)(new PBString("OPEN")));
lv_out=new IPBValue[]{ls_message_no};
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select status_name     from sr_status_types    where status_code = ",@" "},new IPBValue[]{ls_key4,}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
	new IPBValue[]{ls_key4,}, lv_out,
new PBDataType[]{PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
ls_message_no=(PBString)lv_out[0];
ai_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
if ((bool)(ai_sql_code!=(PBLong)new PBInt(0))){
	l_rs_code.s_code_no = (PBInt)((IPBValue)(new PBInt(31)));
	l_rs_code.s_key1 = (PBString)((IPBValue)(ls_key4));
	l_rs_code.s_text = (PBString)((IPBValue)(new PBString("Open")));
c__f_rs_set_code_code.f_rs_set_code_code(l_rs_code);
}
// Same check as for OPEN, for the SUSPENDED status, also reported as code 31.
ls_key4=(PBString)((IPBValue)(new PBString("SUSPENDED")));
lv_out=new IPBValue[]{ls_message_no};
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select status_name     from sr_status_types    where status_code = ",@" "},new IPBValue[]{ls_key4,}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
	new IPBValue[]{ls_key4,}, lv_out,
new PBDataType[]{PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
ls_message_no=(PBString)lv_out[0];
ai_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
if ((bool)(ai_sql_code!=(PBLong)new PBInt(0))){
	l_rs_code.s_code_no = (PBInt)((IPBValue)(new PBInt(31)));
	l_rs_code.s_key1 = (PBString)((IPBValue)(ls_key4));
	l_rs_code.s_text = (PBString)((IPBValue)(new PBString("Suspended")));
c__f_rs_set_code_code.f_rs_set_code_code(l_rs_code);
}
// Checks for a SUSPEND note type; a failure is reported as code 22.
ls_key4=(PBString)((IPBValue)(new PBString("SUSPEND")));
lv_out=new IPBValue[]{ls_message_no};
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select note_code     from sr_note_types    where note_code = ",@" "},new IPBValue[]{ls_key4,}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
	new IPBValue[]{ls_key4,}, lv_out,
new PBDataType[]{PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
ls_message_no=(PBString)lv_out[0];
ai_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
if ((bool)(ai_sql_code!=(PBLong)new PBInt(0))){
	l_rs_code.s_code_no = (PBInt)((IPBValue)(new PBInt(22)));
	l_rs_code.s_key1 = (PBString)((IPBValue)(ls_key4));
	l_rs_code.s_text = (PBString)((IPBValue)(new PBString("Suspend")));
c__f_rs_set_code_code.f_rs_set_code_code(l_rs_code);
}
ai_sql_code=c__traveller.GetCurrentApplication().sqlca.SQLCode;
}

    /// <summary>
    /// Sends the suspension notice to the action officer. The two lookups below do not check
    /// SQLCode, so a failed lookup does not stop the mail or the log entry.
    /// </summary>
    [PBFunctionAttribute("uo_notify_act_officer", PBModifier.None, PBFunctionType.Event)]
    public virtual void uo_notify_act_officer(PBString user_officer_code,PBString act_officer_code,PBLong request_id,PBLong action_id,PBDateTime date_from,PBDateTime date_to,PBString reason)
{
PBString ls_message=PBString.DefaultValue;
PBString ls_date_to=PBString.DefaultValue;
PBString ls_date_from=PBString.DefaultValue;
PBString ls_officer=PBString.DefaultValue;
PBString ls_assign_code=PBString.DefaultValue;
PBString ls_assign_name=PBString.DefaultValue;

PBDate ld_temp_date=PBDate.DefaultValue;
PBTime lt_temp_time=PBTime.DefaultValue;

IPBValue[] lv_out;

c__st_rs_req_mail l_rs_mail=(c__st_rs_req_mail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_req_mail));
c__st_rs_notify_ret l_rs_notify=(c__st_rs_notify_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_notify_ret));
lv_out=new IPBValue[]{ls_assign_code};
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select reason_assigned     from sr_assigned_to where action_id = ",@" "},new IPBValue[]{action_id,}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
	new IPBValue[]{action_id,}, lv_out,
new PBDataType[]{PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
// The assignment's reason_assigned value is used as the assign_code to fetch the display name from
// view_sr_actn_reqd.
ls_assign_code=(PBString)lv_out[0];
lv_out=new IPBValue[]{ls_assign_name};
PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	new DBStatement(
new DBStatement(
new string[]{"select assign_name     from view_sr_actn_reqd    where assign_code = ",@" "},new IPBValue[]{ls_assign_code,}),new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
	new IPBValue[]{ls_assign_code,}, lv_out,
new PBDataType[]{PBDataType.String},
c__traveller.GetCurrentApplication().sqlca);
ls_assign_name=(PBString)lv_out[0];
l_rs_mail.s_officer_id = (PBString)((IPBValue)(act_officer_code));
l_rs_mail.s_req_id = (PBLong)((IPBValue)(request_id));
l_rs_mail.s_act_id = (PBLong)((IPBValue)(action_id));
// Each datetime is split into date and time and rendered as "dd-mmm-yyyy @ hh:mm AM/PM". date_to
// is formatted the same way, reusing the two temporaries.
ld_temp_date=(PBDate)((IPBValue)(PBSystemFunctions.Date((PBAny)(date_from))));
lt_temp_time=(PBTime)((IPBValue)(PBSystemFunctions.Time((PBAny)(date_from))));
ls_date_from=(PBString)((IPBValue)(PBSystemFunctions.String((PBAny)(ld_temp_date),new PBString("dd-mmm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)(lt_temp_time),new PBString("hh:mm AM/PM"))));
ld_temp_date=(PBDate)((IPBValue)(PBSystemFunctions.Date((PBAny)(date_to))));
lt_temp_time=(PBTime)((IPBValue)(PBSystemFunctions.Time((PBAny)(date_to))));
ls_date_to=(PBString)((IPBValue)(PBSystemFunctions.String((PBAny)(ld_temp_date),new PBString("dd-mmm-yyyy")) + new PBString(" @ ") + PBSystemFunctions.String((PBAny)(lt_temp_time),new PBString("hh:mm AM/PM"))));
// The name shown as "set by" comes from user_officer_code, the officer performing the suspension,
// not the action officer who receives the mail.
ls_officer=(PBString)((IPBValue)(c__f_rs_get_officer_name.f_rs_get_officer_name(user_officer_code)));
ls_message=(PBString)((IPBValue)(new PBString("Action (") + ls_assign_name + new PBString(") will be suspended from ") + ls_date_from + new PBString(" to ") + ls_date_to + new PBString(" set by ") + ls_officer));
// The message that names the action is wrapped into the full email body together with the reason
// and the instance's email type.
l_rs_mail.s_message = (PBString)((IPBValue)(c__f_rs_build_email_body.f_rs_build_email_body(request_id,action_id,ls_message,reason,this.istr_email_type)));
l_rs_mail.s_reason = (PBString)((IPBValue)(new PBString("Action ") + ls_assign_name + new PBString(" has been suspended")));
// The mail is sent before the notify entry is written, and the two steps run independently of each
// other.
c__f_rs_send_mail.f_rs_send_mail(l_rs_mail);
// The notify entry records the same request, action and recipient officer, with fixed type, log,
// auto and class codes.
l_rs_notify.s_request_id = (PBLong)((IPBValue)(request_id));
l_rs_notify.s_action_id = (PBLong)((IPBValue)(action_id));
l_rs_notify.s_officer_code = (PBString)((IPBValue)(act_officer_code));
l_rs_notify.s_officer_type = (PBString)((IPBValue)(new PBString("A")));
l_rs_notify.s_log_type = (PBString)((IPBValue)(new PBString("E")));
// The logged comment repeats the period and setter but omits the action name, which the email
// already carried.
ls_message=(PBString)((IPBValue)(new PBString("This Action will be suspended from ") + ls_date_from + new PBString(" to ") + ls_date_to + new PBString(" set by ") + ls_officer));
l_rs_notify.s_comments = (PBString)((IPBValue)(ls_message));
l_rs_notify.s_auto_ind = (PBString)((IPBValue)(new PBString("N")));
l_rs_notify.s_class = (PBString)((IPBValue)(new PBString("A")));
// The struct is passed by ref, but nothing reads it after the call.
c__f_rs_write_notify_entry.f_rs_write_notify_entry<c__st_rs_notify_ret>(ref l_rs_notify);
}

    public c__nvo_suspend_activate() { _init(); }
    /// <summary>
    /// An unbounded any-array is unpacked into a new instance, giving null if FromUnboundedAnyArray
    /// returns 0 or less. Any other value is cast directly, which throws InvalidCastException for
    /// an unrelated type.
    /// </summary>
    public static explicit operator c__nvo_suspend_activate (PBAny v)
    {
        if (v.Value is PBUnboundedAnyArray)
        {
            PBUnboundedAnyArray array = (PBUnboundedAnyArray) v.Value;
            c__nvo_suspend_activate obj = new c__nvo_suspend_activate();
            if (obj.FromUnboundedAnyArray(array) > 0)
            {
                return obj;
            }
            return null;
        }
        return (c__nvo_suspend_activate) v.Value;
    }
    [PBEventAttribute(@"create")]
    public override void create()
    {
        base.create();
        this.TriggerEvent(new PBString(@"constructor"));
    }
    [PBEventAttribute(@"destroy")]
    public override void destroy()
    {
        this.TriggerEvent(new PBString(@"destructor"));
        base.destroy();
    }
}
