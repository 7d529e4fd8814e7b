using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
    public partial class c__ws_traveller : PBNonVisualObject
    {

        /// <summary>
        /// Web-exposed entry point. It checks the login first and then validates the parameters, in
        /// that order. The result always carries a ws_status and ws_message, or the clone returned
        /// by of_name_search.
        /// </summary>
        [global::Sybase.PowerBuilder.PBFunctionAttribute("ws_name_search", PBModifier.None, PBFunctionType.Function)]
        public virtual c__name_search_result ws_name_search (PBString user_id, PBString password, c__name_search search_param)
        {
            #region Locals

            PBLong ll_status = PBLong.DefaultValue;
            PBLong ll_name_id = PBLong.DefaultValue;
            PBLong ll_pos = PBLong.DefaultValue;
            PBString ls_msg = PBString.DefaultValue;
            PBString ls_group_id = PBString.DefaultValue;
            PBString ls_search_surname = PBString.DefaultValue;
            PBString ls_search_given_names = PBString.DefaultValue;
            PBString ls_search_initial = PBString.DefaultValue;
            PBString ls_search_tel_contact = PBString.DefaultValue;
            PBString ls_search_work_phone = PBString.DefaultValue;
            PBString ls_search_fax = PBString.DefaultValue;
            PBString ls_search_mobile = PBString.DefaultValue;
            PBString ls_search_email_address = PBString.DefaultValue;
            PBString ls_search_company = PBString.DefaultValue;
            PBBoolean lb_valid = PBBoolean.DefaultValue;
            c__nvo_name_search ln_name_search = null;
            // Both result objects are created up front, so every return path gives back an object
            // and never null.
            c__login_result login_result = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
            c__name_search_result name_search_result = (c__name_search_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search_result));

            #endregion


            #region Statements

            // ********************************************************
            // the following code must be included in all functions
            // which have been exposed to the web to check the 
            // username and password passed in are valid
            login_result = PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
            lb_valid = login_result.validated;
            ll_status = login_result.ws_status;
            ls_msg = login_result.ws_message;
            // A failed login returns at once, passing on the status and message from
            // f_check_login, so no search or lookup runs for an unchecked caller.
            if (lb_valid == false)
            {
                name_search_result.ws_status = ll_status;
                name_search_result.ws_message = ls_msg;
                return name_search_result;

            }

            // A missing search object returns status -1 without creating the search object or
            // querying the group.
            if(!PBSystemFunctions.IsValid(search_param) )
            {
                name_search_result.ws_status = new PBInt(-1);
                name_search_result.ws_message = new PBString("Error - No search parameter supplied");

            }
            else
            {
                ln_name_search = (c__nvo_name_search)this.CreateInstance(typeof(c__nvo_name_search));

                // get the group id for the user
                IPBValue[] lv_group_id = new IPBValue[] { ls_group_id };
                // The group lookup compares user_id in upper case on both sides, so the login name
                // matches whatever its case. The value read here is only held in ls_group_id.
                PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]
									{
										"select security_group     from sr_responsible    where upper (user_id)= upper (",
										")"
									}, new IPBValue[] { user_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { user_id }, lv_group_id, new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
                ls_group_id = (PBString)lv_group_id[0];

                // set that this validation has passed
                search_param.search_property_rating = true;

                // the nvo function that searches for the data in the database
                // returns a name_search structure and attaches it to the 
                // name search result. cannot pass it back directly because
                // the name_search_result proxy class does not contain the 
                // name_search proxy class. This is passed back to the client through
                // an Internet Service
                ll_name_id = search_param.name_id;
                ls_search_surname = search_param.surname;
                ls_search_given_names = search_param.given_names;
                ls_search_initial = search_param.initials;
                ls_search_tel_contact = search_param.telephone;
                ls_search_work_phone = search_param.work_phone;
                ls_search_mobile = search_param.mobile_no;
                ls_search_fax = search_param.fax_no;
                ls_search_email_address = search_param.email_address;
                ls_search_company = search_param.company_name;

                // The search is refused only when every field is empty at once: name_id of 0 and
                // all nine text fields equal to "". Any one field set lets the search run.
                if (ll_name_id == 0 && ls_search_surname == "" && ls_search_given_names == "" && ls_search_initial == "" && ls_search_tel_contact == "" && ls_search_work_phone == "" && ls_search_mobile == "" && ls_search_fax == "" && ls_search_email_address == "" && ls_search_company == "")
                {
                    // if nothing was searched for then return an error
                    name_search_result.ws_status = new PBInt(-1);
                    // This message has two spaces after the dash, unlike the one for a missing
                    // parameter object, so clients that compare text see two different strings.
                    name_search_result.ws_message = new PBString("Error -  No search parameter supplied");

                }
                else
                {
                    // otherwise perform thesearch by calling the nvo function
                    name_search_result = PBSystemFunctions.PBClone(ln_name_search.of_name_search(search_param));
                }

                ((IPBSession)PBSession.CurrentSession).DestroyObject(ln_name_search);
            }

            // check for database error - if so return text in message
            ll_pos = PBSystemFunctions.Pos(ls_msg, new PBString("database"));
            // Pos returns 0 when "database" does not occur in ls_msg. By this point ls_msg holds
            // only the login message, so this checks the login result text.
            if (ll_pos != 0)
            {
                PBSQL.Stop(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
            }

            return name_search_result;


            #endregion


        }

    }

