using System;
using Sybase.PowerBuilder;

/// <summary>
/// Sends one SMS through the MessageNet gateway. The gateway address and account come from the
/// SMS settings (URL, UserName, Password); the message is posted there as a form through
/// Msxml2.XMLHTTP. Returns true when the gateway answers with a 2xx status. Without a URL setting
/// nothing is sent and false is returned.
/// </summary>
[PBGroup("f_rs_send_sms_messagenet", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_send_sms_messagenet : PBFunction_Object
{
    [PBFunction("f_rs_send_sms_messagenet", PBModifier.Public, PBFunctionType.Function)]
    public static PBBoolean f_rs_send_sms_messagenet(PBString a_phone_no, PBString a_msg, PBString a_from)
    {
        PBLong ll_status = PBLong.DefaultValue;
        PBString ls_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SMS"), new PBString("URL"), new PBString(""));
        PBString ls_user = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SMS"), new PBString("UserName"), new PBString(""));
        PBString ls_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("SMS"), new PBString("Password"), new PBString(""));
        PBString ls_body = PBString.DefaultValue;
        PBOleObject lole_http = null;

        if ((bool)(ls_url == new PBString("")))
        {
            return new PBBoolean(false);
        }
        // Each value is URL-encoded, so "&" or "=" in the message cannot break the form.
        ls_body = new PBString("username=" + Uri.EscapeDataString(ls_user.Value) + "&password=" + Uri.EscapeDataString(ls_password.Value)
            + "&to=" + Uri.EscapeDataString(a_phone_no.Value ?? "") + "&from=" + Uri.EscapeDataString(a_from.Value ?? "") + "&message=" + Uri.EscapeDataString(a_msg.Value ?? ""));
        try
        {
            lole_http = (PBOleObject)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBOleObject));
            if ((bool)(lole_http.connectToNewObject(new PBString("Msxml2.XMLHTTP")) != new PBInt(0)))
            {
                return new PBBoolean(false);
            }
            lole_http.__invoke_method(new PBString("open"), new PBUInt(3), new PBUnboundedAnyArray(new PBAny[] { new PBString("POST"), ls_url, new PBBoolean(false) }), PBBoolean.True);
            lole_http.__invoke_method(new PBString("setrequestheader"), new PBUInt(2), new PBUnboundedAnyArray(new PBAny[] { new PBString("Content-Type"), new PBString("application/x-www-form-urlencoded") }), PBBoolean.True);
            lole_http.__invoke_method(new PBString("send"), new PBUInt(1), new PBUnboundedAnyArray(new PBAny[] { ls_body }), PBBoolean.True);
            ll_status = (PBLong)((PBExtObject)lole_http)[new PBString("status"), PBBoolean.True];
            lole_http.disconnectObject();
        }
        catch (PBRuntimeErrorE)
        {
            // The gateway could not be reached; the message counts as not sent.
            return new PBBoolean(false);
        }
        finally
        {
            if ((bool)PBSystemFunctions.IsValid(lole_http))
            {
                ((IPBSession)PBSessionBase.GetCurrentSession()).DestroyObject(lole_http);
            }
        }
        return new PBBoolean((bool)(ll_status >= new PBLong(200) & ll_status < new PBLong(300)));
    }

    public c__f_rs_send_sms_messagenet()
    {
    }

}
