/*
 * Looks up one animal by its identifier for a service call and returns it as a
 * c__external_data_details object whose field_name and data_value arrays hold matching label/value
 * pairs. Control runs in a fixed order: credentials are checked with f_check_login, then a
 * database connection is requested through ws_connect_prop_sys, then a single query is prepared,
 * opened, fetched once and closed, and the fetched columns are flattened into the two arrays. A
 * failed login or a non-zero connection status is reported through ws_status and ws_message on the
 * same returned object, and the query is skipped. After a validated login, sqlca is stopped unless
 * the login message contains "database".
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject {
	#region "User Functions"


	#region "f_function_declaration"

	/// <param name="user_id">String</param>
	/// <param name="password">String</param>
	/// <param name="search_type">String</param>
	/// <param name="search_id">String</param>	
	/// <returns>c__external_data_details</returns>
	[Sybase.PowerBuilder.PBFunctionAttribute(@"ws_get_external_data",Sybase.PowerBuilder.PBModifier.Public,Sybase.PowerBuilder.PBFunctionType.Function)]	
	public virtual c__external_data_details ws_get_external_data(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString search_type, Sybase.PowerBuilder.PBString search_id) {
		// Local Variables
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Status from the connection attempt; only 0 lets the query run, and any other value is
		// copied to the result with the connection's message.
		Sybase.PowerBuilder.PBLong db_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Shared position for both output arrays, starting at the PBLong default of 0; it is
		// incremented before each pair, so the first pair lands at 1 and the last at 19.
		Sybase.PowerBuilder.PBLong arr = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Result of searching the login message for "database"; 0 means the text was not found.
		Sybase.PowerBuilder.PBLong my_pos = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Holds the login check's message, not the connection's, and this is the text the final
		// "database" test reads.
		Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
		// Holds the SQL text built below; it is separate from the application's sqlsa, which is
		// the staging area handed to the cursor and to Prepare.
		Sybase.PowerBuilder.PBString sqlsa = Sybase.PowerBuilder.PBString.DefaultValue;
		// Fetch targets in the query's column order; each is a string because every column is
		// fetched as String, including the numeric counter, date and age.
		Sybase.PowerBuilder.PBString animal_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString animal_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString licence_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString animal_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString age = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString animal_status = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString date_of_birth = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString desexed = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString breed_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString colour_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString animal_class = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString gender = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString chip_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString owner_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString owner_given = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString owner_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString owner_home_phone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString owner_mobile = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString owner_work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString animal_address = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString property_number = Sybase.PowerBuilder.PBString.DefaultValue;
		// Built after the fetch from title, given names and surname; no query column supplies it.
		Sybase.PowerBuilder.PBString owner_name = Sybase.PowerBuilder.PBString.DefaultValue;
		// Copied from the login result and decides whether any database work happens.
		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		c__login_result login_result = ((c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)));
		// ws_results is returned on every path, so a failed login or connection still yields an
		// object carrying only ws_status and ws_message.
		c__external_data_details ws_results = ((c__external_data_details)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__external_data_details)));
		c__db_connection_result db_connection_result = ((c__db_connection_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result)));
		// Stays null unless the login is validated and the connection status is 0.
		Sybase.PowerBuilder.DB.DBCursor animal_cur = null;
		// Statements
		login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone((c__f_check_login.f_check_login(user_id,password)));
		// The login result is cloned first and its three fields read from the clone, so later
		// steps never touch the object f_check_login returned.
		validated = login_result.validated;
		ws_status = login_result.ws_status;
		ws_message = login_result.ws_message;
		// On a rejected login only the status and message are passed back; no connection is
		// attempted and sqlca is not stopped.
		if ((validated == new Sybase.PowerBuilder.PBBoolean(false))) {
			// Copies the login check's status code unchanged to the returned object.
			ws_results.ws_status = ws_status;
			ws_results.ws_message = ws_message;
		}
		else {
			// The connection result is cloned the same way; its status and message are kept for
			// the failure branch below.
			db_connection_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone((ws_connect_prop_sys()));
			db_status = db_connection_result.ws_status;
			// Status 0 is the only value treated as connected; any other value sends control to
			// the else branch, which returns the connection's status and message.
			if ((db_status == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
				// Left outer joins keep the animal row even when it has no current property link,
				// address, street, locality, descriptor or owner; the association joins accept
				// only links whose date_ended is null. Codes for colour, breed and class are
				// turned into text through nucdescriptor by type. ISNULL turns a missing licence
				// or chip number into an empty string and a missing birth date into 0, so the date
				// column is never null. Gender letters M and F become Male and Female; anything
				// else becomes null.
				sqlsa = (new Sybase.PowerBuilder.PBString(@"select 'Animal No' = animal_ctr, 'Animal Type' = animal_type, 'Licence No' = ISNULL(licence_no, ''), 'DOB' = ISNULL(ani.date_of_birth, 0), 'Age' = ISNULL(datediff(Year, ani.date_of_birth, getdate()), 0) ")
					+ new Sybase.PowerBuilder.PBString(@", 'Status' = disposal_desc, 'Animal Name' = animal_name, 'DeSexed' = desexed, 'Breed' = brd.description, 'Colour' = clr.description, 'Class' = cla.description ")
					+ new Sybase.PowerBuilder.PBString(@", 'Gender' = (case ani.gender when 'M' then 'Male' when 'F' then 'Female' else Null end) ")
					+ new Sybase.PowerBuilder.PBString(@", 'Chip No' =  ISNULL(chip_no, '') ")
					+ new Sybase.PowerBuilder.PBString(@", 'Owner Surname' = n.name, 'Owner Given' = n.given_names, 'Title' = n.title_desc, 'Home Phone' = n.home_phone, 'Mobile' = n.mobile_phone, 'Work Phone' = n.work_phone ")
					+ new Sybase.PowerBuilder.PBString(@", 'Property No' = ap.key2 ")
					+ new Sybase.PowerBuilder.PBString(@",'Address' = LTRIM((case when isnull(property_name,'') <> '' then rtrim(isnull(property_name,'')) + ' ' else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(floor_desc,'') <> '' then rtrim(floor_desc) + ' ' else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(floor_no,0) <> 0 then convert(varchar(10),floor_no) else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(floor_suffix,'') <> '' then floor_suffix else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(floor_no_to,0) <> 0 then '-' + convert(varchar(10),floor_no_to) else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(floor_suffix_to,'') <> '' then floor_suffix_to + ' ' ")
					+ new Sybase.PowerBuilder.PBString("\t\t\t\t\t\t\t\t\t\t  when isnull(floor_suffix_to,'') = '' and isnull(floor_no_to,0) <> 0  then ' ' else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(floor_no,0) <> 0 then ' ' else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(unit_desc,'') <> '' then rtrim(unit_desc) + ' ' else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(unit_no,0) <> 0 then convert(varchar(10),unit_no) else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(unit_no_suffix,'') <> '' then unit_no_suffix else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(unit_no_to,0) <> 0 then '-' + convert(varchar(10),unit_no_to) else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(unit_no_to_suffix,'') <> '' then unit_no_to_suffix + ' '  ")
					+ new Sybase.PowerBuilder.PBString("\t\t\t\t\t\t\t\t\t\t  when isnull(unit_no_to_suffix,'') = '' and isnull(unit_no_to,0) <> 0  then ' ' else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(unit_no,0) <> 0 then '/' else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(house_no,0) <> 0 then convert(varchar(10),house_no) else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(house_no_suffix,'') <> '' then house_no_suffix else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(house_no_to,0) <> 0 then '-' + convert(varchar(10),house_no_to) else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(house_no_to_suffix,'') <> '' then house_no_to_suffix else '' end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when a.street_no > 1 then ' ' + rtrim(isnull(s.street_name,'')) + ', ' + rtrim(isnull(l.locality_name,'')) else rtrim(isnull(a.address_detail,'')) end) + ")
					+ new Sybase.PowerBuilder.PBString(@" (case when isnull(a.locality_name,'') <> '' then ', ' + rtrim(a.locality_name) else '' end)) ")
					+ new Sybase.PowerBuilder.PBString(@" from animaster ani with (nolock) ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nucassociation ap with (nolock) on ap.key1 = animal_ctr and ap.association_type = 'aniprop' and ap.date_ended is null ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nucaddress a with (nolock) on property_no = ap.key2 ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nucstreet s with (nolock) on s.street_no = a.street_no ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nuclocality l with (nolock) on l.locality_ctr = s.locality_ctr ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nucdescriptor clr with (nolock) ON clr.descriptor_type = '#aniclr' AND clr.descriptor_value = colour_desc ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nucdescriptor brd with (nolock) ON brd.descriptor_type = '#anibrd' AND brd.descriptor_value = breed_desc ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nucdescriptor cla with (nolock) ON cla.descriptor_type = '#anicls' AND cla.descriptor_value = animal_class ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nucassociation ao with (nolock) on ao.key1 = animal_ctr and ao.association_type = 'aniowner' and ao.date_ended is null ")
					+ new Sybase.PowerBuilder.PBString(@" left outer join nucname n with (nolock) on ao.key2 = n.name_ctr "));
				// The search id is placed inside a quoted literal with each single quote doubled,
				// so an id of O'B becomes 'O''B'; a null id gives an empty literal and matches
				// animal_ctr = ''.
				sqlsa = (sqlsa + new Sybase.PowerBuilder.PBString(@" where ani.animal_ctr = '") + new Sybase.PowerBuilder.PBString((object.Equals(search_id, null) || search_id.Value == null) ? "" : search_id.Value.Replace("'", "''")) + new Sybase.PowerBuilder.PBString(@"'"));
				// The cursor is bound to the application's sqlsa staging area, which the next line
				// prepares with the built SQL text on proptransobj.
				animal_cur = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",c__traveller.GetCurrentApplication().sqlsa);
				// Prepare must come before Open, since the cursor reads its statement from the
				// staging area that Prepare fills.
				Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlsa,sqlsa.Value,proptransobj);
				// Re-creates the cursor if the reference is null, so Open always receives an
				// instance.
				if (object.Equals((animal_cur),null)) {
					animal_cur = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1",c__traveller.GetCurrentApplication().sqlsa);
				}
				// Opening runs the prepared statement; rows are then read from the cursor, not
				// returned here.
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,(animal_cur));
				// One slot per selected column, indexed in SELECT order: 0 is the animal number, 3
				// the birth date, 4 the age, 19 the property number and 20 the address. Changing
				// the SELECT list requires the same change here, in both arrays below and in the
				// copy-back block.
				Sybase.PowerBuilder.IPBValue[] sqlCachedFetch_c__ws_traveller_0 = new Sybase.PowerBuilder.IPBValue[21];
				// The current values of the target variables seed the slots; the fetch fills these
				// slots and the values are read back afterwards.
				sqlCachedFetch_c__ws_traveller_0[0] = animal_no;
				sqlCachedFetch_c__ws_traveller_0[1] = animal_type;
				sqlCachedFetch_c__ws_traveller_0[2] = licence_no;
				sqlCachedFetch_c__ws_traveller_0[3] = date_of_birth;
				sqlCachedFetch_c__ws_traveller_0[4] = age;
				sqlCachedFetch_c__ws_traveller_0[5] = animal_status;
				sqlCachedFetch_c__ws_traveller_0[6] = animal_name;
				sqlCachedFetch_c__ws_traveller_0[7] = desexed;
				sqlCachedFetch_c__ws_traveller_0[8] = breed_desc;
				sqlCachedFetch_c__ws_traveller_0[9] = colour_desc;
				sqlCachedFetch_c__ws_traveller_0[10] = animal_class;
				sqlCachedFetch_c__ws_traveller_0[11] = gender;
				sqlCachedFetch_c__ws_traveller_0[12] = chip_no;
				sqlCachedFetch_c__ws_traveller_0[13] = owner_surname;
				sqlCachedFetch_c__ws_traveller_0[14] = owner_given;
				sqlCachedFetch_c__ws_traveller_0[15] = owner_title;
				sqlCachedFetch_c__ws_traveller_0[16] = owner_home_phone;
				sqlCachedFetch_c__ws_traveller_0[17] = owner_mobile;
				sqlCachedFetch_c__ws_traveller_0[18] = owner_work_phone;
				sqlCachedFetch_c__ws_traveller_0[19] = property_number;
				sqlCachedFetch_c__ws_traveller_0[20] = animal_address;
				// Describes the 21 outputs, one descriptor per slot, and asks for the next row
				// from the cursor.
				Sybase.PowerBuilder.DB.DBStatement sqlCachedFetch_c__ws_traveller_0_s = new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
				new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next);
				// Every column is requested as a string, so the counter, the birth date and the
				// age all arrive as text.
				Sybase.PowerBuilder.PBDataType[] sqlCachedFetch_c__ws_traveller_0_t = new Sybase.PowerBuilder.PBDataType[21];
				sqlCachedFetch_c__ws_traveller_0_t[0] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[1] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[2] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[3] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[4] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[5] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[6] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[7] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[8] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[9] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[10] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[11] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[12] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[13] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[14] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[15] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[16] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[17] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[18] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[19] = Sybase.PowerBuilder.PBDataType.String;
				sqlCachedFetch_c__ws_traveller_0_t[20] = Sybase.PowerBuilder.PBDataType.String;
				// A single fetch reads only the first row; if the joins produce several rows, for
				// example from more than one open owner link, the rest are ignored.
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,animal_cur,sqlCachedFetch_c__ws_traveller_0_s,sqlCachedFetch_c__ws_traveller_0_t,sqlCachedFetch_c__ws_traveller_0);
				// Locals are reloaded from the slots because the fetched values live in the array,
				// not in the variables that seeded it.
				animal_no = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[0]);
				animal_type = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[1]);
				licence_no = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[2]);
				date_of_birth = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[3]);
				age = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[4]);
				animal_status = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[5]);
				animal_name = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[6]);
				desexed = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[7]);
				breed_desc = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[8]);
				colour_desc = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[9]);
				animal_class = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[10]);
				gender = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[11]);
				chip_no = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[12]);
				owner_surname = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[13]);
				owner_given = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[14]);
				owner_title = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[15]);
				owner_home_phone = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[16]);
				owner_mobile = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[17]);
				owner_work_phone = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[18]);
				property_number = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[19]);
				animal_address = (Sybase.PowerBuilder.PBString)(sqlCachedFetch_c__ws_traveller_0[20]);;
				// The fetch status is read from proptransobj before Close, so the value tested
				// below belongs to the fetch rather than to the close.
				Sybase.PowerBuilder.PBLong fetch_code = proptransobj.SQLCode;
				// The cursor is closed whether or not a row was found, so a later call can use the
				// same cursor name again.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,(animal_cur));
				// Only SQLCode 0 fills the arrays; any other code, including no matching row,
				// leaves both arrays empty and leaves ws_status and ws_message on the result
				// unset.
				if ((fetch_code == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
					// Null phone values are replaced with empty strings so each output slot
					// receives text and the later Trim works on a real string.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(owner_home_phone))) {
						owner_home_phone = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(owner_mobile))) {
						owner_mobile = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(owner_work_phone))) {
						owner_work_phone = new Sybase.PowerBuilder.PBString("");
					}
					// Every pair follows the same pattern: arr is advanced, then field_name and
					// data_value are written at that same position, so label and value always
					// share an index.
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Animal No");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = animal_no;
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Animal Type");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(animal_type);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Licence");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(licence_no);
					// The birth date arrives as text, is parsed with Date and reformatted as
					// day-month-year; a stored date that parses as 2015-03-07 is sent as
					// 07-03-2015.
					arr++;
					date_of_birth = Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBSystemFunctions.Date(date_of_birth)),new Sybase.PowerBuilder.PBString(@"dd-mm-yyyy"));
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Date of Birth");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = date_of_birth;
					// Age comes from datediff in years, which counts calendar year boundaries
					// crossed: a birth date of 2015-12-31 gives 1 on 2016-01-01; a missing birth
					// date gives 0.
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Age");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(age);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Animal Status");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(animal_status);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Animal Name");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(animal_name);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Desexed");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(desexed);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Breed");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(breed_desc);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Colour");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(colour_desc);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Class");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(animal_class);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Gender");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(gender);
					// This is the thirteenth pair; the next one is the combined owner name.
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Chip No");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(chip_no);
					// In PowerBuilder, joining a null string into a concatenation makes the whole
					// result null, so each name part is set to empty text before the owner name is
					// built.
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(owner_surname))) {
						owner_surname = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(owner_given))) {
						owner_given = new Sybase.PowerBuilder.PBString("");
					}
					if (Sybase.PowerBuilder.PBSystemFunctions.IsNull((Sybase.PowerBuilder.PBAny)(owner_title))) {
						owner_title = new Sybase.PowerBuilder.PBString("");
					}
					// The parts are joined with single spaces and trimmed; with an empty title,
					// given name A and surname B, " A B" becomes "A B".
					owner_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(owner_title + new Sybase.PowerBuilder.PBString(" ") + owner_given + new Sybase.PowerBuilder.PBString(" ") + owner_surname);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Owner Name");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(owner_name);
					// The home phone is labelled Owner Phone; null values were already turned into
					// empty text above.
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Owner Phone");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(owner_home_phone);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Owner Mobile");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(owner_mobile);
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Owner Work Phone");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(owner_work_phone);
					// The address is built in SQL from optional parts that each appear only when
					// set. With no property name or floor, unit 3, house 12 and a street number
					// above 1, it becomes "3/12 S, L", where S is the street and L the locality;
					// ", " plus the address's own locality name is appended when present. Street
					// numbers of 1 or less use the address detail text instead.
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Address");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = Sybase.PowerBuilder.PBSystemFunctions.Trim(animal_address);
					// Property No is the nineteenth and last pair; it comes from the property
					// association's key and is not trimmed.
					arr++;
					((Sybase.PowerBuilder.PBArray)ws_results.field_name)[ws_results.field_name.Extend((int)arr)] = new Sybase.PowerBuilder.PBString(@"Property No");
					((Sybase.PowerBuilder.PBArray)ws_results.data_value)[ws_results.data_value.Extend((int)arr)] = property_number;
				}
			}
			else {
				// On a failed connection the connection's own status and message are returned, and
				// the query is skipped.
				ws_results.ws_status = db_connection_result.ws_status;
				ws_results.ws_message = db_connection_result.ws_message;
			}
			// The test reads the login message in ws_message, not the connection message, and runs
			// after both the query and the connection-failure paths.
			my_pos = Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message,new Sybase.PowerBuilder.PBString(@"database"));
			// Pos returns 0 when "database" is absent, and only then is sqlca stopped; a login
			// message containing that word leaves sqlca as it is.
			if ((my_pos == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
				Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
			}
		}
		// The same object is returned on every path, holding either the pair arrays or a status
		// and message.
		return ws_results;
	}
	#endregion "Functions"

	#endregion "User Functions"

}
