/*
 * Looks up one animal by its identifier and returns it as a list with at most one entry. It first
 * checks the caller's credentials with c__f_check_login.f_check_login, then connects through
 * ws_connect_prop_sys. Only if both succeed does it build and run a single SELECT through a cursor
 * on proptransobj, fetch one row and map its 21 string columns onto a c__animal_details record.
 * Status and message fields on the returned c__animal_list carry any login or connection failure
 * back to the caller.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_traveller : PBNonVisualObject
{
	/// <summary>
	/// Published as a public function; returns animallist on every path, so callers must read
	/// ws_status and ws_message to tell an empty result from a failure.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction("ws_get_animal_details", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__animal_list ws_get_animal_details(PBString user_id, PBString password, PBLong animal_id)
	{
		PBLong ws_status = PBLong.DefaultValue;
		PBLong db_status = PBLong.DefaultValue;
		// Starts at zero and is incremented once per stored record, so it doubles as the array
		// index passed to Extend.
		PBLong counter = PBLong.DefaultValue;
		PBLong pos = PBLong.DefaultValue;
		PBString ws_message = PBString.DefaultValue;
		PBString animal_no = PBString.DefaultValue;
		PBString animal_type = PBString.DefaultValue;
		PBString licence_no = PBString.DefaultValue;
		PBString dob = PBString.DefaultValue;
		PBString age = PBString.DefaultValue;
		PBString status = PBString.DefaultValue;
		PBString animal_name = PBString.DefaultValue;
		PBString desexed = PBString.DefaultValue;
		PBString breed = PBString.DefaultValue;
		PBString colour = PBString.DefaultValue;
		PBString @class = PBString.DefaultValue;
		PBString gender = PBString.DefaultValue;
		PBString chip_no = PBString.DefaultValue;
		PBString owner_surname = PBString.DefaultValue;
		PBString owner_given = PBString.DefaultValue;
		PBString title = PBString.DefaultValue;
		PBString owner_home_phone = PBString.DefaultValue;
		PBString owner_mobile = PBString.DefaultValue;
		PBString owner_work_phone = PBString.DefaultValue;
		PBString property_no = PBString.DefaultValue;
		PBString address = PBString.DefaultValue;
		// Holds the dynamic SELECT text; the animal_id filter is appended to it before it is
		// prepared.
		PBString sqlstat = PBString.DefaultValue;
		PBString owner_name = PBString.DefaultValue;
		PBBoolean validated = PBBoolean.DefaultValue;
		// The result objects are created up front so each branch below can set fields on
		// animallist without a null check.
		c__login_result login = (c__login_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result)); c__animal_details animalrec = (c__animal_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__animal_details)); c__animal_list animallist = (c__animal_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__animal_list)); c__db_connection_result result = (c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result)); DBCursor c1 = null;
		// The login result is cloned before its validated, ws_status and ws_message fields are
		// read into locals used by the branches below.
		login = (c__login_result)PBSystemFunctions.PBClone((PBPowerObject)c__f_check_login.f_check_login(user_id, password));
		validated = login.validated;
		ws_status = login.ws_status;
		ws_message = login.ws_message;
		// On a failed login only the status and message are copied, so the list comes back with no
		// animal entries and no database work is done.
		if ((bool)(validated == new PBBoolean(false)))
		{
			animallist.ws_status = ws_status;
			animallist.ws_message = ws_message;
		}
		else
		{
			// A ws_status of zero from the connection helper is the only case that runs the query;
			// any other value is passed straight through to the caller.
			result = (c__db_connection_result)PBSystemFunctions.PBClone((PBPowerObject)ws_connect_prop_sys());
			db_status = result.ws_status;
			if ((bool)(db_status == (PBLong)new PBInt(0)))
			{
				// Every join is a left outer join, so the animal row is still returned when it has
				// no current owner or property, leaving those columns null. Both associations need
				// date_ended is null. DOB falls back to 0, which SQL Server turns into 1900-01-01.
				// Age is a datediff in years, which counts year boundaries rather than full
				// birthdays. Each address CASE adds a part only when it is non-empty or non-zero.
				// For example, unit_no 3 and house_no 12 give "3/12". A street name and locality
				// follow when street_no is above 1; otherwise address_detail is used. LTRIM
				// removes the leading space.
				sqlstat = "select " +
				            "\'Animal No\' = animal_ctr, " + "\'Animal Type\' = animal_type, " +
				            "\'Licence No\' = ISNULL(licence_no, \'\'), " + "\'DOB\' = ISNULL(ani.date_of_birth, 0), " +
				            "\'Age\' = ISNULL(datediff(Year, ani.date_of_birth, getdate()), 0) " + ", \'Status\' = disposal_desc, " + "\'Animal Name\' = animal_name, " + "\'DeSexed\' = desexed, " + "\'Breed\' = brd.description, " + "\'Colour\' = clr.description, " + "\'Class\' = cla.description " + ", \'Gender\' = (case ani.gender when \'M\' then \'Male\' when \'F\' then \'Female\' else Null end) " + ", \'Chip No\' =  ISNULL(chip_no, \'\') " + ", \'Owner Surname\' = n.name, " + "\'Owner Given\' = n.given_names, " + "\'Title\' = n.title_desc, " + "\'Home Phone\' = n.home_phone, " + "\'Mobile\' = n.mobile_phone, " + "\'Work Phone\' = n.work_phone " + ", \'Property No\' = ap.key2 " + ",\'Address\' = LTRIM((case when isnull(property_name,\'\') <> \'\' then rtrim(isnull(property_name,\'\')) + \' \' else \'\' end) + " + " (case when isnull(floor_desc,\'\') <> \'\' then rtrim(floor_desc) + \' \' else \'\' end) + " + " (case when isnull(floor_no,0) <> 0 then convert(varchar(10),floor_no) else \'\' end) + " + " (case when isnull(floor_suffix,\'\') <> \'\' then floor_suffix else \'\' end) + " + " (case when isnull(floor_no_to,0) <> 0 then \'-\' + convert(varchar(10),floor_no_to) else \'\' end) + " + " (case when isnull(floor_suffix_to,\'\') <> \'\' then floor_suffix_to + \' \' " + "\t\t\t\t\t\t\t\t\t\t  when isnull(floor_suffix_to,\'\') = \'\' and isnull(floor_no_to,0) <> 0  then \' \' else \'\' end) + " + " (case when isnull(floor_no,0) <> 0 then \' \' else \'\' end) + " + " (case when isnull(unit_desc,\'\') <> \'\' then rtrim(unit_desc) + \' \' else \'\' end) + " + " (case when isnull(unit_no,0) <> 0 then convert(varchar(10),unit_no) else \'\' end) + " + " (case when isnull(unit_no_suffix,\'\') <> \'\' then unit_no_suffix else \'\' end) + " + " (case when isnull(unit_no_to,0) <> 0 then \'-\' + convert(varchar(10),unit_no_to) else \'\' end) + " + " (case when isnull(unit_no_to_suffix,\'\') <> \'\' then unit_no_to_suffix + \' \'  " + "\t\t\t\t\t\t\t\t\t\t  when isnull(unit_no_to_suffix,\'\') = \'\' and isnull(unit_no_to,0) <> 0  then \' \' else \'\' end) + " + " (case when isnull(unit_no,0) <> 0 then \'/\' else \'\' end) + " + " (case when isnull(house_no,0) <> 0 then convert(varchar(10),house_no) else \'\' end) + " + " (case when isnull(house_no_suffix,\'\') <> \'\' then house_no_suffix else \'\' end) + " + " (case when isnull(house_no_to,0) <> 0 then \'-\' + convert(varchar(10),house_no_to) else \'\' end) + " + " (case when isnull(house_no_to_suffix,\'\') <> \'\' then house_no_to_suffix else \'\' end) + " + " (case when a.street_no > 1 then \' \' + rtrim(isnull(s.street_name,\'\')) + \', \' + rtrim(isnull(l.locality_name,\'\')) else rtrim(isnull(a.address_detail,\'\')) end) + " + " (case when isnull(a.locality_name,\'\') <> \'\' then \', \' + rtrim(a.locality_name) else \'\' end)) " + " from animaster ani with (nolock) " + " left outer join nucassociation ap with (nolock) on ap.key1 = animal_ctr and ap.association_type = \'aniprop\' and ap.date_ended is null " + " left outer join nucaddress a with (nolock) on property_no = ap.key2 " + " left outer join nucstreet s with (nolock) on s.street_no = a.street_no " + " left outer join nuclocality l with (nolock) on l.locality_ctr = s.locality_ctr " + " left outer join nucdescriptor clr with (nolock) ON clr.descriptor_type = \'#aniclr\' AND clr.descriptor_value = colour_desc " + " left outer join nucdescriptor brd with (nolock) ON brd.descriptor_type = \'#anibrd\' AND brd.descriptor_value = breed_desc " + " left outer join nucdescriptor cla with (nolock) ON cla.descriptor_type = \'#anicls\' AND cla.descriptor_value = animal_class " + " left outer join nucassociation ao with (nolock) on ao.key1 = animal_ctr and ao.association_type = \'aniowner\' and ao.date_ended is null " + " left outer join nucname n with (nolock) on ao.key2 = n.name_ctr ";
				// The numeric animal_id is turned into text and joined onto the WHERE clause, so
				// the query matches at most the one animal with that animal_ctr.
				sqlstat += " where ani.animal_ctr = " + (PBSystemFunctions.String(animal_id));
				c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				
				// The statement is prepared against proptransobj through the application's sqlsa,
				// which is the same SQL area the cursor c1 was built on.
				PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlsa, sqlstat.Value, this.proptransobj);
				if (c1 == null)
				{
					c1 = new DBCursor("__DBVARPrefix_c1", c__traveller.GetCurrentApplication().sqlsa);
				}
				
				// Opening the cursor runs the prepared SELECT; the output descriptors below must
				// line up one-to-one with its 21 columns.
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
				DBOutputVarInfo __DBOF_c_1_0 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_1 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_2 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_3 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_4 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_5 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_6 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_7 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_8 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_9 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_10 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_11 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_12 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_13 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_14 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_15 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_16 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_17 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_18 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_19 = new DBOutputVarInfo(false);
				DBOutputVarInfo __DBOF_c_1_20 = new DBOutputVarInfo(false);
				// Slot order here must follow the SELECT column order exactly. Adding or removing
				// a column means changing this array, the descriptor list, the type array and the
				// read-back block together.
				IPBValue[] __DBTEMP_c_1 = new IPBValue[21];
				__DBTEMP_c_1[0] = animal_no;
				__DBTEMP_c_1[1] = animal_type;
				__DBTEMP_c_1[2] = licence_no;
				__DBTEMP_c_1[3] = dob;
				__DBTEMP_c_1[4] = age;
				__DBTEMP_c_1[5] = status;
				__DBTEMP_c_1[6] = animal_name;
				__DBTEMP_c_1[7] = desexed;
				__DBTEMP_c_1[8] = breed;
				__DBTEMP_c_1[9] = colour;
				__DBTEMP_c_1[10] = @class;
				__DBTEMP_c_1[11] = gender;
				__DBTEMP_c_1[12] = chip_no;
				__DBTEMP_c_1[13] = owner_surname;
				__DBTEMP_c_1[14] = owner_given;
				__DBTEMP_c_1[15] = title;
				__DBTEMP_c_1[16] = owner_home_phone;
				__DBTEMP_c_1[17] = owner_mobile;
				__DBTEMP_c_1[18] = owner_work_phone;
				__DBTEMP_c_1[19] = property_no;
				__DBTEMP_c_1[20] = address;
				DBStatement fetch_c_1 = new DBStatement(new DBOutputVarInfo[] {__DBOF_c_1_0, __DBOF_c_1_1, __DBOF_c_1_2, __DBOF_c_1_3, __DBOF_c_1_4, __DBOF_c_1_5, __DBOF_c_1_6, __DBOF_c_1_7, __DBOF_c_1_8, __DBOF_c_1_9, __DBOF_c_1_10, __DBOF_c_1_11, __DBOF_c_1_12, __DBOF_c_1_13, __DBOF_c_1_14, __DBOF_c_1_15, __DBOF_c_1_16, __DBOF_c_1_17, __DBOF_c_1_18, __DBOF_c_1_19, __DBOF_c_1_20}, DBFetchDirection.Next);
				// Every column is fetched as a string, including Age and DOB, and conversions are
				// done afterwards in PowerScript.
				PBDataType[] __DBTYPE_c_1 = new PBDataType[21];
				__DBTYPE_c_1[0] = PBDataType.String;
				__DBTYPE_c_1[1] = PBDataType.String;
				__DBTYPE_c_1[2] = PBDataType.String;
				__DBTYPE_c_1[3] = PBDataType.String;
				__DBTYPE_c_1[4] = PBDataType.String;
				__DBTYPE_c_1[5] = PBDataType.String;
				__DBTYPE_c_1[6] = PBDataType.String;
				__DBTYPE_c_1[7] = PBDataType.String;
				__DBTYPE_c_1[8] = PBDataType.String;
				__DBTYPE_c_1[9] = PBDataType.String;
				__DBTYPE_c_1[10] = PBDataType.String;
				__DBTYPE_c_1[11] = PBDataType.String;
				__DBTYPE_c_1[12] = PBDataType.String;
				__DBTYPE_c_1[13] = PBDataType.String;
				__DBTYPE_c_1[14] = PBDataType.String;
				__DBTYPE_c_1[15] = PBDataType.String;
				__DBTYPE_c_1[16] = PBDataType.String;
				__DBTYPE_c_1[17] = PBDataType.String;
				__DBTYPE_c_1[18] = PBDataType.String;
				__DBTYPE_c_1[19] = PBDataType.String;
				__DBTYPE_c_1[20] = PBDataType.String;
				// Only one Fetch is issued, so any further rows from the cursor would be ignored;
				// the fetched values are written into the __DBTEMP_c_1 slots.
				PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1, fetch_c_1, __DBTYPE_c_1, __DBTEMP_c_1);
				// The locals are reloaded from the array because Fetch fills the array entries,
				// not the original variables.
				animal_no = (PBString)(__DBTEMP_c_1[0]);
				animal_type = (PBString)(__DBTEMP_c_1[1]);
				licence_no = (PBString)(__DBTEMP_c_1[2]);
				dob = (PBString)(__DBTEMP_c_1[3]);
				age = (PBString)(__DBTEMP_c_1[4]);
				status = (PBString)(__DBTEMP_c_1[5]);
				animal_name = (PBString)(__DBTEMP_c_1[6]);
				desexed = (PBString)(__DBTEMP_c_1[7]);
				breed = (PBString)(__DBTEMP_c_1[8]);
				colour = (PBString)(__DBTEMP_c_1[9]);
				@class = (PBString)(__DBTEMP_c_1[10]);
				gender = (PBString)(__DBTEMP_c_1[11]);
				chip_no = (PBString)(__DBTEMP_c_1[12]);
				owner_surname = (PBString)(__DBTEMP_c_1[13]);
				owner_given = (PBString)(__DBTEMP_c_1[14]);
				title = (PBString)(__DBTEMP_c_1[15]);
				owner_home_phone = (PBString)(__DBTEMP_c_1[16]);
				owner_mobile = (PBString)(__DBTEMP_c_1[17]);
				owner_work_phone = (PBString)(__DBTEMP_c_1[18]);
				property_no = (PBString)(__DBTEMP_c_1[19]);
				address = (PBString)(__DBTEMP_c_1[20]);
				// SQLCode is captured before Close so that the test below reflects the fetch, not
				// the close. In PowerBuilder 0 means a row was read and 100 means none was found.
				PBLong fetch_status = this.proptransobj.SQLCode;
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
				// When no row matched, or the fetch failed, the list is returned empty and
				// ws_status is left at its default.
				if ((bool)(fetch_status == (PBLong)new PBInt(0)))
				{
					animalrec.animal_no = animal_no;
					// Most text columns are trimmed; animal_no, property_no and address are copied
					// as fetched.
					animalrec.animal_type = PBSystemFunctions.Trim(animal_type);
					animalrec.licence_no = PBSystemFunctions.Trim(licence_no);
					// DOB is converted from its string form with Date; a missing birth date
					// arrives as the 1900 default set in the query.
					animalrec.dob = PBSystemFunctions.Date(dob);
					animalrec.age = PBSystemFunctions.Trim(age);
					animalrec.status = PBSystemFunctions.Trim(status);
					animalrec.animal_name = PBSystemFunctions.Trim(animal_name);
					animalrec.desexed = PBSystemFunctions.Trim(desexed);
					animalrec.breed = PBSystemFunctions.Trim(breed);
					animalrec.colour = PBSystemFunctions.Trim(colour);
					animalrec.@class = PBSystemFunctions.Trim(@class);
					animalrec.gender = PBSystemFunctions.Trim(gender);
					animalrec.chip_no = PBSystemFunctions.Trim(chip_no);
					// The owner columns come from a left join and can be null. In PowerScript,
					// concatenating a null makes the whole result null, so each part is blanked
					// first.
					if ((bool) PBSystemFunctions.IsNull(owner_surname))
					{
						owner_surname = "";
					}
					
					if ((bool) PBSystemFunctions.IsNull(owner_given))
					{
						owner_given = "";
					}
					
					if ((bool) PBSystemFunctions.IsNull(title))
					{
						title = "";
					}
					
					// Trim only strips the ends. With title "Mr", an empty given name and surname
					// "Smith", the result is "Mr  Smith" with two inner spaces; all three empty
					// gives "".
					owner_name = PBSystemFunctions.Trim(title + " " + owner_given + " " + owner_surname);
					animalrec.owner_name = owner_name;
					animalrec.owner_home_phone = PBSystemFunctions.Trim(owner_home_phone);
					animalrec.owner_mobile = PBSystemFunctions.Trim(owner_mobile);
					animalrec.owner_work_phone = PBSystemFunctions.Trim(owner_work_phone);
					animalrec.property_no = property_no;
					animalrec.address = address;
					// With a single fetch, counter becomes 1, so the PBClone of the record is
					// placed at position 1 of animal_dets.
					counter++;
					((PBArray)(animallist.animal_dets))[animallist.animal_dets.Extend(counter)] = (c__animal_details)PBSystemFunctions.PBClone((PBPowerObject)animalrec);
				}
				
			}
			else
			{
				// The connection failure status and message replace anything from the login, since
				// the login had succeeded on this path.
				animallist.ws_status = result.ws_status;
				animallist.ws_message = result.ws_message;
			}
			
			// ws_message still holds the login message here. Stop on the application's sqlca runs
			// only when that text does not contain "database", whatever the connection result was.
			pos = PBSystemFunctions.Pos(ws_message, new PBString("database"));
			if ((bool)(pos == (PBLong)new PBInt(0)))
			{
				PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			}
			
		}
		
		// The same list object is returned from the failed-login, failed-connection, no-row and
		// found paths alike.
		return animallist;
	}
}
