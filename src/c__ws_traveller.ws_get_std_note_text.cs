/*
 * Checks the caller's login and, once it validates, returns a stored help note text from the
 * database in a c__ws_result. Any credential failure returns the status and message from
 * f_check_login unchanged and runs no queries. On success it reads the codes recorded for
 * request_id and substitutes "ALL" for any empty or null service, request or function code
 * argument. It then selects one part_text row from sr_serv_prov_hlp that matches those codes, the
 * note number and the note name, ignoring case. Both selects run on the application's shared sqlca
 * transaction, which is stopped afterwards if the login message mentions "database".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

[PBGroupAttribute("ws_traveller", PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller: PBNonVisualObject
{
    /// <summary>
    /// ws_message carries the login message when validation fails and the note text when it
    /// succeeds.
    /// </summary>
    [PBFunctionAttribute("ws_get_std_note_text", PBModifier.Public, PBFunctionType.Function)]
    public virtual c__ws_result ws_get_std_note_text (PBString user_id, PBString password, PBLong request_id, PBString service_code, PBString request_code, PBString function_code, PBString note_name, PBLong note_no)
    {
        PBLong ws_status = PBLong.DefaultValue;
        //*   Name: ws_get_std_note_text
        //*   Type: FUNCTION
        //* Access: public
        //*Arguments: user_id(string), password(string), request_id(PBLong),
        //            service_code(string), request_code(string),
        //            function_code(string), note_name(string),  note_no (pblong)
        //* Returns: ws_result {ws_status,ws_message }
        //**********************************************************************
        //*  local variable declarations
        //**********************************************************************

        PBLong pos_num = PBLong.DefaultValue;

        PBString ls_message = PBString.DefaultValue;
        PBString ls_service_code = PBString.DefaultValue;
        PBString ls_request_code = PBString.DefaultValue;
        PBString ls_function_code = PBString.DefaultValue;

        PBString ls_std_note_text = PBString.DefaultValue;

        PBBoolean lb_validated = PBBoolean.DefaultValue;

        // Both structures are created through the session so they are live PowerBuilder instances,
        // and stc_login_result is then replaced by a clone of the login check's result.
        c__ws_result stc_ws_result = (c__ws_result)this.GetSession().CreateInstance(typeof(c__ws_result));
        c__login_result stc_login_result = (c__login_result)this.GetSession().CreateInstance(typeof(c__login_result));

        //***********************************
        // check loggin permission
        //***********************************


        stc_login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
        // The login message is kept in ls_message because the database-error check at the end of
        // the success branch reads it.
        lb_validated = stc_login_result.validated;
        ws_status = stc_login_result.ws_status;
        ls_message = stc_login_result.ws_message;
        if ((bool)(lb_validated == new PBBoolean(false)))
        {
            // Only status and message are copied, so the caller sees exactly why login was
            // refused.
            stc_ws_result.ws_status = ws_status;
            stc_ws_result.ws_message = ls_message;
        }
        else
        {
            //********************************************
            // Identify service, request and function
            //********************************************
            IPBValue[] lv_request_into = new IPBValue[] { ls_service_code, ls_request_code, ls_function_code };
            IntPtr lp_request_session = PBSession.CurrentSession.rtthis;
            // Literal fragments alternate with bound values, so request_id is placed between the
            // two fragments, after "request_id = ".
            DBStatement lst_request_sql = new DBStatement(
                new string[] { "select service_code,request_code,function_code     from sr_requests    where request_id = ", " " },
                new IPBValue[] { request_id });
            DBStatement lst_request_select = new DBStatement(lst_request_sql,
                new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
            // Select writes the three columns into the lv_request_into slots, not into the
            // original ls_ variables, which is why they are read back from the array below.
            PBSQL.Select(lp_request_session, lst_request_select,
                new IPBValue[] { request_id },
                lv_request_into,
                new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            ls_service_code = (PBString)lv_request_into[0];
            ls_request_code = (PBString)lv_request_into[1];
            ls_function_code = (PBString)lv_request_into[2];

            //********************************************
            // If NULL values, set to ALL for help access.
            //********************************************
            if ((bool)(PBSystemFunctions.IsNull(service_code) | service_code == new PBString(""))) //empty string check
            {
                // A null or empty code becomes "ALL", so a call with service_code "" looks up the
                // note rows stored under service code "ALL".
                service_code = new PBString("ALL");
            }

            if ((bool)(PBSystemFunctions.IsNull(request_code) | request_code == new PBString(""))) { //empty string check
            request_code = new PBString ("ALL") ; }

            if ((bool)(PBSystemFunctions.IsNull(function_code) | function_code == new PBString(""))) { //empty string check
            function_code = new PBString ("ALL") ; }

            //**************************************
            // Read the std note text
            //**************************************
            IPBValue[] lv_note_into = new IPBValue[] { ls_std_note_text };
            IntPtr lp_note_session = PBSession.CurrentSession.rtthis;
            // The six fragments bind five values in order: service_code to service_code,
            // request_code to area_code, function_code to subarea_code, note_no to part_no, and
            // note_name to doc_name, with both sides upper-cased.
            DBStatement lst_note_sql = new DBStatement(
                new string[] {
                    "select part_text     from sr_serv_prov_hlp    where service_code = ",
                    "    and area_code = ",
                    "    and subarea_code = ",
                    "    and part_no = ",
                    "    and upper (doc_name)= upper (",
                    ")" },
                new IPBValue[] { service_code, request_code, function_code, note_no, note_name });
            DBStatement lst_note_select = new DBStatement(lst_note_sql,
                new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
            PBSQL.Select(lp_note_session, lst_note_select,
                new IPBValue[] { service_code, request_code, function_code, note_no, note_name },
                lv_note_into,
                new PBDataType[] { PBDataType.String },
                c__traveller.GetCurrentApplication().sqlca);
            // The note text is read back from lv_note_into the same way, from the single output
            // slot, and returned in ws_message.
            ls_std_note_text = (PBString)lv_note_into[0];
            // If no row matches, ws_message receives whatever remains in the output slot after the
            // select.
            stc_ws_result.ws_message = ls_std_note_text;

            //***********************************
            // check login message for a database error
            //***********************************
            pos_num  =   PBSystemFunctions.Pos ( ls_message,  new PBString("database") );
            // Pos returns 0 when "database" does not occur in the login message, so only a message
            // containing that word stops sqlca.
            if (!(bool)(pos_num == (PBLong)new PBInt(0))) { //is error from DB
            PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
             }
        }

		// Both branches return the same instance, filled according to the login outcome.
		return stc_ws_result;
	}
}
