/*
 * Authenticates a user against a web service whose settings come from the DocMgmt section of the
 * INI values, and returns a c__ws_result holding a status message and a token parsed from the
 * response. Credentials are taken from the user's sr_user_display row if one is found, otherwise
 * from the INI UserId/Password pair, otherwise from the SaveUserId/SavePassword pair. If no pair
 * is usable, it returns at once with an empty dorsarix_ticket. The chosen user and password go as
 * query parameters to the AuthenticateUser endpoint, and only a response containing success="true"
 * yields a non-empty token.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
using System.Data;
using System.Windows.Forms;
[PBGroup("f_rs_dorsarix_login", PBGroupType.Function, "c:\\devt\\merit\\belnenor\\velsavik.pbl")]
public class c__f_rs_dorsarix_login: PBFunction_Object
{
    /// <summary>
    /// Every exit returns the result_output instance created below. Callers can tell success apart
    /// because only that path sets ws_message to exactly "success".
    /// </summary>
    [PBFunction("f_rs_dorsarix_login", PBModifier.Public, PBFunctionType.Function)]
    public static c__ws_result f_rs_dorsarix_login(PBString user_id)
    {
        PBLong l_startpos = PBLong.DefaultValue;
        PBLong l_endpos = PBLong.DefaultValue;
        PBString l_dorsarix_ws_url = PBString.DefaultValue;
        PBString l_wsURI = PBString.DefaultValue;
        PBString l_parms = PBString.DefaultValue;
        PBString l_response = PBString.DefaultValue;
        PBString l_user = PBString.DefaultValue;
        PBString l_password = PBString.DefaultValue;
        PBString l_dorsarix_ws_username = PBString.DefaultValue;
        PBString l_dorsarix_ws_password = PBString.DefaultValue;
        PBString l_save_user_id = PBString.DefaultValue;
        PBString l_save_password = PBString.DefaultValue;
        PBString l_dorsarix_app_url = PBString.DefaultValue;
        PBString l_login_prompt = PBString.DefaultValue;
        PBString l_use_trusted = PBString.DefaultValue;
        PBString l_infox_ticket = PBString.DefaultValue;
        PBBoolean l_pass = PBBoolean.DefaultValue;
        PBBoolean l_use_std_pass = PBBoolean.DefaultValue;
        PBBoolean l_standalone = PBBoolean.DefaultValue;
        c__ws_result result_output = ((c__ws_result)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(
            c__ws_result))));
        c__traveller traveller_app = c__traveller.GetCurrentApplication();
        
        // Credential keys default to "None" so that a missing key and an explicit "None" behave
        // the same in the later NONE checks.
        l_dorsarix_ws_username = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("UserId"), new PBString("None"));
        l_dorsarix_ws_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("Password"), new PBString("None"));
        l_save_user_id = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("SaveUserId"), new PBString("None"));
        l_save_password = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("SavePassword"), new PBString("None"));
        l_dorsarix_ws_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DorsaRixWSURL"), new PBString(""));
        l_dorsarix_app_url = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DorsaRixAppURL"), new PBString(""));
        l_login_prompt = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("DorsaRixLoginPrompt"), 
            new PBString("N"));
        l_use_trusted = c__f_rs_get_ini_value.f_rs_get_ini_value(new PBString("DocMgmt"), new PBString("UseTrusted"), new PBString("N"));
        // An empty INI value is also turned into "None", so the upper-case comparisons with "NONE"
        // treat empty, missing and "none" alike.
        if (((bool)(l_dorsarix_ws_username == new PBString(""))))
        {
            l_dorsarix_ws_username = new PBString("None");
        }
        if (((bool)(l_dorsarix_ws_password == new PBString(""))))
        {
            l_dorsarix_ws_password = new PBString("None");
        }
        if (((bool)(l_save_user_id == new PBString(""))))
        {
            l_save_user_id = new PBString("None");
        }
        if (((bool)(l_save_password == new PBString(""))))
        {
            l_save_password = new PBString("None");
        }
        // Fixed to true here, so at the branch below only the saved-credential path can run.
        l_standalone = new PBBoolean(true);
        l_infox_ticket = new PBString("");
        
        IPBValue[] PBOutputs;
        // The user_id argument is bound between the two SQL fragments as a parameter. Only rows
        // with window_type 'X' count.
        DBStatement PB_SELECT = new DBStatement(new string[] {
                "select fld_no_01,fld_no_02 " + 
                    "    from sr_user_display" + 
                    "    where user_id = ", 
                " and window_type = \'X\' "
                }, new IPBValue[] {
                user_id});
        
        PB_SELECT = new DBStatement(PB_SELECT, new DBOutputVarInfo[] {
                new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
        PBSQL.Select(PBSession.CurrentSession.rtthis, PB_SELECT, new IPBValue[] {user_id}, PBOutputs = new IPBValue[] {
            l_user, l_password}, new PBDataType[] {
            PBDataType.String, PBDataType.String}, traveller_app.sqlca);
        // PBSQL.Select writes into the PBOutputs array, not into the locals, so the fetched values
        // are copied back from it.
        l_user = (PBString)PBOutputs[0];
        l_password = (PBString)PBOutputs[1];
        
        // A SQLCode of 0 means a row was found, and its two columns are used as the user and
        // password without further checks.
        if (((bool)(traveller_app.sqlca.SQLCode == new PBInt(0))))
        {
            l_use_std_pass = new PBBoolean(false);
        }
        else
        {
            // Both values must differ from NONE, because & evaluates both sides. One configured
            // value alone is not enough.
            if (((bool)(PBSystemFunctions.Upper(l_dorsarix_ws_username) != 
                new PBString("NONE") & 
                PBSystemFunctions.Upper(l_dorsarix_ws_password) != new PBString("NONE"))))
            {
                l_user = l_dorsarix_ws_username;
                l_password = l_dorsarix_ws_password;
                l_use_std_pass = new PBBoolean(false);
            }
            else
            {
                if (((bool)(l_standalone == new PBBoolean(true))))
                {
                    if (((bool)(PBSystemFunctions.Upper(l_save_user_id) != new PBString("NONE") & 
                        PBSystemFunctions.Upper(l_save_password) != new PBString("NONE"))))
                    {
                        l_user = l_save_user_id;
                        l_password = l_save_password;
                        l_use_std_pass = new PBBoolean(false);
                    }
                    else
                    {
                        // No usable credentials: the result carries an empty token and a message
                        // built from the current flag and user values.
                        result_output.dorsarix_ticket = l_infox_ticket;
                        result_output.ws_message = new PBString("New Credentials ") + 
                            PBSystemFunctions.String(l_use_std_pass) + 
                            new PBString(" user: ") + l_user;
                        return result_output;
                    }
                }
                else
                {
                    result_output.dorsarix_ticket = l_infox_ticket;
                    result_output.ws_message = new PBString("New Credentails ") + 
                        PBSystemFunctions.String(l_use_std_pass) + 
                        new PBString(" Standalone: ") + 
                        PBSystemFunctions.String(l_standalone);
                    return result_output;
                }
            }
        }
        l_pass = new PBBoolean(false);
        // Each pass either sets l_pass to true or returns, so the body runs at most once.
        while (((bool)(l_pass == new PBBoolean(false))))
        {
            l_wsURI = l_dorsarix_ws_url + new PBString("/AuthenticateUser");
            // User and password are each passed through c__nvo_dorsarix.of_url_value before they
            // are put into the query string.
            l_parms = new PBString("?UID=") + c__nvo_dorsarix.of_url_value(l_user) + new PBString("&PWD=") + 
            c__nvo_dorsarix.of_url_value(l_password);
            l_response = 
            c__f_rs_web_service.f_rs_web_service(new PBString("GET"), 
                l_wsURI, l_parms, new PBString(""), 
                new PBString("DOCUMENT"), new PBString(""));
            // A null response is replaced by an empty string so that the concatenation and Pos
            // calls below work on text.
            if (((bool)(PBSystemFunctions.IsNull(l_response))))
            {
                l_response = new PBString("");
            }
            // The message is written before the success test. On success it is replaced by
            // "success" after the loop.
            result_output.ws_message = new PBString("Arguments: ?UID=") + l_user + 
                new PBString(" Response:") + l_response;
            
            // Success is detected only by this literal substring, not by parsing the response as
            // XML.
            if (((bool)(PBSystemFunctions.Pos(l_response, 
                new PBString("success=\"true\"")) > new PBInt(0))))
            {
                // The 8 skips the length of ticket=" itself. For example, if ticket=" starts at
                // position 20, startpos is 28. For a value ABC123 the closing quote is at 34, so
                // Mid takes 34 - 28 = 6 characters and gives ABC123.
                l_startpos = PBSystemFunctions.Pos(l_response, 
                    new PBString("ticket=\"")) + new PBInt(8);
                
                l_endpos = PBSystemFunctions.Pos(l_response, new PBString("\""), 
                    l_startpos + new PBInt(1));
                l_infox_ticket = PBSystemFunctions.Mid(l_response, l_startpos, 
                    l_endpos - l_startpos);
                l_pass = new PBBoolean(true);
            }
            else
            {
                // Any response without success="true" ends the call with an empty token and the
                // raw response in ws_message.
                l_infox_ticket = new PBString("");
                result_output.ws_message = new PBString("Arguments: ?UID=") + l_user + 
                    new PBString(" Response:") + l_response;
                result_output.dorsarix_ticket = l_infox_ticket;
                return result_output;
            }
        }
        // Reached only after a successful parse. The extracted token is returned with the fixed
        // message "success".
        result_output.ws_message = new PBString("success");
        result_output.dorsarix_ticket = l_infox_ticket;
        return result_output;
    }
}
