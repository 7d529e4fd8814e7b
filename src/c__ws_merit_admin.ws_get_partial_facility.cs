/*
 * Looks up active facilities whose name contains a given text, optionally limited to one facility
 * type, and returns them with the responsible officer's name after checking the caller's login.
 * The login result decides the path. A failed login returns only its status and message. A passed
 * login opens a second transaction copied from the application's sqlca and runs one of two
 * cursors. For each fetched row it looks up the officer on that second transaction and appends a
 * copy of the row to the result. Both cursors close before the second transaction is stopped.
 */
using System;
using System.Data;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__ws_merit_admin : Sybase.PowerBuilder.PBNonVisualObject
{
	
	/// <summary>
	/// Every path returns the list object created at the start. The caller reads ws_status and
	/// ws_message from it only on a failed login; otherwise facility_det holds the matching rows
	/// ordered by facility name, and it is empty when nothing matches.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_partial_facility", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__facility_list ws_get_partial_facility(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString facility, Sybase.PowerBuilder.PBString facility_type)
	{
		// ===== BEGIN METHOD SCOPE =====
		Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Row counter that starts from the default value and goes up once per fetched row, so the
		// nth row is stored at position n of facility_det.
		Sybase.PowerBuilder.PBLong cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong len = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong facility_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong address_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString facility_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString facility_type_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString facility_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString officer_code = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString officer_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString emp_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString emp_given = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString error_string = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBTransaction tr = null;
		// The single result object handed back on every path, whether the login passed or failed.
		c__facility_list lr_facility_list = (c__facility_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_list));
		// One row holder reused for every fetched row; its fields are overwritten each time, which
		// is why a clone of it, not the holder itself, is put into the list.
		c__facility_list_det lr_facility = (c__facility_list_det)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__facility_list_det));
		c__login_result ds =  (c__login_result) ((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DBCursor c_get_faclity = null;
		DBCursor c_get_faclity_like = null;
		IPBValue[] lv_type_code;
		IPBValue[] lv_facility_like;
		IPBValue[] lv_officer_like;
		IPBValue[] lv_facility;
		IPBValue[] lv_officer;
		// ===== END METHOD SCOPE =====
		
		
		ds = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		// The login outcome is read from a cloned copy of the check's result, and its message is
		// kept for the sqlca check at the end of the method.
		validated = ds.validated;
		ws_status = ds.ws_status;
		error_string = ds.ws_message;
		
		// On a failed login no database work is done, and the returned list carries only the
		// login's status and message.
		if ((bool)(validated == new Sybase.PowerBuilder.PBBoolean(false)))
		{
			lr_facility_list.ws_status = ws_status;
			lr_facility_list.ws_message = error_string;
		}
		else
		{
			// A separate transaction gets the same DBMS, database, credentials and parameters as
			// the application's sqlca. The officer lookups below run on it while the facility
			// cursor stays open on sqlca.
			tr = (Sybase.PowerBuilder.PBTransaction)base.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			tr.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			tr.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			tr.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			tr.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			tr.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			
			// Connects tr, and must come before any officer lookup; the matching Stop comes after
			// the cursor has been closed.
			PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tr, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Wraps the search text for a contains-match, so "port" becomes "%port%". Both sides
			// are upper-cased in the query, which makes the match case-insensitive.
			facility = new Sybase.PowerBuilder.PBString("%") + facility + new Sybase.PowerBuilder.PBString("%");
			// A null type is treated as empty, which sends the call down the name-only query
			// below.
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(facility_type))
			{
				facility_type = new Sybase.PowerBuilder.PBString("");
			}
			
			// A non-empty type selects the query that also filters on facility type.
			if ((bool)(facility_type != new Sybase.PowerBuilder.PBString("")))
			{
				// The array holds the output slot for the single-row select; after the call,
				// element 0 carries the code found, or null.
				lv_type_code = new IPBValue[] {facility_type_code};
				PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select code_code " +
				"    from sr_common_codes " + "   where upper (code_desc)= upper (", ")   and code_type = '37' "}, new IPBValue[]{facility_type}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{facility_type}, lv_type_code, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				// The type text is matched case-insensitively against the descriptions of code
				// type '37' to find its code.
				facility_type_code = (Sybase.PowerBuilder.PBString)lv_type_code[0];
				if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(facility_type_code))
				{
					facility_type_code = new Sybase.PowerBuilder.PBString("");
				}
				
				// When a code is found, it replaces the caller's text; otherwise the text as given
				// is compared directly with f.facility_type. So passing either a description or a
				// code works where it matches.
				if ((bool)(facility_type_code != new Sybase.PowerBuilder.PBString("")))
				{
					facility_type = facility_type_code;
					
				}
				
				// The two IPBValue entries fill the two gaps in the text fragments in order: the
				// wrapped name pattern, then the type. This query returns code_desc last.
				c_get_faclity_like = new DBCursor("__DBVARPrefix_c2", new string[]{"select f.facility_id," + 
				"f.address_id," + 
				"f.facility_name," + 
				"f.facility_desc," + 
				"f.responsible_code," + 
				"c.code_desc" + 
				"    from sr_new_facility f," + 
				"sr_common_codes c" + 
				"    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'" + 
				"    and upper (f.facility_name)like upper (", ")" + 
				"   and f.facility_type = ", 
				"    order by facility_name "}, new IPBValue[]{facility, facility_type}, c__traveller.GetCurrentApplication().sqlca);
				if (c_get_faclity_like == null)
				{
					c_get_faclity_like = new DBCursor("__DBVARPrefix_c2", new string[]{"select f.facility_id," + 
					"f.address_id," + 
					"f.facility_name," + 
					"f.facility_desc," + 
					"f.responsible_code," + 
					"c.code_desc" + 
					"    from sr_new_facility f," + 
					"sr_common_codes c" + 
					"    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'" + 
					"    and upper (f.facility_name)like upper (", ")" + 
					"   and f.facility_type = ", 
					"    order by facility_name "}, new IPBValue[]{facility, facility_type}, c__traveller.GetCurrentApplication().sqlca);
					
				}
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_faclity_like);
				do
				{
					// Output holders are rebuilt each pass in the cursor's column order: id,
					// address, name, facility_desc, responsible_code, code_desc. A mismatch would
					// put values into the wrong fields.
					lv_facility_like = new IPBValue[]{facility_id, address_id, facility_name, facility_desc, officer_code, type_desc};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_faclity_like, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_facility_like);
					facility_id = (Sybase.PowerBuilder.PBLong)lv_facility_like[0];
					address_id = (Sybase.PowerBuilder.PBLong)lv_facility_like[1];
					facility_name = (Sybase.PowerBuilder.PBString)lv_facility_like[2];
					facility_desc = (Sybase.PowerBuilder.PBString)lv_facility_like[3];
					officer_code = (Sybase.PowerBuilder.PBString)lv_facility_like[4];
					type_desc = (Sybase.PowerBuilder.PBString)lv_facility_like[5];
					// SQLCode 0 means a row arrived. Any other code, such as the end of the result
					// set, adds nothing and also ends the loop below, so the fetch that finds no
					// more rows is never stored.
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
					{
						
						cnt = cnt + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						lr_facility.facility_id = facility_id;
						lr_facility.address_id = address_id;
						lr_facility.facility_name = facility_name;
						lr_facility.facility_type = type_desc;
						lr_facility.facility_description = facility_desc;
						lr_facility.officer_code = officer_code;
						officer_name = new Sybase.PowerBuilder.PBString("");
						// The officer lookup runs only for a code that is neither null nor empty;
						// otherwise officer_name stays the empty string set just above.
						if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(officer_code) | officer_code == new Sybase.PowerBuilder.PBString("")))
						{
							emp_surname = new Sybase.PowerBuilder.PBString("");
							emp_given = new Sybase.PowerBuilder.PBString("");
							lv_officer_like = new IPBValue[]{emp_surname, emp_given};
							// The lookup runs on tr rather than sqlca, which is carrying the open
							// facility cursor.
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,given_names " + "    from sr_responsible " + "   where responsible_code = ", " "}, new IPBValue[]{officer_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{officer_code}, lv_officer_like, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, tr);
							emp_surname = (Sybase.PowerBuilder.PBString)lv_officer_like[0];
							emp_given = (Sybase.PowerBuilder.PBString)lv_officer_like[1];
							// Null name parts become empty strings before they are joined, so a
							// missing given name still yields a usable name.
							if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(emp_surname))
							{
								emp_surname = new Sybase.PowerBuilder.PBString("");
							}
							
							if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(emp_given))
							{
								emp_given = new Sybase.PowerBuilder.PBString("");
							}
							
							// Surname and given names joined by a space, then trimmed. For example
							// "Lee" and "" gives "Lee " and then "Lee".
							officer_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(emp_surname + new Sybase.PowerBuilder.PBString(" ") + emp_given);
						}
						
						lr_facility.officer_name = officer_name;
						
						// The array is extended to cnt entries and the clone goes into slot cnt.
						// With three rows, the slots filled are 1, 2 and 3.
						lr_facility_list.facility_det[lr_facility_list.facility_det.Extend((int)cnt)] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lr_facility);
					}
					
				}
				while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
				// Closed only after the loop has ended on a non-zero SQLCode.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_faclity_like);
			}
			else
			{
				// Name-only query with a single bound value, the wrapped pattern. Unlike the typed
				// query, code_desc is the fourth column and facility_desc the sixth.
				c_get_faclity = new DBCursor("__DBVARPrefix_c1", new string[]{"select f.facility_id," + 
				"f.address_id," + 
				"f.facility_name," + 
				"c.code_desc," + 
				"f.responsible_code," + 
				"f.facility_desc" + 
				"    from sr_new_facility f," + 
				"sr_common_codes c" + 
				"    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'" + 
				"    and upper (f.facility_name)like upper (", ")" + 
				"   order by facility_name "}, new IPBValue[]{facility}, c__traveller.GetCurrentApplication().sqlca);
				if (c_get_faclity == null)
				{
					c_get_faclity = new DBCursor("__DBVARPrefix_c1", new string[]{"select f.facility_id," + 
					"f.address_id," + 
					"f.facility_name," + 
					"c.code_desc," + 
					"f.responsible_code," + 
					"f.facility_desc" + 
					"    from sr_new_facility f," + 
					"sr_common_codes c" + 
					"    where f.facility_type = c.code_code and c.code_type = '37' and f.active_ind = 'Y'" + 
					"    and upper (f.facility_name)like upper (", ")" + 
					"   order by facility_name "}, new IPBValue[]{facility}, c__traveller.GetCurrentApplication().sqlca);
					
				}
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_faclity);
				do
				{
					// Holder order follows this cursor's columns, so type_desc sits in slot 3 and
					// facility_desc in slot 5. It differs from the typed branch on purpose.
					lv_facility = new IPBValue[]{facility_id, address_id, facility_name, type_desc, officer_code, facility_desc};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_faclity, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, lv_facility);
					facility_id = (Sybase.PowerBuilder.PBLong)lv_facility[0];
					address_id = (Sybase.PowerBuilder.PBLong)lv_facility[1];
					facility_name = (Sybase.PowerBuilder.PBString)lv_facility[2];
					type_desc = (Sybase.PowerBuilder.PBString)lv_facility[3];
					officer_code = (Sybase.PowerBuilder.PBString)lv_facility[4];
					facility_desc = (Sybase.PowerBuilder.PBString)lv_facility[5];
					if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
					{
						
						cnt = cnt + (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
						lr_facility.facility_id = facility_id;
						lr_facility.address_id = address_id;
						lr_facility.facility_name = facility_name;
						lr_facility.facility_type = type_desc;
						lr_facility.officer_code = officer_code;
						lr_facility.facility_description = facility_desc;
						officer_name = new Sybase.PowerBuilder.PBString("");
						// The same officer lookup as in the typed branch: skipped for a null or
						// empty code, and run on tr.
						if ((bool)!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(officer_code) | officer_code == new Sybase.PowerBuilder.PBString("")))
						{
							emp_surname = new Sybase.PowerBuilder.PBString("");
							emp_given = new Sybase.PowerBuilder.PBString("");
							lv_officer = new IPBValue[]{emp_surname, emp_given};
							PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select surname,given_names " + "    from sr_responsible " + "   where responsible_code = ", " "}, new IPBValue[]{officer_code}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), new IPBValue[]{officer_code}, lv_officer, new Sybase.PowerBuilder.PBDataType[]{Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, tr);
							emp_surname = (Sybase.PowerBuilder.PBString)lv_officer[0];
							emp_given = (Sybase.PowerBuilder.PBString)lv_officer[1];
							if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(emp_surname))
							{
								emp_surname = new Sybase.PowerBuilder.PBString("");
							}
							
							if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(emp_given))
							{
								emp_given = new Sybase.PowerBuilder.PBString("");
							}
							
							officer_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(emp_surname + new Sybase.PowerBuilder.PBString(" ") + emp_given);
						}
						
						lr_facility.officer_name = officer_name;
						
						// Each accepted row is stored as a clone at position cnt, exactly as in
						// the typed branch.
						lr_facility_list.facility_det[lr_facility_list.facility_det.Extend((int)cnt)] = Sybase.PowerBuilder.PBSystemFunctions.PBClone(lr_facility);
					}
					
				}
				while((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)));
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c_get_faclity);
			}
			// Disconnects the separate transaction once whichever cursor ran has been closed.
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, tr);
			
		}
		
		// Pos returns the 1-based position of "database" in the login message, or 0 when the text
		// is absent.
		len = Sybase.PowerBuilder.PBSystemFunctions.Pos(error_string, new Sybase.PowerBuilder.PBString("database"));
		// Only when the message lacks "database" is the application's sqlca stopped as well. A
		// message containing it, for instance at position 5, leaves sqlca untouched.
		if ((bool)(len == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0)))
		{
			PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			
		}
		
		// The same object on every path: on a failed login it holds only the login's status and
		// message, and otherwise it also holds the accumulated rows.
		return lr_facility_list;
	}
}
