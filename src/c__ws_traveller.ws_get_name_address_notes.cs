/*
 * Returns the notes held for one address or one name after checking the caller's login. A failed
 * login copies the login status and message into the returned list and makes no database calls. A
 * passing login opens a transaction built from the application's connection settings and stops it
 * before returning. For ADDRESS, the list gets the notes tied to the address id, then the notes
 * tied to that address's street, type and locality, plus two formatted address lines. For NAME, it
 * gets the notes tied to the name id and, when any were found, a formatted name. Any other note
 * type returns an empty list with no status or message set.
 */
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder;
using System;
using System.Data;


[global::Sybase.PowerBuilder.PBGroupAttribute("ws_traveller", global::Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\traveller.pbl", null)]
public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject
{
	/// <summary>
	/// note_type is compared after Upper, so "address" or "Name" match too, and a_id is read as an
	/// address id or a name id depending on that choice. Each fetched row becomes one notes_details
	/// entry tagged "Address", "Street" or "Name", in fetch order. The list is created before the
	/// login check and is the object returned on every path.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_name_address_notes", global::Sybase.PowerBuilder.PBModifier.None, global::Sybase.PowerBuilder.PBFunctionType.Other)]
	public virtual c__notes_list ws_get_name_address_notes(Sybase.PowerBuilder.PBString user_id, Sybase.PowerBuilder.PBString password, Sybase.PowerBuilder.PBString note_type, Sybase.PowerBuilder.PBLong a_id)
	{
		// l_counter counts the entries added so far and is also the size passed to Extend, so it
		// has to track the array length exactly.
		Sybase.PowerBuilder.PBLong l_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_counter = Sybase.PowerBuilder.PBLong.DefaultValue;
		// These fetch targets are shared by all three cursors and keep the previous row's values
		// until the next fetch overwrites them.
		Sybase.PowerBuilder.PBLong l_note_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString s_set_by = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_active_ind = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_pref_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_street_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_type_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_locality_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_house_number = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_house_no_suffix = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_postcode = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_street = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_locality = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString s_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBBoolean b_validated = Sybase.PowerBuilder.PBBoolean.DefaultValue;
		Sybase.PowerBuilder.PBDateTime d_set_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime d_from_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBDateTime d_to_time = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		Sybase.PowerBuilder.PBTransaction SQLCA;
		c__notes_list l_notes_list;
		c__login_result l_login_result;
		Sybase.PowerBuilder.DB.DBCursor DYNAMIC_2;
		Sybase.PowerBuilder.DB.DBCursor DYNAMIC_3;
		Sybase.PowerBuilder.DB.DBCursor DYNAMIC_1;
		Sybase.PowerBuilder.IPBValue[] fetch_values;
		Sybase.PowerBuilder.IPBValue[] select_values;
		// The list is created up front so that the failed-login path and every note type return
		// the same object.
		l_notes_list = (c__notes_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__notes_list));
		l_login_result = (c__login_result)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__login_result));
		DYNAMIC_2 = null;
		DYNAMIC_3 = null;
		DYNAMIC_1 = null;
		// f_check_login's validated flag picks the branch below; its status and message are passed
		// on only when validation fails.
		l_login_result = Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__f_check_login.f_check_login(user_id, password));
		b_validated = l_login_result.validated;
		l_status = l_login_result.ws_status;
		// s_set_by holds the login message here. Once a cursor runs it is reused for the fetched
		// responsible_code, so this value is only good on the failed-login path.
		s_set_by = l_login_result.ws_message;
		// Failed login: only the status and message are returned, notes_dets stays empty, and no
		// transaction is started.
		if (b_validated == new Sybase.PowerBuilder.PBBoolean(false))
		{
			l_notes_list.ws_status = l_status;
			l_notes_list.ws_message = s_set_by;
		}
		else
		{
			// A separate transaction object takes the DBMS, database, login and parameters of the
			// application's global sqlca; the cursors below run on this object.
			SQLCA = (Sybase.PowerBuilder.PBTransaction)this.CreateInstance(typeof(Sybase.PowerBuilder.PBTransaction));
			SQLCA.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
			SQLCA.Database = c__traveller.GetCurrentApplication().sqlca.Database;
			SQLCA.LogID = c__traveller.GetCurrentApplication().sqlca.LogID;
			SQLCA.LogPass = c__traveller.GetCurrentApplication().sqlca.LogPass;
			SQLCA.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
			// Start has to come before any cursor is opened; the matching Stop is at the end of
			// this branch and runs for every note type, including unmatched ones.
			Sybase.PowerBuilder.DB.PBSQL.Start(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, SQLCA, c__traveller.GetCurrentApplication().FreeDBLibraries);
			// Only ADDRESS or NAME after upper-casing is handled; any other value goes straight to
			// Stop with nothing added.
			if (Sybase.PowerBuilder.PBSystemFunctions.Upper(note_type) == new Sybase.PowerBuilder.PBString("ADDRESS"))
			{
				// Counting starts at zero here and is not reset before the street cursor, so
				// street entries are appended after the address entries.
				l_counter = new Sybase.PowerBuilder.PBInt(0);
				// a_id is placed between the two text pieces to form the where clause on the
				// address id.
				DYNAMIC_2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[] {"select link_id,set_time,responsible_code,active_ind,from_time,to_time " + "   from sr_address_spec " + "   where address_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {a_id}, SQLCA);
				if (DYNAMIC_2 == null)
				{
					DYNAMIC_2 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c3", new string[] {"select link_id,set_time,responsible_code,active_ind,from_time,to_time " + "   from sr_address_spec " + "   where address_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {a_id}, SQLCA);
				}
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_2);
				do
				{
					// The array is rebuilt from the current locals on each pass because Fetch
					// writes into it. Its six slots must match the six columns in the select and
					// the six types listed in the Fetch call, in the same order.
					fetch_values = new Sybase.PowerBuilder.IPBValue[] {l_note_id, d_set_time, s_set_by, s_active_ind, d_from_time, d_to_time};
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_2, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime}, fetch_values);
					l_note_id = (Sybase.PowerBuilder.PBLong)fetch_values[0];
					d_set_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[1];
					s_set_by = (Sybase.PowerBuilder.PBString)fetch_values[2];
					s_active_ind = (Sybase.PowerBuilder.PBString)fetch_values[3];
					d_from_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[4];
					d_to_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[5];
					// Zero means a row was read. Any other code, such as end of data or an error,
					// adds nothing and also ends the loop below, so an empty result runs this body
					// once and adds no entry.
					if (SQLCA.SQLCode == new Sybase.PowerBuilder.PBInt(0))
					{
						// The result of Extend indexes the new entry, and the following lines
						// reach that same entry through Upper(). Example: after two rows l_counter
						// is 2, so a third successful fetch makes it 3 and fills entry 3.
						l_counter = l_counter + new Sybase.PowerBuilder.PBInt(1);
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Extend((int)l_counter)]).note_type = new Sybase.PowerBuilder.PBString("Address");
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).set_date = d_set_time;
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).from_date = d_from_time;
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).to_date = d_to_time;
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).active_ind = s_active_ind;
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).note_id = l_note_id;
						// A null or empty responsible code leaves set_by at its default instead of
						// calling the officer-name lookup.
						if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_set_by) || s_set_by == new Sybase.PowerBuilder.PBString("")))
						{
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).set_by = c__f_rs_get_officer_name.f_rs_get_officer_name(s_set_by);
						}
						// Note text is fetched only for a non-null, non-zero link id; otherwise
						// notes keeps its default.
						if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_note_id) || l_note_id == new Sybase.PowerBuilder.PBInt(0)))
						{
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).notes = c__f_rs_get_addr_text.f_rs_get_addr_text(l_note_id);
						}
					}
				} while (!(SQLCA.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
				// The cursor is closed here whichever code ended the loop, before the next query
				// runs.
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_2);
				// Reads the address parts used to find the whole-street notes below and to build the
				// two address lines returned with the notes.
				select_values = new Sybase.PowerBuilder.IPBValue[] {s_house_number, s_house_no_suffix, s_street_name, s_type_name, s_locality_name, s_postcode};
				// This single-row select runs on the application's sqlca, not the local
				// transaction. Its street name, type and locality become the keys for the next
				// cursor.
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select house_number,house_no_suffix,street_name,type_name,locality_name,postcode " + "    from sr_new_address " + "   where address_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {a_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {a_id}, select_values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				s_house_number = (Sybase.PowerBuilder.PBString)select_values[0];
				s_house_no_suffix = (Sybase.PowerBuilder.PBString)select_values[1];
				s_street_name = (Sybase.PowerBuilder.PBString)select_values[2];
				s_type_name = (Sybase.PowerBuilder.PBString)select_values[3];
				s_locality_name = (Sybase.PowerBuilder.PBString)select_values[4];
				s_postcode = (Sybase.PowerBuilder.PBString)select_values[5];
				// Street notes are matched on street name, type and locality together, so every
				// address on that street shares them; the house number and postcode play no part.
				DYNAMIC_3 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[] {"select link_id,set_time,responsible_code,active_ind,from_time,to_time " + "   from sr_address_gen " + "   where street_name = ", "    and type_name = ", "    and locality_name = ", " "}, new Sybase.PowerBuilder.IPBValue[] {s_street_name, s_type_name, s_locality_name}, SQLCA);
				if (DYNAMIC_3 == null)
				{
					DYNAMIC_3 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c4", new string[] {"select link_id,set_time,responsible_code,active_ind,from_time,to_time " + "   from sr_address_gen " + "   where street_name = ", "    and type_name = ", "    and locality_name = ", " "}, new Sybase.PowerBuilder.IPBValue[] {s_street_name, s_type_name, s_locality_name}, SQLCA);
				}
				Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_3);
				do
				{
					// Same fetch pattern as the address cursor, with the same column order and
					// types.
					fetch_values = new Sybase.PowerBuilder.IPBValue[] {l_note_id, d_set_time, s_set_by, s_active_ind, d_from_time, d_to_time};
					Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_3, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime}, fetch_values);
					l_note_id = (Sybase.PowerBuilder.PBLong)fetch_values[0];
					d_set_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[1];
					s_set_by = (Sybase.PowerBuilder.PBString)fetch_values[2];
					s_active_ind = (Sybase.PowerBuilder.PBString)fetch_values[3];
					d_from_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[4];
					d_to_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[5];
					// Rows found here are tagged "Street" and continue the numbering from the
					// address rows.
					if (SQLCA.SQLCode == new Sybase.PowerBuilder.PBInt(0))
					{
						// Example: with 2 address rows and 3 street rows, entries 1 to 2 are
						// Address and entries 3 to 5 are Street.
						l_counter = l_counter + new Sybase.PowerBuilder.PBInt(1);
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Extend((int)l_counter)]).note_type = new Sybase.PowerBuilder.PBString("Street");
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).set_date = d_set_time;
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).from_date = d_from_time;
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).to_date = d_to_time;
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).active_ind = s_active_ind;
						((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).note_id = l_note_id;
						if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_set_by) || s_set_by == new Sybase.PowerBuilder.PBString("")))
						{
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).set_by = c__f_rs_get_officer_name.f_rs_get_officer_name(s_set_by);
						}
						if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_note_id) || l_note_id == new Sybase.PowerBuilder.PBInt(0)))
						{
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).notes = c__f_rs_get_addr_text.f_rs_get_addr_text(l_note_id);
						}
					}
				} while (!(SQLCA.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
				Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_3);
				// Nulls become empty strings so the concatenations below produce text; in
				// PowerBuilder, joining a null string gives null.
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_house_number))
				{
					s_house_number = new Sybase.PowerBuilder.PBString("");
				}
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_house_no_suffix))
				{
					s_house_no_suffix = new Sybase.PowerBuilder.PBString("");
				}
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_street_name))
				{
					s_street_name = new Sybase.PowerBuilder.PBString("");
				}
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_type_name))
				{
					s_type_name = new Sybase.PowerBuilder.PBString("");
				}
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_locality_name))
				{
					s_locality_name = new Sybase.PowerBuilder.PBString("");
				}
				if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_postcode))
				{
					s_postcode = new Sybase.PowerBuilder.PBString("");
				}
				if (s_house_number == s_house_no_suffix)
				{
					s_house_number = s_house_no_suffix;
				}
				// Trim only removes outer spaces. House number "12", street "Main" and type "Rd"
				// give "12 Main Rd", and an empty house number gives "Main Rd". An empty street
				// name in the middle leaves a double space, as in "12  Rd".
				s_street = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_house_number + new Sybase.PowerBuilder.PBString(" ") + s_street_name + new Sybase.PowerBuilder.PBString(" ") + s_type_name);
				// Locality "Northside" and postcode "3000" give "Northside 3000"; with an empty
				// postcode the result is just "Northside".
				s_locality = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_locality_name + new Sybase.PowerBuilder.PBString(" ") + s_postcode);
				// Both address lines are set even when neither cursor returned a row.
				l_notes_list.addr_line_1 = s_street;
				l_notes_list.addr_line_2 = s_locality;
			}
			else
			{
				// Name notes come only from the name id; this branch has no second, wider query
				// like the street one.
				if (Sybase.PowerBuilder.PBSystemFunctions.Upper(note_type) == new Sybase.PowerBuilder.PBString("NAME"))
				{
					l_counter = new Sybase.PowerBuilder.PBInt(0);
					// a_id is now used as a name id in the where clause.
					DYNAMIC_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {"select link_id,set_time,responsible_code,active_ind,from_time,to_time " + "   from sr_name_spec " + "   where name_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {a_id}, SQLCA);
					if (DYNAMIC_1 == null)
					{
						DYNAMIC_1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[] {"select link_id,set_time,responsible_code,active_ind,from_time,to_time " + "   from sr_name_spec " + "   where name_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {a_id}, SQLCA);
					}
					Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_1);
					do
					{
						fetch_values = new Sybase.PowerBuilder.IPBValue[] {l_note_id, d_set_time, s_set_by, s_active_ind, d_from_time, d_to_time};
						Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_1, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.DateTime, Sybase.PowerBuilder.PBDataType.DateTime}, fetch_values);
						l_note_id = (Sybase.PowerBuilder.PBLong)fetch_values[0];
						d_set_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[1];
						s_set_by = (Sybase.PowerBuilder.PBString)fetch_values[2];
						s_active_ind = (Sybase.PowerBuilder.PBString)fetch_values[3];
						d_from_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[4];
						d_to_time = (Sybase.PowerBuilder.PBDateTime)fetch_values[5];
						// Same success test and loop end as the address cursors; entries here are
						// tagged "Name" and numbered from 1.
						if (SQLCA.SQLCode == new Sybase.PowerBuilder.PBInt(0))
						{
							l_counter = l_counter + new Sybase.PowerBuilder.PBInt(1);
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Extend((int)l_counter)]).note_type = new Sybase.PowerBuilder.PBString("Name");
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).set_date = d_set_time;
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).from_date = d_from_time;
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).to_date = d_to_time;
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).active_ind = s_active_ind;
							((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).note_id = l_note_id;
							if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_set_by) || s_set_by == new Sybase.PowerBuilder.PBString("")))
							{
								((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).set_by = c__f_rs_get_officer_name.f_rs_get_officer_name(s_set_by);
							}
							// Name notes also take their text from f_rs_get_addr_text, keyed on
							// the link id.
							if (!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_note_id) || l_note_id == new Sybase.PowerBuilder.PBInt(0)))
							{
								((c__notes_details)((Sybase.PowerBuilder.PBArray)l_notes_list.notes_dets)[l_notes_list.notes_dets.Upper()]).notes = c__f_rs_get_addr_text.f_rs_get_addr_text(l_note_id);
							}
						}
					} while (!(SQLCA.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
					Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, DYNAMIC_1);
					// The name is looked up only when at least one name note was found; with none,
					// name_txt stays at its default.
					if (Sybase.PowerBuilder.PBSystemFunctions.UpperBound(l_notes_list.notes_dets) > new Sybase.PowerBuilder.PBInt(0))
					{
						select_values = new Sybase.PowerBuilder.IPBValue[] {s_surname, s_given_names, s_pref_title};
						// Like the address select, this runs on the application's sqlca rather
						// than the local transaction.
						Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new string[] {"select surname,given_names,pref_title " + "    from sr_new_name " + "   where name_id = ", " "}, new Sybase.PowerBuilder.IPBValue[] {a_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[] {a_id}, select_values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
						s_surname = (Sybase.PowerBuilder.PBString)select_values[0];
						s_given_names = (Sybase.PowerBuilder.PBString)select_values[1];
						s_pref_title = (Sybase.PowerBuilder.PBString)select_values[2];
						// Nulls become empty strings so the name built below is never null.
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_surname))
						{
							s_surname = new Sybase.PowerBuilder.PBString("");
						}
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_given_names))
						{
							s_given_names = new Sybase.PowerBuilder.PBString("");
						}
						if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(s_pref_title))
						{
							s_pref_title = new Sybase.PowerBuilder.PBString("");
						}
						// Surname "A" and given names "B C" give "A B C". An empty surname gives
						// "B C" once Trim drops the leading space.
						s_name = Sybase.PowerBuilder.PBSystemFunctions.Trim(s_surname + new Sybase.PowerBuilder.PBString(" ") + s_given_names);
						// A non-empty title is put in front with one space, so title "T" turns "A
						// B C" into "T A B C"; an empty title adds nothing.
						if (s_pref_title != new Sybase.PowerBuilder.PBString(""))
						{
							s_name = s_pref_title + new Sybase.PowerBuilder.PBString(" ") + s_name;
						}
						l_notes_list.name_txt = s_name;
					}
				}
			}
			// Stop ends the local transaction started above. It is reached for ADDRESS, NAME and
			// unmatched note types alike, while the failed-login path never started one.
			Sybase.PowerBuilder.DB.PBSQL.Stop(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, SQLCA);
		}
		// On a successful login this method sets neither ws_status nor ws_message, so callers see
		// their defaults.
		return l_notes_list;
	}
}
