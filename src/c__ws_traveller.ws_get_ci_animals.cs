/*
 * Looks up the animals currently linked to a property for a web-service caller, after checking the
 * caller's login, and returns them in a c__animal_list with a status and message. The login result
 * gates everything else. A connection to the property system is opened through
 * ws_connect_prop_sys. A first query on the application's sqlca then works out the current
 * registration date, which is embedded as a literal in the main animal query run on proptransobj.
 * Each fetched row becomes a new entry in au.animal_dets, errors are reported through ws_status
 * and ws_message instead of rows, and sqlca is stopped at the end unless the login message
 * mentions "database".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__ws_traveller: PBNonVisualObject 
{
	/// <summary>
	/// au is the single object returned on every path; its ws_status and ws_message are assigned
	/// only on the error branches, so a successful lookup leaves them as c__animal_list starts
	/// them.
	/// </summary>
	[PBFunction("ws_get_ci_animals", PBModifier.None, PBFunctionType.Function)]
	public virtual c__animal_list ws_get_ci_animals(PBString user_id, PBString password, PBString property_no) {
	PBLong ws_status_local = PBLong.DefaultValue;
	PBLong ws_status_prop_local = PBLong.DefaultValue;
	// Running count of appended animals, incremented before each entry is filled so it doubles as
	// the index of the entry being written.
	PBLong ws_animcount = PBLong.DefaultValue;
	PBLong property_no_local = PBLong.DefaultValue;
	PBLong owner_key_local = PBLong.DefaultValue;
	PBLong ll_pos = PBLong.DefaultValue;
	PBString ws_message_local = PBString.DefaultValue;
	// Holds the text of both dynamic queries in turn: first the registration-date query, then the
	// animal query.
	PBString datq_sql = PBString.DefaultValue;
	PBString animal_status_local = PBString.DefaultValue;
	PBString animal_stage_local = PBString.DefaultValue;
	PBString animal_type_local = PBString.DefaultValue;
	PBString breed_desc_local = PBString.DefaultValue;
	PBString colour_desc_local = PBString.DefaultValue;
	PBString animal_age_local = PBString.DefaultValue;
	PBString renewal_desc_local = PBString.DefaultValue;
	PBString desexed_local = PBString.DefaultValue;
	PBString animal_description_local = PBString.DefaultValue;
	PBString chip_no_local = PBString.DefaultValue;
	PBString owner_surname_local = PBString.DefaultValue;
	PBString owner_given_names_local = PBString.DefaultValue;
	PBString owner_mobile_local = PBString.DefaultValue;
	PBString owner_email_local = PBString.DefaultValue;
	PBString animal_name_local = PBString.DefaultValue;
	PBString animal_class_local = PBString.DefaultValue;
	// Receives the first query's result as text in SQL Server style 106, day, abbreviated month
	// and year, which is why it is later parsed with Date and DateTime.
	PBString current_reg_date_local = PBString.DefaultValue;
	PBString reg_date_local = PBString.DefaultValue;
	PBString licence_expiry_local = PBString.DefaultValue;
	PBString next_reg_date_local = PBString.DefaultValue;
	PBString date_today_local = PBString.DefaultValue;
	PBString first_mon_after_next_roll_local = PBString.DefaultValue;
	PBString animal_no_local = PBString.DefaultValue;
	PBDateTime animal_reg_date_local = PBDateTime.DefaultValue;
	PBDateTime dob_local = PBDateTime.DefaultValue;
	PBDateTime licence_expire_local = PBDateTime.DefaultValue;
	PBDateTime date_first_licenced_local = PBDateTime.DefaultValue;
	PBBoolean loginvalidated = PBBoolean.DefaultValue;
	// ls_login and as_db_connection are replaced by the cloned results below, while au is the
	// object that is filled and returned.
	c__login_result ls_login = (c__login_result) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__login_result));
	c__animal_list au = (c__animal_list) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__animal_list));
	c__db_connection_result as_db_connection = (c__db_connection_result) ((IPBSession) PBSession.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));
	DBCursor           cursor0 = null;
	DBCursor           cursor1 = null;
	IPBValue[]         reg_date_values;
	IPBValue[]         animal_values;
	
	// Only validated, ws_status and ws_message are read from the login result.
	ls_login = PBSystemFunctions.PBClone( c__f_check_login.f_check_login( user_id, password ) );
	
	loginvalidated = ls_login.validated;
	
	ws_status_local = ls_login.ws_status;
	ws_message_local = ls_login.ws_message;
	
	// Proceeds unless validated is exactly false; a failed login skips to the else branch near the
	// end, which copies the login status and message.
	if( !(bool)( loginvalidated == new PBBoolean( false ) ) ) {
		//Now get the animal attached to the property.
		as_db_connection = PBSystemFunctions.PBClone( this.ws_connect_prop_sys() );
		
		// A status of 0 means the property connection is usable; the animal query later runs on
		// proptransobj, so it is reached only when this is 0.
		ws_status_prop_local = as_db_connection.ws_status;
		
		// Any non-zero status is passed through, and the connection's own message is prefixed so
		// callers can tell it from a login error.
		if( !(bool)( ws_status_prop_local == new PBInt( 0 ) ) ) {
			au.ws_status = ws_status_prop_local;
			au.ws_message = new PBString( "Property Connection Error: " ) + as_db_connection.ws_message;
		} else {
		
			// A null or empty property_no skips both queries, and au is returned with no rows and
			// no status set here.
			if( !(bool)( ( PBSystemFunctions.IsNull( property_no ) | property_no == new PBString( "" ) ) ) ) {
				// REGDATE picks 09 Apr of this year or next from today's date: any month after
				// February gives next year, January gives this year, February before the 10th
				// gives this year, after the 13th gives next year, and the 10th to 13th depend on
				// a Monday comparison. Example: a day in March yields 09 Apr of the following
				// year, a day in January yields 09 Apr of the same year.
				datq_sql = new PBString( @"select 'REGDATE' = CASE WHEN Month(GETDATE()) > 2" );
				datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) " );
				datq_sql = datq_sql + new PBString( "WHEN Month(GETDATE()) < 2 " );
				datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) " );
				datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) < 10 ) " );
				datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) " );
				datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) > 13 ) " );
				datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) " );
				datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 " );
				// The expression adds 7 minus (days since day 7 mod 7) to 10 Feb of next year; day
				// 7 is a Monday, so this lands on the first Monday strictly after that 10 Feb.
				// Example: if 10 Feb is a Wednesday, the offset mod 7 is 2 and 5 days are added;
				// if it is a Monday, 7 days are added.
				datq_sql = datq_sql + new PBString( "AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) >= dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) " );
				datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) " );
				datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 " );
				datq_sql = datq_sql + new PBString( "AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) < dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) " );
				datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) \tEND" );
				// This cursor runs on the application's sqlca, not on the property connection used
				// for the animal query.
				cursor0 = new DBCursor( "__DBVARPrefix_my_cursor1", c__traveller.GetCurrentApplication().sqlsa );
				PBSQL.Prepare( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, datq_sql.Value, c__traveller.GetCurrentApplication().sqlca );
				if( cursor0 == null ) {
					cursor0 = new DBCursor( "__DBVARPrefix_my_cursor1", c__traveller.GetCurrentApplication().sqlsa );
				}
				// Opened with no bind values because the date query takes no parameters.
				PBSQL.OpenDynamically3( PBSession.CurrentSession.rtthis, cursor0, new DBStatement( "__DBVARPrefix_my_cursor1" ), null );
				reg_date_values = new IPBValue[] {current_reg_date_local};
				// Fetch writes into the array slots rather than into the local, so the value is
				// read back from slot 0 on the next line.
				PBSQL.Fetch( PBSession.CurrentSession.rtthis, cursor0, new DBStatement( new DBOutputVarInfo[] {new DBOutputVarInfo( false )}, DBFetchDirection.Next ), new PBDataType[] {PBDataType.String}, reg_date_values );
				current_reg_date_local = (PBString) reg_date_values[0];
				// Only the first row is read; the query returns one row of one column.
				PBSQL.Close( PBSession.CurrentSession.rtthis, cursor0 );
				// A null date or one that parses to the year 1900 diverts to the else branch;
				// PowerBuilder's Date yields 1900-01-01 for text it cannot convert, so this also
				// catches an unparseable result.
				if( !(bool)( PBSystemFunctions.IsNull( current_reg_date_local ) | PBSystemFunctions.Year( PBSystemFunctions.Date( current_reg_date_local ) ) == new PBInt( 1900 ) ) ) {
					// Formatted as yyyy-mm-dd in the SQL below so it can be compared with
					// licence_expiry_date as a literal.
					animal_reg_date_local = PBSystemFunctions.DateTime( current_reg_date_local );
					// STAGE is REGISTERED only when an Active animal's expiry equals the current
					// registration date; Active animals with any other or an empty expiry are
					// UNREGISTERED, Lapsed and RegEnquiry map to their own labels, and anything
					// else is UNKNOWN.
					datq_sql = new PBString( "SELECT DISTINCT 'STATUS' = UPPER(RTRIM([disposal_desc])) " ) + new PBString( ", 'STAGE' = CASE WHEN (RTRIM([disposal_desc]) = 'Active' And [licence_expiry_date] = '" ) + PBSystemFunctions.String( animal_reg_date_local, new PBString( "yyyy-mm-dd" ) ) + new PBString( "') THEN 'REGISTERED' " ) + new PBString( "ELSE CASE WHEN ([disposal_desc] = 'Active' And ISNULL([licence_expiry_date], '') = '') THEN 'UNREGISTERED' " ) + new PBString( "ELSE CASE WHEN (RTRIM([disposal_desc]) = 'Active' And [licence_expiry_date] <> '" ) + PBSystemFunctions.String( animal_reg_date_local, new PBString( "yyyy-mm-dd" ) ) + new PBString( "') THEN 'UNREGISTERED' " ) + new PBString( "ELSE CASE WHEN ([disposal_desc] = 'Lapsed' ) THEN 'LAPSED' " ) + new PBString( "ELSE CASE WHEN Disposal_Desc = 'RegEnquiry'THEN 'REGENQUIRY' " ) + new PBString( "ELSE 'UNKNOWN' " ) + new PBString( "END END END END END" );
					datq_sql = datq_sql + new PBString( ", 'Animal Type' = UPPER(RTRIM([animal_type])) " );
					datq_sql = datq_sql + new PBString( ", 'DOB' = aniMaster.[date_of_birth] " );
					datq_sql = datq_sql + new PBString( ", 'License Expire' = licence_expiry_date " );
					datq_sql = datq_sql + new PBString( ", 'Date first Licenced' = date_first_licenced " );
					datq_sql = datq_sql + new PBString( ", 'NO' = RTRIM(CAST([animal_ctr] AS VARCHAR(12))) " );
					datq_sql = datq_sql + new PBString( ", 'ANIMAL NAME' = UPPER(ISNULL([animal_name], 'N/A')) " );
					datq_sql = datq_sql + new PBString( ", 'BREED' = UPPER(RTRIM(ISNULL(anibreed.[Description], RTRIM(ISNULL([breed_desc], 'N/A'))))) " );
					datq_sql = datq_sql + new PBString( ", 'COLOUR' = UPPER(RTRIM(ISNULL(anicolour.[Description], RTRIM(ISNULL([colour_desc], 'N/A'))))) " );
					datq_sql = datq_sql + new PBString( ", 'DESCRIPTION' = UPPER(RTRIM(ISNULL(aniMaster.[description], 'N/A'))) " );
					// DATEDIFF(YEAR) counts calendar-year boundaries, not full years, so an animal
					// born on 31 December shows 1 on the next 1 January; a null date of birth
					// yields 0.
					datq_sql = datq_sql + new PBString( ", 'AGE' = CAST(DATEDIFF(YEAR, ISNULL(aniMaster.[date_of_birth], GETDATE()),GETDATE()) AS VARCHAR(2)) " );
					datq_sql = datq_sql + new PBString( ", 'CLASS' = UPPER(RTRIM(ISNULL(aniclass.[Description], RTRIM(ISNULL([animal_class], 'N/A'))))) " );
					// Repeats the registration-date CASE from the first query so each row carries
					// the same date as text.
					datq_sql = datq_sql + new PBString( ", 'REGDATE' = CASE WHEN Month(GETDATE()) > 2 " );
					datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) " );
					datq_sql = datq_sql + new PBString( "WHEN Month(GETDATE()) < 2" );
					datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) " );
					datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) < 10 ) " );
					datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) " );
					datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) > 13 ) " );
					datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) " );
					datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 " );
					datq_sql = datq_sql + new PBString( "AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) >= dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) " );
					datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)), 106) " );
					datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 " );
					datq_sql = datq_sql + new PBString( "AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) < dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) " );
					datq_sql = datq_sql + new PBString( "THEN CONVERT(VARCHAR(11), '09 Apr ' + CAST(YEAR(DATEADD(YY, 0, GETDATE())) AS VARCHAR(4)), 106) " );
					datq_sql = datq_sql + new PBString( "END " );
					// RENEWALPERIOD follows the same branches as REGDATE: 'True' wherever REGDATE
					// picks next year's date and 'False' wherever it picks this year's.
					datq_sql = datq_sql + new PBString( ", 'RENEWALPERIOD' = CASE WHEN Month(GETDATE()) > 2 THEN 'True' " );
					datq_sql = datq_sql + new PBString( "WHEN Month(GETDATE()) < 2 THEN 'False' " );
					datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) < 10 ) THEN 'False' " );
					datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) > 13 ) THEN 'True' " );
					datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 " );
					datq_sql = datq_sql + new PBString( "AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) >= dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) " );
					datq_sql = datq_sql + new PBString( "THEN 'True' " );
					datq_sql = datq_sql + new PBString( "WHEN (Month(GETDATE()) = 2 AND Day(GETDATE()) >= 10 AND Day(GETDATE()) <= 13 " );
					datq_sql = datq_sql + new PBString( "AND DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) < dateadd(dd,-datediff(dd,6+ 1,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))))%7+7,CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)))) ) " );
					datq_sql = datq_sql + new PBString( "THEN 'False' " );
					datq_sql = datq_sql + new PBString( "END " );
					datq_sql = datq_sql + new PBString( ", 'DESEXED' = CASE WHEN aniMaster.desexed = 'Y' THEN 'YES' ELSE 'NO' END " );
					// Style 106 returns the expiry as day, abbreviated month and year text; the
					// raw date also comes back in the 'License Expire' column.
					datq_sql = datq_sql + new PBString( ", 'LICENCE EXPIRY DATE' = CONVERT(VARCHAR(11), aniMaster.licence_expiry_date, 106) " );
					datq_sql = datq_sql + new PBString( ", 'CHIP NO' =RTRIM(ISNULL(animaster.[chip_no], 'N/A')) " );
					datq_sql = datq_sql + new PBString( ", 'SURNAME' = UPPER(nucname.name), 'Given Name' = UPPER(nucname.given_names), 'MOBILE' = ISNULL(nucname.mobile_phone, ''), 'eMAIL' = ISNULL(nucname.email_address, '') " );
					datq_sql = datq_sql + new PBString( ", 'PROP KEY' = aniprop.key2, 'OWNER KEY' = aniowner.key2  " );
					// Always 09 Apr of next year, whatever today's date is, and built by plain
					// concatenation rather than CONVERT.
					datq_sql = datq_sql + new PBString( ", 'NEXT REGISTRATION DATE' = '09 Apr ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4)) " );
					// Same first-Monday expression as in the REGDATE CASE, returned here as style
					// 106 text.
					datq_sql = datq_sql + new PBString( ", 'FIRST MONDAY AFTER NEXT ROLLOWVER DATE' = CONVERT(VARCHAR(11), dateadd(dd,-datediff(dd,6+ 1, CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))) )%7+7, CONVERT(DATETIME,'10 Feb ' + CAST(YEAR(DATEADD(YY, 1, GETDATE())) AS VARCHAR(4))) ), 106) " );
					datq_sql = datq_sql + new PBString( ", 'TODAY' = CONVERT(VARCHAR(11), GETDATE(), 106) " );
					datq_sql = datq_sql + new PBString( "FROM aniMaster " );
					// nucAssociation is joined twice: aniprop links the animal to the property and
					// aniowner links it to the owner's name record; the association_type filters
					// in the WHERE clause tell the two apart.
					datq_sql = datq_sql + new PBString( "INNER JOIN nucAssociation aniprop ON aniMaster.animal_ctr = aniprop.key1 " );
					datq_sql = datq_sql + new PBString( "INNER JOIN nucproperty ON aniprop.KEY2 = nucproperty.property_no " );
					datq_sql = datq_sql + new PBString( "INNER JOIN nucAssociation AS aniowner ON aniMaster.animal_ctr = aniowner.key1 " );
					datq_sql = datq_sql + new PBString( "INNER JOIN nucname ON aniowner.key2 = nucname.name_ctr " );
					// Descriptor lookups are LEFT JOINs so that an animal with no matching
					// description still appears; the select falls back to the raw code, then to
					// 'N/A'.
					datq_sql = datq_sql + new PBString( "LEFT JOIN nucDescriptor anibreed on anibreed.descriptor_type =  '#ANIBRD   ' and anibreed.descriptor_value = [breed_desc] " );
					datq_sql = datq_sql + new PBString( "LEFT JOIN nucDescriptor anicolour on anicolour.descriptor_type = '#ANICLR   ' and anicolour.descriptor_value = [colour_desc] " );
					datq_sql = datq_sql + new PBString( "LEFT JOIN nucDescriptor aniclass on aniclass.descriptor_type = '#ANICLS   ' and aniclass.descriptor_value = [animal_class] " );
					// The single placeholder is bound to property_no when the cursor is opened.
					datq_sql = datq_sql + new PBString( "WHERE aniprop.key2 = ? " ) + new PBString( "and " );
					datq_sql = datq_sql + new PBString( "(aniowner.association_type = 'aniowner' AND aniprop.association_type = 'aniprop' " );
					datq_sql = datq_sql + new PBString( "AND RTRIM([disposal_desc]) IN ( 'Active', 'Lapsed', 'RegEnquiry' ) " );
					// Only associations with no end date count, so past owners and past properties
					// are excluded; DISTINCT removes repeated rows from the joins.
					datq_sql = datq_sql + new PBString( "AND aniowner.date_ended Is Null AND aniprop.date_ended Is Null )" );
					cursor1 = new DBCursor( "__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa );
					// Prepared against proptransobj, so the fetch loop checks proptransobj.SQLCode
					// rather than sqlca.
					PBSQL.Prepare( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, datq_sql.Value, proptransobj );
					if( cursor1 == null ) {
						cursor1 = new DBCursor( "__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa );
					}
					PBSQL.OpenDynamically3( PBSession.CurrentSession.rtthis, cursor1, new DBStatement( "__DBVARPrefix_c1" ), new IPBValue[] {property_no} );
					do {
						// The order of these 27 locals must match the SELECT column order and the
						// type list in the fetch; adding or moving a column means changing all
						// three together.
						animal_values = new IPBValue[] {animal_status_local, animal_stage_local, animal_type_local, dob_local, licence_expire_local, 
						date_first_licenced_local, animal_no_local, animal_name_local, breed_desc_local, colour_desc_local, animal_description_local, animal_age_local, animal_class_local, reg_date_local, renewal_desc_local, desexed_local, licence_expiry_local, chip_no_local, owner_surname_local, owner_given_names_local, owner_mobile_local, owner_email_local, property_no_local, owner_key_local, next_reg_date_local, first_mon_after_next_roll_local, date_today_local};
						// Types by position: three strings, three datetimes for date of birth,
						// licence expiry and first licensed, sixteen strings, two longs for the
						// property and owner keys, then three strings.
						PBSQL.Fetch( PBSession.CurrentSession.rtthis, cursor1, new DBStatement( new DBOutputVarInfo[] {new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false ), new DBOutputVarInfo( false )}, DBFetchDirection.Next ), new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime, PBDataType.DateTime, PBDataType.DateTime, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, animal_values );
						animal_status_local = (PBString) animal_values[0];
						animal_stage_local = (PBString) animal_values[1];
						animal_type_local = (PBString) animal_values[2];
						dob_local = (PBDateTime) animal_values[3];
						licence_expire_local = (PBDateTime) animal_values[4];
						date_first_licenced_local = (PBDateTime) animal_values[5];
						animal_no_local = (PBString) animal_values[6];
						animal_name_local = (PBString) animal_values[7];
						breed_desc_local = (PBString) animal_values[8];
						colour_desc_local = (PBString) animal_values[9];
						animal_description_local = (PBString) animal_values[10];
						animal_age_local = (PBString) animal_values[11];
						animal_class_local = (PBString) animal_values[12];
						reg_date_local = (PBString) animal_values[13];
						renewal_desc_local = (PBString) animal_values[14];
						desexed_local = (PBString) animal_values[15];
						licence_expiry_local = (PBString) animal_values[16];
						chip_no_local = (PBString) animal_values[17];
						owner_surname_local = (PBString) animal_values[18];
						owner_given_names_local = (PBString) animal_values[19];
						owner_mobile_local = (PBString) animal_values[20];
						owner_email_local = (PBString) animal_values[21];
						// Property and owner keys arrive as longs and are turned into strings when
						// stored on the entry.
						property_no_local = (PBLong) animal_values[22];
						owner_key_local = (PBLong) animal_values[23];
						next_reg_date_local = (PBString) animal_values[24];
						first_mon_after_next_roll_local = (PBString) animal_values[25];
						date_today_local = (PBString) animal_values[26];
						// SQLCode 0 means a row was fetched; at the end of the result set or on an
						// error nothing is appended and the loop ends.
						if( (bool)( proptransobj.SQLCode == new PBInt( 0 ) ) ) {
							// The count is raised once before the writes, so every assignment
							// below goes through Extend with the same count and fills the same new
							// entry; text dates are converted with DateTime, and the date of birth
							// keeps only its date part.
							ws_animcount = ws_animcount + new PBInt( 1 );
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).animal_no = animal_no_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).animal_type = animal_type_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).age = animal_age_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).status = animal_status_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).animal_name = animal_name_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).desexed = desexed_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).breed = breed_desc_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).colour = colour_desc_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).chip_no = chip_no_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).owner_name = owner_given_names_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).owner_surname = owner_surname_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).owner_mobile = owner_mobile_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).owner_email = owner_email_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).property_no = PBSystemFunctions.String( property_no_local );
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).@class = animal_class_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).stage = animal_stage_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).description = animal_description_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).reg_date = PBSystemFunctions.DateTime( reg_date_local );
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).owner_key = PBSystemFunctions.String( owner_key_local );
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).next_reg_date = PBSystemFunctions.DateTime( next_reg_date_local );
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).first_mon_after_next_roll = PBSystemFunctions.DateTime( first_mon_after_next_roll_local );
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).date_today = PBSystemFunctions.DateTime( date_today_local );
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).dob = PBSystemFunctions.Date( dob_local );
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).license_expiry_date = licence_expire_local;
							((c__animal_details) au.animal_dets[au.animal_dets.Extend((int) ws_animcount)]).date_first_licenced = date_first_licenced_local;
						}
					} while ( !(bool)( proptransobj.SQLCode != new PBInt( 0 ) ) );
					// The cursor is closed after the loop however it ended.
					PBSQL.Close( PBSession.CurrentSession.rtthis, cursor1 );
				} else {
					// Reached when the registration date fetched above is null or parses to 1900;
					// no animal query is run on this path.
					au.ws_status = new PBInt( -1 );
					au.ws_message = new PBString( "Error - Please provide a property no" );
				}
			}
		}
	} else {
		// A failed login returns its own status and message unchanged, with no database work done.
		au.ws_status = ws_status_local;
		au.ws_message = ws_message_local;
	}
	// ws_message_local only ever holds the login message; Pos is case-sensitive and returns 0 when
	// "database" is absent.
	ll_pos = PBSystemFunctions.Pos( ws_message_local, new PBString( "database" ) );
	if( (bool)( ll_pos == new PBInt( 0 ) ) ) {
		// Runs on every path, successful or not, whenever the login message does not contain
		// "database".
		PBSQL.Stop( PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca );
	}
	// Returned with the rows found, or with the status and message from the first failing step.
	return au;
}
}
