/*
 * Runs the portal account steps on sr_portal_user rows, each keyed by the email address passed as
 * user_id: activating a pending registration, fetching the security question, checking the answer
 * and setting a new password. Every method runs embedded SQL on the application's shared sqlca
 * transaction and branches on its SQLCode after each statement. The reset path needs three calls
 * in order: ws_prep_pw_reset shows the question for an ACTIVE user, ws_portal_pw_reset moves the
 * row to NEW PASSWORD on a correct answer, and ws_portal_pw_new accepts a password only in that
 * state and sets the row back to ACTIVE. Results go back to the caller as a message string or in a
 * c__portal_pw_reset object, where an empty ws_message means no error was found.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_portal : PBNonVisualObject
{

    /// <summary>
    /// Turns a PENDING registration into an ACTIVE portal account if it was created no more than
    /// seven days ago, storing the password, question number and answer. Returns an empty string on
    /// success, otherwise one of three user-facing messages.
    /// </summary>
    [ PBFunction( "ws_portal_to_submit", 0, PBFunctionType.Function ) ]
    public virtual PBString ws_portal_to_submit( PBString user_id, PBString password, PBInt quest_no, PBString quest_answer )
    {
        PBLong li_rc = PBLong.DefaultValue;
        PBLong li_status = PBLong.DefaultValue;
        PBLong li_quest_no = PBLong.DefaultValue;
        PBLong li_pos = PBLong.DefaultValue;
        PBString lstr_err = PBString.DefaultValue;
        PBString ls_status_txt = PBString.DefaultValue;
        PBString ls_name_type = PBString.DefaultValue;
        PBString ls_active_ind = PBString.DefaultValue;
        PBString ls_temp = PBString.DefaultValue;
        PBString ls_quest_answer = PBString.DefaultValue;
        PBString ls_password = PBString.DefaultValue;
        PBDateTime ldt_init_dt = PBDateTime.DefaultValue;
        PBDateTime ldt_now = PBDateTime.DefaultValue;
        PBDate ld_today = PBDate.DefaultValue;
        PBDate ld_expire = PBDate.DefaultValue;
        PBBoolean lb_validated = PBBoolean.DefaultValue;
        c__login_result lnv_check_login = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance( typeof( c__login_result ) ); // new login_result
        // f_check_login is called with an empty second argument and its result is cloned; of its
        // fields, only ws_message (in ls_temp) is read again, by the "database" check before
        // returning.
        lnv_check_login = ( c__login_result ) PBSystemFunctions.PBClone( ( PBPowerObject ) c__f_check_login.f_check_login( user_id, new PBString( "" ) ) );
        lb_validated = lnv_check_login.validated;  //  deals with those that are not currenmtly registered but are in the traveller DB
        li_status = lnv_check_login.ws_status;
        ls_temp = lnv_check_login.ws_message;
        // An empty string is the success value; each failure branch below replaces it with its own
        // message.
        lstr_err = new PBString( "" );

        // Select writes the fetched columns into these slots, so their order must match both the
        // column list and the PBDataType array: user_status first, then created_dt.
        IPBValue[] lnv_into = new IPBValue[] { ls_status_txt, ldt_init_dt };
        string[] ls_sql_parts = new string[] { "select user_status," +
                    "created_dt " +
                    "    from sr_portal_user " +
                    "   where email_address = ", " " };
        // The SQL fragments and the bound values interleave, so user_id sits between the
        // "email_address = " part and the trailing space.
        DBStatement lnv_select = new DBStatement(
            new DBStatement( ls_sql_parts, new IPBValue[] { user_id } ),
            new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
        PBSQL.Select( PBSession.CurrentSession.rtthis, lnv_select, new IPBValue[] { user_id }, lnv_into,
            new PBDataType[] { PBDataType.String, PBDataType.DateTime }, c__traveller.GetCurrentApplication().sqlca );
        // The fetched values are read back out of the array after the call rather than relied on
        // through the original locals.
        ls_status_txt = ( PBString ) lnv_into[0];
        ldt_init_dt = ( PBDateTime ) lnv_into[1];

        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // Any nonzero SQLCode ends up here, so a row that is not found and a database error both
        // give the same "not registered" message.
        if ( ( bool ) ( li_rc != ( PBLong ) new PBInt( 0 ) ) )
        {
            lstr_err = new PBString( "You are not currently registered" );
        }
        else
        {
            // Existing Registrations validity criteria
            ld_today = PBSystemFunctions.Today();
            // The expiry day is the creation date plus seven days: a row created on day D expires
            // on D+7, and only the date part of created_dt counts.
            ld_expire = PBSystemFunctions.RelativeDate( PBSystemFunctions.Date( ( PBAny ) ldt_init_dt ), new PBInt( 7 ) );
            // The check is strictly less-than, so a call on day D+7 is still allowed and a call on
            // D+8 gets the expired message.
            if ( ( bool ) ( ld_expire < ld_today ) )
            {
                lstr_err = new PBString( "Your registration application has expired" );
            }
            // Existing Registrations validity criteria
            else if ( ( bool ) ( ls_status_txt == new PBString( "PENDING" ) ) )
            {
                // User wants existing Registration, no problems found with it, so update the registration
                c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean( true );
                ls_password = password;
                ls_status_txt = new PBString( "ACTIVE" );
                ls_name_type = new PBString( "PORTAL" );
                ls_active_ind = new PBString( "Y" );
                // verified_dt is built from today's date and the current time, so it records the
                // moment of activation.
                ldt_now = PBSystemFunctions.DateTime( PBSystemFunctions.Today(), PBSystemFunctions.Now() );
                // The question number is widened to a long before it is bound into the update.
                li_quest_no = ( PBLong ) quest_no;
                ls_quest_answer = quest_answer;
                // Nine fragments hold eight bound values, each placed between two consecutive
                // parts, so the value array must keep exactly this order: password, status, name
                // type, active flag, verified time, question number, answer, email.
                string[] ls_update_parts = new string[] { "update sr_portal_user    Set password = ",
                    ",   user_status = ",
                    ",   name_type = ",
                    ",   active_ind = ",
                    ",   verified_dt = ",
                    ",   quest_no = ",
                    ",   quest_answer = ",
                    "    where email_address = ",
                    " " };
                DBStatement lnv_update = new DBStatement( ls_update_parts,
                    new IPBValue[] { ls_password, ls_status_txt, ls_name_type, ls_active_ind, ldt_now, li_quest_no, ls_quest_answer, user_id } );
                PBSQL.Update( PBSession.CurrentSession.rtthis, lnv_update,
                    new IPBValue[] { ls_password, ls_status_txt, ls_name_type, ls_active_ind, ldt_now, li_quest_no, ls_quest_answer, user_id },
                    c__traveller.GetCurrentApplication().sqlca );

                // SQLCode is read before the commit, because the commit call sets it again.
                li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
            }
            else
            {
                lstr_err = new PBString( "You are currently registered" );
            }
        }

        // Pos returns 0 when the text is absent, so Stop runs only when the check-login message
        // contains lowercase "database". The check reads ls_temp, not the message this method
        // returns.
        li_pos = PBSystemFunctions.Pos( ls_temp, new PBString( "database" ) );  //this is taking the worker_message and checking to see if it is a database error, if so then it has the database info in the message and we needto remove
        if ( ( bool ) ( li_pos != ( PBLong ) new PBInt( 0 ) ) )
        {
            PBSQL.Stop( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
        }

        // Only the message goes back; the update's SQLCode held in li_rc is not reported.
        return lstr_err;  // err_message = "" or "You are not currently registered" or "You are currently registered" or "Your registration application has expired"
    }  // ws_portal_to_submit
    //----------------------------------------------------------------------------

    [PBFunction("ws_prep_pw_reset", 0, PBFunctionType.Function)]
    public virtual c__portal_pw_reset ws_prep_pw_reset(PBString user_id)
    {
        // Returns the security question text for an ACTIVE user, or an error message in
        // ws_message.
        PBLong li_rc = PBLong.DefaultValue;
        PBLong li_quest_no = PBLong.DefaultValue;
        PBLong li_childcount = PBLong.DefaultValue;
        PBString lstr_err = PBString.DefaultValue;
        PBString ls_curr_status = PBString.DefaultValue;
        PBString ls_quest_txt = PBString.DefaultValue;
        c__portal_pw_reset lnv_reset_data = (c__portal_pw_reset)PBSessionBase.GetCurrentSession().CreateInstance( typeof( c__portal_pw_reset ) ); // new portal_pw_reset
        // If the connection setup fails, the method returns early with ws_status -1 and a fixed
        // message. ws_status is not set on any other path.
        li_rc = ( PBLong ) c__f_setup_transaction.f_setup_transaction();  //return code indictates if we have successfully connected to the DB or not
        if ( ( bool ) ( li_rc != ( PBLong ) new PBInt( 0 ) ) )
        {
            lnv_reset_data.ws_status = ( PBLong ) new PBInt( -1 );
            lnv_reset_data.ws_message = new PBString( @"Error - Cannot connect to the Database" );
            return lnv_reset_data;
        }

        lstr_err = new PBString( "" );

        ls_quest_txt = new PBString( "" );

        // The slots receive user_status and quest_no in that order, matching the String and Long
        // types passed to Select.
        IPBValue[] lnv_into = new IPBValue[] { ls_curr_status, li_quest_no };
        string[] ls_sql_parts = new string[] { "select user_status," +
                    "quest_no " +
                    "    from sr_portal_user " +
                    "   where email_address = ", " " };
        DBStatement lnv_select = new DBStatement(
            new DBStatement( ls_sql_parts, new IPBValue[] { user_id } ),
            new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
        PBSQL.Select( PBSession.CurrentSession.rtthis, lnv_select, new IPBValue[] { user_id }, lnv_into,
            new PBDataType[] { PBDataType.String, PBDataType.Long }, c__traveller.GetCurrentApplication().sqlca );
        ls_curr_status = ( PBString ) lnv_into[0];
        li_quest_no = ( PBLong ) lnv_into[1];

        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        // A missing row or any SQL error gives "No Registered".
        if ( ( bool ) ( li_rc != ( PBLong ) new PBInt( 0 ) ) )
        {
            lstr_err = new PBString( "No Registered" );
        }
        // '"Verify that this is a valid user existing user and there is a question associated with it"
        else if ( ( bool ) ( ls_curr_status == new PBString( "ACTIVE" ) ) )
        {
            // Stored question numbers 1 to 5 each map to a fixed text, and the separate ifs can
            // match at most one value. Any other number leaves the question empty while ws_message
            // also stays empty.
            if ( ( bool ) ( li_quest_no == ( PBLong ) new PBInt( 1 ) ) )
            {
                ls_quest_txt = new PBString( "What is your mother's maiden name?" );
            }

            if ( ( bool ) ( li_quest_no == ( PBLong ) new PBInt( 2 ) ) )
            {
                ls_quest_txt = new PBString( "What is the name of your first pet?" );
            }

            if ( ( bool ) ( li_quest_no == ( PBLong ) new PBInt( 3 ) ) )
            {
                ls_quest_txt = new PBString( "What is your favorite colour?" );
            }

            if ( ( bool ) ( li_quest_no == ( PBLong ) new PBInt( 4 ) ) )
            {
                ls_quest_txt = new PBString( "What is your mother's maiden name?" );
            }

            if ( ( bool ) ( li_quest_no == ( PBLong ) new PBInt( 5 ) ) )
            {
                ls_quest_txt = new PBString( "What football team do you support?" );
            }
        }
        else
        {
            // Any status other than ACTIVE, for example PENDING or NEW PASSWORD, ends here, so a
            // user already partway through a reset cannot fetch the question again.
            lstr_err = new PBString( "No Registered and Active" );
        }

        // ls_quest_txt starts as an empty string, so ws_question is empty on every error path.
        lnv_reset_data.ws_message = lstr_err;  //set values in loc_data object so we can send to REST client side
        lnv_reset_data.ws_question = ls_quest_txt;
        // This is the same check for "database" in the message; here it tests this method's own
        // error text.
        li_childcount = PBSystemFunctions.Pos( lstr_err, new PBString( "database" ) );  //this is taking the worker_message and checking to see if it is a database error, if so then it has the database info in the message and we needto remove
        if ( ( bool ) ( li_childcount != ( PBLong ) new PBInt( 0 ) ) )
        {
            PBSQL.Stop( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
        }

        return lnv_reset_data;
    }  // ws_prep_pw_reset

    [PBFunction("ws_portal_pw_reset", 0, PBFunctionType.Function)]
    public virtual c__portal_pw_reset ws_portal_pw_reset(PBString user_id, PBString answer_txt)
    {
        // Checks the security answer for an ACTIVE user. A correct answer moves the row to NEW
        // PASSWORD and sends a RESET notice.
        PBLong li_rc = PBLong.DefaultValue;
        // This starts at decimal zero and receives name_id from the select.
        PBDecimal lnv_invno = new PBDecimal( new decimal( 0 ), 0 );
        PBLong li_childcount = PBLong.DefaultValue;
        PBString lstr_err = PBString.DefaultValue;
        PBString ls_status = PBString.DefaultValue;
        PBString ls_answer_txt = PBString.DefaultValue;
        PBString ls_email = PBString.DefaultValue;
        PBString ls_portal_id = PBString.DefaultValue;
        c__portal_pw_reset lnv_reset_data = (c__portal_pw_reset)PBSessionBase.GetCurrentSession().CreateInstance( typeof( c__portal_pw_reset ) ); // new portal_pw_reset
        li_rc = ( PBLong ) c__f_setup_transaction.f_setup_transaction();  //return code indictates if we have successfully connected to the DB or not
        if ( ( bool ) ( li_rc != ( PBLong ) new PBInt( 0 ) ) )
        {
            lnv_reset_data.ws_status = ( PBLong ) new PBInt( -1 );
            lnv_reset_data.ws_message = new PBString( @"Error - Cannot connect to the Database" );
            return lnv_reset_data;
        }

        lstr_err = new PBString( "" );
        ls_email = new PBString( "" );

        // Four slots in column order: user_status, quest_answer, portal_id, name_id. The last one
        // is fetched as Decimal.
        IPBValue[] lnv_into = new IPBValue[] { ls_status, ls_answer_txt, ls_portal_id, lnv_invno };
        string[] ls_sql_parts = new string[] { "select user_status," +
                    "quest_answer," +
                    "portal_id," +
                    "name_id " +
                    "    from sr_portal_user " +
                    "   where email_address = ", " " };
        DBStatement lnv_select = new DBStatement(
            new DBStatement( ls_sql_parts, new IPBValue[] { user_id } ),
            new DBOutputVarInfo[] { new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ) } );
        PBSQL.Select( PBSession.CurrentSession.rtthis, lnv_select, new IPBValue[] { user_id }, lnv_into,
            new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Decimal }, c__traveller.GetCurrentApplication().sqlca );
        ls_status = ( PBString ) lnv_into[0];
        ls_answer_txt = ( PBString ) lnv_into[1];
        ls_portal_id = ( PBString ) lnv_into[2];
        lnv_invno = ( PBDecimal ) lnv_into[3];

        li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        if ( ( bool ) ( li_rc != ( PBLong ) new PBInt( 0 ) ) )
        {
            lstr_err = new PBString( "No Registered" );
        }
        // '"Verify the correct answer"
        else if ( ( bool ) ( ls_status == new PBString( "ACTIVE" ) ) )
        {
            // Both sides are upper-cased, so the comparison ignores case: "rex" matches a stored
            // "Rex", but " rex" with a leading space does not.
            if ( ( bool ) ( PBSystemFunctions.Upper( answer_txt ) == PBSystemFunctions.Upper( ls_answer_txt ) ) )
            {
                //go to new password state
                string[] ls_update_parts = new string[] { "update sr_portal_user " +
                            "   Set user_status = 'NEW PASSWORD'" +
                            "    where email_address = ", " " };
                // The update only changes the status, so the old password stays in place until
                // ws_portal_pw_new runs.
                DBStatement lnv_update = new DBStatement( ls_update_parts, new IPBValue[] { user_id } );
                PBSQL.Update( PBSession.CurrentSession.rtthis, lnv_update, new IPBValue[] { user_id }, c__traveller.GetCurrentApplication().sqlca );

                // The notice is sent only after a successful update has been committed. A failed
                // update is rolled back and no notice goes out.
                if ( ( bool ) ( c__traveller.GetCurrentApplication().sqlca.SQLCode == ( PBLong ) new PBInt( 0 ) ) )
                {
                    PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
                    // name_id is converted to a long and passed in three argument positions,
                    // together with portal_id and the "RESET" code.
                    c__f_rs_gen_notify_portal.f_rs_gen_notify_portal( ls_portal_id, ( PBLong ) lnv_invno, new PBString( @"RESET" ), ( PBLong ) lnv_invno, ( PBLong ) lnv_invno );
                }
                else
                {
                    // No error text is set on this path, so ws_message stays empty.
                    PBSQL.Rollback( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
                }
            }
            else
            {
                // The status is left unchanged, so the user can call again with another answer.
                lstr_err = new PBString( "Your answer is incorrect" );
            }
        }
        else
        {
            // This covers every status other than ACTIVE, including a row already in NEW PASSWORD.
            lstr_err = new PBString( "Not Registered and Active" );
        }

        // Only ws_message is filled here; ws_question is left as the new object had it.
        lnv_reset_data.ws_message = lstr_err;  //set values in loc_data object so we can send to REST client side

        li_childcount = PBSystemFunctions.Pos( lstr_err, new PBString( "database" ) );  //this is taking the worker_message and checking to see if it is a database error, if so then it has the database info in the message and we needto remove
        if ( ( bool ) ( li_childcount != ( PBLong ) new PBInt( 0 ) ) )
        {
            PBSQL.Stop( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
        }

        return lnv_reset_data;  // message to get back out to user and REST client program to do something with.
    }

	[PBFunction("ws_portal_pw_new", 0, PBFunctionType.Function)]
	public virtual c__portal_pw_reset ws_portal_pw_new(PBString user_id, PBString new_password)
	{
		// Stores a new password and sets the row back to ACTIVE, but only while the row is in the
		// NEW PASSWORD state left by a correct security answer.
		PBLong li_rc = PBLong.DefaultValue;
		PBLong li_status = PBLong.DefaultValue;
		PBLong li_pos = PBLong.DefaultValue;
		PBString lstr_err = PBString.DefaultValue;
		PBString ls_quest_txt = PBString.DefaultValue;
		PBString ls_curr_status = PBString.DefaultValue;
		c__login_result lnv_check_login = (c__login_result)PBSessionBase.GetCurrentSession().CreateInstance( typeof( c__login_result ) ); // new login_result
		c__portal_pw_reset lnv_reset_data = (c__portal_pw_reset)PBSessionBase.GetCurrentSession().CreateInstance( typeof( c__portal_pw_reset ) ); // new portal_pw_reset
		// The login check result is cloned; its ws_status is copied into li_status.
		lnv_check_login = ( c__login_result ) PBSystemFunctions.PBClone( ( PBPowerObject ) c__f_check_login.f_check_login( user_id, new PBString( "" ) ) );
		li_status = lnv_check_login.ws_status;
		lstr_err = new PBString( "" );
		ls_quest_txt = new PBString( "" );

		IPBValue[] lnv_into = new IPBValue[] { ls_curr_status };
		string[] ls_sql_parts = new string[] { "select user_status " +
					"    from sr_portal_user " +
					"   where email_address = ", " " };
		DBStatement lnv_select = new DBStatement(
			new DBStatement( ls_sql_parts, new IPBValue[] { user_id } ),
			new DBOutputVarInfo[] { new DBOutputVarInfo( false ) } );
		PBSQL.Select( PBSession.CurrentSession.rtthis, lnv_select, new IPBValue[] { user_id }, lnv_into,
			new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca );
		ls_curr_status = ( PBString ) lnv_into[0];

		li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ( ( bool ) ( li_rc != ( PBLong ) new PBInt( 0 ) ) )
		{
			lstr_err = new PBString( "No Registered" );
		}
		else if ( ( bool ) ( ls_curr_status == new PBString( "NEW PASSWORD" ) ) )
		{
			// Three fragments hold two bound values: new_password goes after "password = " and
			// user_id goes after "email_address = ".
			string[] ls_update_parts = new string[] { "update sr_portal_user " +
								"   Set user_status = 'ACTIVE'," +
								"   password = ",
								"    where email_address = ",
								" " };
			DBStatement lnv_update = new DBStatement( ls_update_parts, new IPBValue[] { new_password, user_id } );
			PBSQL.Update( PBSession.CurrentSession.rtthis, lnv_update, new IPBValue[] { new_password, user_id }, c__traveller.GetCurrentApplication().sqlca );
			// SQLCode is stored, and the commit then runs whatever its value.
			li_rc = c__traveller.GetCurrentApplication().sqlca.SQLCode;

			PBSQL.Commit( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
		}
		else
		{
			// Any other status, including ACTIVE, is refused. A second call after a successful
			// reset therefore gets this message.
			lstr_err = new PBString( "Password not able to be reset" );
		}

		// A successful reset returns an empty message.
		lnv_reset_data.ws_message = lstr_err;  //set values in loc_data object so we can send to REST client side

		// Pos is 0 unless the message contains lowercase "database", so Stop runs only in that
		// case.
		li_pos = PBSystemFunctions.Pos( lstr_err, new PBString( "database" ) );  //checking to see if it is a database errorand needs to be removed
		if ( ( bool ) ( li_pos != ( PBLong ) new PBInt( 0 ) ) )
		{
			PBSQL.Stop( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
		}

		return lnv_reset_data;
	}
}
