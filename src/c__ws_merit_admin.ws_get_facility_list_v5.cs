/*
 * Returns the active facilities that match a name fragment or a numeric id, optionally narrowed by
 * facility type, after checking the caller's user id and password. A failed login only copies the
 * login status and message onto the result. Otherwise a second transaction is connected with the
 * application connection's settings. The main query runs as a dynamic cursor on the application
 * connection, while the officer and address lookups for each row run on the second transaction.
 * Each fetched row fills one reused detail object, which is cloned into the result array, and the
 * application connection is stopped at the end unless the login message contains "database".
 */
using Sybase.PowerBuilder;

[Sybase.PowerBuilder.PBGroupAttribute("ws_merit_admin", Sybase.PowerBuilder.PBGroupType.UserObject, "c:\\devt\\merit\\belnenor\\merit_admin_ws.pbl", null)]
public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Builds the facility query from the caller's filters, fetches rows until the application
	/// connection reports a non-zero SQL code, and enriches each row with an officer name and an
	/// address. The returned list is empty when login fails or nothing matches.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_facility_list_v5", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__facility_list ws_get_facility_list_v5(Sybase.PowerBuilder.PBString user_id,Sybase.PowerBuilder.PBString password,Sybase.PowerBuilder.PBString facility,Sybase.PowerBuilder.PBString facility_type)
	{
		// Holds the login status; it reaches the result only on the failed-login branch.
		Sybase.PowerBuilder.PBLong i_long=PBLong.DefaultValue;
		// Running count of stored rows; it sets the size that facility_det is extended to for each
		// new row.
		Sybase.PowerBuilder.PBLong count_long=PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_position=PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong facility_id=PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong address_id=PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString facility_name=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString facility_type_desc=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString facility_no=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ws_message=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString facility_type_code=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString responsible_code=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString officer_name=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString forename=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString surname=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString house_no_suffix=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString full_house_no=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString street_name=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString street_type=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString locality_name=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString facility_description=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString postcode=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString sqlstring=PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean validated=PBBoolean.DefaultValue;
		c__facility_list li_facility_list=(c__facility_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_list));
		c__facility_list_det li_facility_list_det=(c__facility_list_det)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_list_det));
		c__login_result li_login_result=(c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		Sybase.PowerBuilder.PBTransaction ltr_localtransaction=null;
		Sybase.PowerBuilder.DB.DBCursor mycursor=null;
		// The login result is cloned, and its validated flag, status and message are read for both
		// branches, but only the failure branch copies the status and message onto the list.
		li_login_result=Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id,password));
		validated=li_login_result.validated;
		i_long=li_login_result.ws_status;
		ws_message=li_login_result.ws_message;
		if ((bool)(validated==new Sybase.PowerBuilder.PBBoolean(false)))
		{
			li_facility_list.ws_status=i_long;
			li_facility_list.ws_message=ws_message;
		}
		else
		{
			// Open the extended transaction object for sybase...
			ltr_localtransaction=(Sybase.PowerBuilder.PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			// The local transaction copies DBMS, Database, ServerName and DBParm from the
			// application connection, so it opens a second connection to the same database when
			// Start runs.
			ltr_localtransaction.DBMS=c__traveller.GetCurrentApplication().sqlca.DBMS;
			ltr_localtransaction.Database=c__traveller.GetCurrentApplication().sqlca.Database;
			ltr_localtransaction.ServerName=c__traveller.GetCurrentApplication().sqlca.ServerName;
			ltr_localtransaction.DBParm=c__traveller.GetCurrentApplication().sqlca.DBParm;
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,ltr_localtransaction,c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Base query: active facilities joined to common codes of type '37', which supply the
			// facility type description returned in the seventh column.
			sqlstring=new Sybase.PowerBuilder.PBString("select f.facility_id, f.address_id, f.facility_name, f.facility_no,  f.facility_desc, f.responsible_code, c.code_desc ")+new Sybase.PowerBuilder.PBString("from sr_new_facility f, sr_common_codes c ")+new Sybase.PowerBuilder.PBString("where  f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y' ");
			// A numeric facility value is treated as an id and appended without quotes; IsNumber
			// guarantees the text is numeric, so "42" adds "and f.facility_id = 42".
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNumber(facility))
			{
				sqlstring+=new Sybase.PowerBuilder.PBString("\tand f.facility_id = ")+facility+new Sybase.PowerBuilder.PBString(" ");
			}
			else
			{
				// Any other value becomes a case-insensitive contains match, e.g. "st john's"
				// becomes "%ST JOHN''S%" after upper-casing and quote doubling.
				facility=new Sybase.PowerBuilder.PBString("%")+facility+new Sybase.PowerBuilder.PBString("%");
				sqlstring+=new Sybase.PowerBuilder.PBString("and upper(f.facility_name)  like '")+of_escape_sql_quotes(Sybase.PowerBuilder.PBSystemFunctions.Upper(facility))+new Sybase.PowerBuilder.PBString("' ");
			}
			// A null or empty facility type adds no type filter.
			if ((bool)((Sybase.PowerBuilder.PBSystemFunctions.IsNull(facility_type) | (facility_type == new Sybase.PowerBuilder.PBString("")))))
			{
			}
			else
			{
				Sybase.PowerBuilder.IPBValue[] lv_type_code;
				lv_type_code = new Sybase.PowerBuilder.IPBValue[]{facility_type_code};
				// Looks up the type code whose description matches facility_type
				// case-insensitively among type '37' codes, binding facility_type as a host
				// variable. This lookup runs on the application connection, not the local one.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select code_code "+"    from sr_common_codes "+"   where "+"upper (code_desc)"+"= "+"upper (",") "+"  "+"and code_type = '37' "},new Sybase.PowerBuilder.IPBValue[]{facility_type}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{facility_type},lv_type_code,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String},c__traveller.GetCurrentApplication().sqlca);
				facility_type_code=(PBString)(lv_type_code[0]);
				// A null lookup result is turned into an empty string so the test below treats it
				// as not found.
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(facility_type_code))
				{
					facility_type_code=new Sybase.PowerBuilder.PBString("");
				}
				// When a description matched, its code replaces facility_type. Otherwise the
				// caller's value is used as the code itself, so either a description or a code can
				// be passed.
				if ((bool)(facility_type_code!=new Sybase.PowerBuilder.PBString("")))
				{
					facility_type=facility_type_code;
				}
				sqlstring+=(new Sybase.PowerBuilder.PBString("and f.facility_type = '")+of_escape_sql_quotes(facility_type)+new Sybase.PowerBuilder.PBString("' "));
			}
			// Rows come back ordered by facility name, and they are appended to facility_det in
			// that order.
			sqlstring+=new Sybase.PowerBuilder.PBString("order by f.facility_name");
			mycursor=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_mycursor",c__traveller.GetCurrentApplication().sqlsa);
			// The statement is prepared into the application's dynamic staging area against the
			// application connection, so each fetch sets that connection's SQLCode.
			Sybase.PowerBuilder.DB.PBSQL.Prepare(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlsa,sqlstring.Value,c__traveller.GetCurrentApplication().sqlca);
			if ((mycursor==null))
			{
				mycursor=new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_mycursor",c__traveller.GetCurrentApplication().sqlsa);
			}
			Sybase.PowerBuilder.DB.PBSQL.OpenDynamically3(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,mycursor,new Sybase.PowerBuilder.DB.DBStatement("__DBVARPrefix_mycursor"),null);
			do
			{
				Sybase.PowerBuilder.IPBValue[] lv_facility;
				// The output array is seeded with the current variables; Fetch writes the next row
				// into it, and the following lines copy the values back.
				lv_facility = new Sybase.PowerBuilder.IPBValue[]{facility_id,address_id,facility_name,facility_no,facility_description,responsible_code,facility_type_desc};
				Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,mycursor,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)},Sybase.PowerBuilder.DB.DBFetchDirection.Next),new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.Long,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},lv_facility);
				facility_id=(PBLong)(lv_facility[0]);
				address_id=(PBLong)(lv_facility[1]);
				facility_name=(PBString)(lv_facility[2]);
				facility_no=(PBString)(lv_facility[3]);
				facility_description=(PBString)(lv_facility[4]);
				responsible_code=(PBString)(lv_facility[5]);
				facility_type_desc=(PBString)(lv_facility[6]);
				// Only a zero SQLCode means a row was fetched. Any other code, whether end of rows
				// or an error, skips storing and ends the loop. Because this is a do-while, a
				// query with no rows still makes one fetch and leaves facility_det empty.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode==(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
				{
					count_long++;
					li_facility_list_det.facility_id=facility_id;
					li_facility_list_det.address_id=address_id;
					li_facility_list_det.facility_name=facility_name;
					li_facility_list_det.facility_type=facility_type_desc;
					li_facility_list_det.facility_description=facility_description;
					li_facility_list_det.officer_code=responsible_code;
					// officer_name is reset for every row so a row without a responsible code does
					// not inherit the previous row's officer.
					officer_name=new Sybase.PowerBuilder.PBString("");
					// A null or empty responsible code skips the officer lookup, leaving
					// officer_name empty.
					if ((bool)(((Sybase.PowerBuilder.PBSystemFunctions.IsNull(responsible_code) | (responsible_code == new Sybase.PowerBuilder.PBString(""))))))
					{
					}
					else
					{
						// Surname and forename are cleared first so a lookup that returns nothing
						// leaves them empty rather than holding the previous row's values.
						surname=new Sybase.PowerBuilder.PBString("");
						forename=new Sybase.PowerBuilder.PBString("");
						Sybase.PowerBuilder.IPBValue[] lv_officer;
						lv_officer = new Sybase.PowerBuilder.IPBValue[]{surname,forename};
						// Uses the local transaction object
						Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select surname,given_names "+"    from sr_responsible "+"   where responsible_code = "," "},new Sybase.PowerBuilder.IPBValue[]{responsible_code}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{responsible_code},lv_officer,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},ltr_localtransaction);
						// The lookups inside the loop use the local transaction so they do not
						// overwrite the application connection's SQLCode, which the loop condition
						// reads after the body.
						surname=(PBString)(lv_officer[0]);
						forename=(PBString)(lv_officer[1]);
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(surname))
						{
							surname=new Sybase.PowerBuilder.PBString("");
						}
						if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(forename))
						{
							forename=new Sybase.PowerBuilder.PBString("");
						}
						// Trimming removes the separator when a part is missing, e.g. surname "X"
						// with an empty forename gives "X".
						officer_name=Sybase.PowerBuilder.PBSystemFunctions.Trim(surname+new Sybase.PowerBuilder.PBString(" ")+forename);
					}
					li_facility_list_det.officer_name=officer_name;
					// The detail object is reused for every row, so the address fields are blanked
					// here; otherwise a facility with no address would keep the previous
					// facility's address.
					li_facility_list_det.full_house_no=new Sybase.PowerBuilder.PBString("");
					li_facility_list_det.street_name=new Sybase.PowerBuilder.PBString("");
					li_facility_list_det.street_type=new Sybase.PowerBuilder.PBString("");
					li_facility_list_det.locality_name=new Sybase.PowerBuilder.PBString("");
					li_facility_list_det.postcode=new Sybase.PowerBuilder.PBString("");
					// A null or zero address id skips the address lookup, and the blanked fields
					// are returned.
					if ((bool)((Sybase.PowerBuilder.PBSystemFunctions.IsNull(address_id) | (address_id==(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))))
					{
					}
					else
					{
						full_house_no=new Sybase.PowerBuilder.PBString("");
						house_no_suffix=new Sybase.PowerBuilder.PBString("");
						street_name=new Sybase.PowerBuilder.PBString("");
						street_type=new Sybase.PowerBuilder.PBString("");
						locality_name=new Sybase.PowerBuilder.PBString("");
						postcode=new Sybase.PowerBuilder.PBString("");
						Sybase.PowerBuilder.IPBValue[] lv_address;
						lv_address = new Sybase.PowerBuilder.IPBValue[]{full_house_no,house_no_suffix,street_name,street_type,locality_name,postcode};
						// Uses the local transaction object
						Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[]{"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode "+"    from sr_new_address "+"   where address_id = "," "},new Sybase.PowerBuilder.IPBValue[]{address_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{address_id},lv_address,new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String,Sybase.PowerBuilder.PBDataType.String},ltr_localtransaction);
						full_house_no=(PBString)(lv_address[0]);
						house_no_suffix=(PBString)(lv_address[1]);
						street_name=(PBString)(lv_address[2]);
						street_type=(PBString)(lv_address[3]);
						locality_name=(PBString)(lv_address[4]);
						postcode=(PBString)(lv_address[5]);
						// When a suffix is present, it replaces the house number rather than being
						// appended to it.
						if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(house_no_suffix)|(house_no_suffix==new Sybase.PowerBuilder.PBString(""))))
						{
						}
						else
						{
							full_house_no=house_no_suffix;
						}
						li_facility_list_det.full_house_no=full_house_no;
						li_facility_list_det.street_name=street_name;
						li_facility_list_det.street_type=street_type;
						li_facility_list_det.locality_name=locality_name;
						li_facility_list_det.postcode=postcode;
					}
					// The same detail instance is refilled for each row, which is why it goes
					// through PBClone instead of being stored directly.
					li_facility_list.facility_det[li_facility_list.facility_det.Extend((int)count_long)]=Sybase.PowerBuilder.PBSystemFunctions.PBClone(li_facility_list_det);
				}
			}
			while (!(c__traveller.GetCurrentApplication().sqlca.SQLCode!=(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
			// The cursor is closed and the local transaction disconnected only on the validated
			// branch, the only branch that opens them.
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,mycursor);
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,ltr_localtransaction);
		}
		// Disconnect the remote connection.
		l_position=Sybase.PowerBuilder.PBSystemFunctions.Pos(ws_message,new Sybase.PowerBuilder.PBString("database"));
		if ((bool)(l_position==new Sybase.PowerBuilder.PBLong(0)))
		{
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,c__traveller.GetCurrentApplication().sqlca);
		}
		return li_facility_list;
	}

	/// <summary>
	/// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. "a'b" becomes
	/// "a''b". A null reference, a PowerBuilder null or a null inner string is returned unchanged.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_escape_sql_quotes(Sybase.PowerBuilder.PBString value)
	{
		if (((object)value==null) || (bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(value) || (value.Value==null))
		{
			return value;
		}
		return new Sybase.PowerBuilder.PBString(value.Value.Replace("'", "''"));
	}
}
