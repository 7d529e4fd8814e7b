/*
 * Checks the caller's credentials through f_check_login and, on failure, returns an officers list
 * that carries only the login's status and message. On success it builds a second transaction from
 * the application's sqlca settings and walks a cursor over every row of sr_responsible, ordered by
 * surname and given names. For each fetched row it fills one reusable officer details record,
 * looking up the department name on the second transaction, and appends a clone of that record to
 * the list. The cursor runs on sqlca while the lookup runs on lt_trans, so both must be usable at
 * the same time. At the end sqlca is stopped unless the login message contains "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("ws_merit_admin", PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : PBNonVisualObject {
	[PBFunction("ws_get_officers", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__officers_list ws_get_officers(PBString user_id, PBString password) {
		PBLong ll_status = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_pos = PBLong.DefaultValue;
		PBString ls_responsible_code = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_given_names = PBString.DefaultValue;
		PBString ls_telephone = PBString.DefaultValue;
		PBString ls_supervisor_code = PBString.DefaultValue;
		PBString ls_user_id = PBString.DefaultValue;
		PBString ls_mail_id = PBString.DefaultValue;
		PBString ls_group_code = PBString.DefaultValue;
		PBString ls_status_ind = PBString.DefaultValue;
		PBString ls_other_officer = PBString.DefaultValue;
		PBString ls_terminate_ind = PBString.DefaultValue;
		PBString ls_fax_no = PBString.DefaultValue;
		PBString ls_level_no = PBString.DefaultValue;
		PBString ls_div_code = PBString.DefaultValue;
		PBString ls_dep_code = PBString.DefaultValue;
		PBString ls_def_printer = PBString.DefaultValue;
		PBString ls_mobile_no = PBString.DefaultValue;
		PBString ls_location = PBString.DefaultValue;
		PBString ls_officer_type = PBString.DefaultValue;
		PBString ls_computer_point = PBString.DefaultValue;
		PBString ls_comments = PBString.DefaultValue;
		PBString ls_profile_name = PBString.DefaultValue;
		PBString ls_profile_password = PBString.DefaultValue;
		PBString ls_mail_client_type = PBString.DefaultValue;
		PBString ls_calendar_code = PBString.DefaultValue;
		PBString ls_user_profile = PBString.DefaultValue;
		PBString ls_security_group = PBString.DefaultValue;
		PBString ls_case_mgr = PBString.DefaultValue;
		PBString ls_ws_message = PBString.DefaultValue;
		PBString ls_dep_name = PBString.DefaultValue;
		PBBoolean lb_validated = PBBoolean.DefaultValue;

		// ds_officers is the object returned to the caller, while ds_officer_details is reused as
		// a scratch record for every row, which is why each append stores a clone rather than the
		// record itself.
		c__officers_list ds_officers = (c__officers_list) CreateInstance( typeof( c__officers_list ) );
		c__officer_details ds_officer_details = (c__officer_details) CreateInstance( typeof( c__officer_details ) );
		c__login_result lstr_login_result = (c__login_result) CreateInstance( typeof( c__login_result ) );
		PBTransaction lt_trans = null;
		DBCursor c1 = null;

		// The login result is cloned, so the validated flag, status and message read below come
		// from a copy of what f_check_login returned.
		lstr_login_result = PBSystemFunctions.PBClone( c__f_check_login.f_check_login( user_id, password ) );

		lb_validated = lstr_login_result.validated;
		ll_status = lstr_login_result.ws_status;
		ls_ws_message = lstr_login_result.ws_message;

		// Only this failure branch copies the login status and message into ds_officers; on
		// success its ws_status and ws_message keep whatever the new instance holds.
		if ( ( lb_validated == new PBBoolean( false ) ) )
		{
			ds_officers.ws_status = ll_status;
			ds_officers.ws_message = ls_ws_message;
		}
		else
		{
			// lt_trans copies DBMS, Database, LogID, LogPass and DBParm from sqlca, giving a
			// second transaction with the same settings that is used only for the department
			// lookup inside the loop.
			lt_trans = (PBTransaction) CreateInstance( typeof( PBTransaction ) );
			lt_trans.DBMS = c__traveller.GetCurrentApplication( ).sqlca.DBMS;
			lt_trans.Database = c__traveller.GetCurrentApplication( ).sqlca.Database;
			lt_trans.LogID = c__traveller.GetCurrentApplication( ).sqlca.LogID;
			lt_trans.LogPass = c__traveller.GetCurrentApplication( ).sqlca.LogPass;
			lt_trans.DBParm = c__traveller.GetCurrentApplication( ).sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start( PBSession.CurrentSession.rtthis , lt_trans , c__traveller.GetCurrentApplication( ).FreeDBLibraries );

			c1 = new DBCursor( "__DBVARPrefix_c1" , new string[] {"select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr    from sr_responsible order by surname,given_names "} , null , c__traveller.GetCurrentApplication( ).sqlca );
			if ( c1 == null )
			{
				c1 = new DBCursor( "__DBVARPrefix_c1" , new string[] {"select responsible_code,surname,given_names,telephone,supervisor_code,user_id,   mail_id,group_code,status_ind,other_officer,terminate_ind,fax_no,   level_no,div_code,dep_code,def_printer,mobile_no,location,officer_type,   computer_point,comments,profile_name,profile_password,mail_client_type,   calendar_code,user_profile,security_group,case_mgr    from sr_responsible order by surname,given_names "} , null , c__traveller.GetCurrentApplication( ).sqlca );
			}
			Sybase.PowerBuilder.DB.PBSQL.Open( PBSession.CurrentSession.rtthis , c1 );
			// The fetch comes before the SQLCode test, so the final pass (100 at end of rows, or
			// negative on error) fetches nothing usable; the guard inside skips that pass and the
			// while condition then ends the loop.
			do
			{
				// __temp0 holds the 28 output variables in the same order as the select's columns,
				// and Fetch writes into it by position. Adding or moving a column means changing
				// the select, this array, both 28-entry descriptor arrays and the index copies
				// below together.
				IPBValue[] __temp0 = new IPBValue[] {ls_responsible_code, ls_surname, ls_given_names, ls_telephone, ls_supervisor_code, ls_user_id, ls_mail_id, ls_group_code, ls_status_ind, ls_other_officer, ls_terminate_ind, ls_fax_no, ls_level_no, ls_div_code, ls_dep_code, ls_def_printer, ls_mobile_no, ls_location, ls_officer_type, ls_computer_point, ls_comments, ls_profile_name, ls_profile_password, ls_mail_client_type, ls_calendar_code, ls_user_profile, ls_security_group, ls_case_mgr};
				Sybase.PowerBuilder.DB.PBSQL.Fetch( PBSession.CurrentSession.rtthis , c1 , new DBStatement( new DBOutputVarInfo[] {new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false ) , new DBOutputVarInfo( false )} , DBFetchDirection.Next ) , new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String} , __temp0 );
				ls_responsible_code = (PBString) __temp0[0];
				ls_surname = (PBString) __temp0[1];
				ls_given_names = (PBString) __temp0[2];
				ls_telephone = (PBString) __temp0[3];
				ls_supervisor_code = (PBString) __temp0[4];
				ls_user_id = (PBString) __temp0[5];
				ls_mail_id = (PBString) __temp0[6];
				ls_group_code = (PBString) __temp0[7];
				ls_status_ind = (PBString) __temp0[8];
				ls_other_officer = (PBString) __temp0[9];
				ls_terminate_ind = (PBString) __temp0[10];
				ls_fax_no = (PBString) __temp0[11];
				ls_level_no = (PBString) __temp0[12];
				ls_div_code = (PBString) __temp0[13];
				ls_dep_code = (PBString) __temp0[14];
				ls_def_printer = (PBString) __temp0[15];
				ls_mobile_no = (PBString) __temp0[16];
				ls_location = (PBString) __temp0[17];
				ls_officer_type = (PBString) __temp0[18];
				ls_computer_point = (PBString) __temp0[19];
				ls_comments = (PBString) __temp0[20];
				ls_profile_name = (PBString) __temp0[21];
				ls_profile_password = (PBString) __temp0[22];
				ls_mail_client_type = (PBString) __temp0[23];
				ls_calendar_code = (PBString) __temp0[24];
				ls_user_profile = (PBString) __temp0[25];
				ls_security_group = (PBString) __temp0[26];
				ls_case_mgr = (PBString) __temp0[27];
				// Only a successful fetch on sqlca, which the cursor was declared against,
				// produces an officer entry.
				if ( ( c__traveller.GetCurrentApplication( ).sqlca.SQLCode == (PBLong) new PBInt( 0 ) ) )
				{
					// ll_count counts only successful fetches and is the position the row is
					// written to, so the first officer gives 1 and the tenth gives 10.
					ll_count++;
					// Only mobile, mail and telephone are turned from null into empty strings;
					// every other column is passed on as fetched, nulls included.
					if ( PBSystemFunctions.IsNull( (PBAny) ( ls_mobile_no ) ) )
					{
						ls_mobile_no = new PBString( "" );
					}
					if ( PBSystemFunctions.IsNull( (PBAny) ( ls_mail_id ) ) )
					{
						ls_mail_id = new PBString( "" );
					}
					if ( PBSystemFunctions.IsNull( (PBAny) ( ls_telephone ) ) )
					{
						ls_telephone = new PBString( "" );
					}
					ds_officer_details.responsible_code = ls_responsible_code;
					ds_officer_details.surname = ls_surname;
					ds_officer_details.given_names = ls_given_names;
					ds_officer_details.telephone = ls_telephone;
					ds_officer_details.supervisor_code = ls_supervisor_code;
					ds_officer_details.user_id = ls_user_id;
					ds_officer_details.mail_id = ls_mail_id;
					ds_officer_details.group_code = ls_group_code;
					ds_officer_details.status_ind = ls_status_ind;
					ds_officer_details.other_officer = ls_other_officer;
					ds_officer_details.terminate_ind = ls_terminate_ind;
					ds_officer_details.fax_no = ls_fax_no;
					ds_officer_details.level_no = ls_level_no;
					ds_officer_details.div_code = ls_div_code;
					ds_officer_details.dep_code = ls_dep_code;
					// The department name is reset on every row so that a name found for the
					// previous officer cannot carry over when this row's codes are missing.
					ls_dep_name = new PBString( "" );
					// The lookup runs only when both div_code and dep_code are non-null and
					// non-empty; for example, a div_code of "A" with a null dep_code leaves
					// dep_name as "".
					if ( ( !( PBSystemFunctions.IsNull( (PBAny) ( ls_div_code ) ) || ( ls_div_code == new PBString( "" ) ) ) && !( PBSystemFunctions.IsNull( (PBAny) ( ls_dep_code ) ) || ( ls_dep_code == new PBString( "" ) ) ) ) )
					{
						IPBValue[] __temp1 = new IPBValue[] {ls_dep_name};
						// The embedded select binds ls_div_code and ls_dep_code between the text
						// pieces and runs on lt_trans rather than on sqlca, whose cursor is still
						// open.
						Sybase.PowerBuilder.DB.PBSQL.Select( PBSession.CurrentSession.rtthis , new DBStatement( new DBStatement( new string[] {"select dep_name     from sr_dep_codes    where div_code = ", "    and dep_code = ", " "} , new IPBValue[] {ls_div_code, ls_dep_code} ) , new DBOutputVarInfo[] {new DBOutputVarInfo( false )} ) , new IPBValue[] {ls_div_code, ls_dep_code} , __temp1 , new PBDataType[] {PBDataType.String} , lt_trans );
						ls_dep_name = (PBString) __temp1[0];
						// A null department name is mapped to "" so that the field passed on is a
						// string in the same way as the three contact fields above.
						if ( PBSystemFunctions.IsNull( (PBAny) ( ls_dep_name ) ) )
						{
							ls_dep_name = new PBString( "" );
						}
					}
					ds_officer_details.dep_name = ls_dep_name;
					ds_officer_details.default_printer = ls_def_printer;
					ds_officer_details.mobile_no = ls_mobile_no;
					ds_officer_details.location = ls_location;
					ds_officer_details.officer_type = ls_officer_type;
					// The provider_no field is filled from the computer_point column, so the
					// returned name differs from the database column name.
					ds_officer_details.provider_no = ls_computer_point;
					ds_officer_details.comments = ls_comments;
					ds_officer_details.profile_name = ls_profile_name;
					// profile_password is fetched from the table but not passed on; every returned
					// record carries an empty string in that field.
					ds_officer_details.profile_password = new PBString( "" );
					ds_officer_details.mail_client_type = ls_mail_client_type;
					ds_officer_details.calendar_code = ls_calendar_code;
					ds_officer_details.user_profile = ls_user_profile;
					ds_officer_details.security_group = ls_security_group;
					ds_officer_details.case_mgr = ls_case_mgr;
					// The clone is stored at the index given by Extend on ll_count. Cloning is
					// needed because ds_officer_details is overwritten on the next row, and
					// storing the record itself would leave every entry pointing at the last
					// officer.
					ds_officers.merit_officer_details[ds_officers.merit_officer_details.Extend( (int) ll_count )] = PBSystemFunctions.PBClone( ds_officer_details );
				}
			} while ( ( c__traveller.GetCurrentApplication( ).sqlca.SQLCode == (PBLong) new PBInt( 0 ) ) );
			// The cursor is closed and lt_trans stopped only on the success path, after the loop
			// ends, whatever the final SQLCode was.
			Sybase.PowerBuilder.DB.PBSQL.Close( PBSession.CurrentSession.rtthis , c1 );
			Sybase.PowerBuilder.DB.PBSQL.Stop( PBSession.CurrentSession.rtthis , lt_trans );
		}
		// Pos returns 0 when "database" does not occur in the login message, and only then is
		// sqlca stopped. A message containing "database" leaves sqlca as it is.
		ll_pos = PBSystemFunctions.Pos( ls_ws_message , new PBString( "database" ) );
		if ( ( ll_pos == (PBLong) new PBInt( 0 ) ) )
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop( PBSession.CurrentSession.rtthis , c__traveller.GetCurrentApplication( ).sqlca );
		}
		// After a failed login the list has no officer entries and carries only the status and
		// message; after a successful one it holds one cloned record per fetched row.
		return ds_officers;
	}
}
