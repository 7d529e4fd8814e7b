/*
 * Two private functions resolve a person's name into an sr_new_name record. ws_get_p_name_dets
 * reads one row from nucname by name_ctr, replaces nulls with empty strings, shortens long values,
 * and puts the name into either surname or company_name depending on the name type. It then hands
 * the filled details to ws_new_name. ws_new_name looks for an existing matching record, links it
 * to name_ctr if needed, or inserts a new record. ws_new_name does all its sr_new_name work
 * through the application's sqlca, switching AutoCommit off and committing or rolling back after
 * each write, while the nucname read uses proptransobj.
 */
#pragma warning disable 1591
using System;

public partial class c__ws_traveller : Sybase.PowerBuilder.PBNonVisualObject {

	#region Functions

	/// <summary>
	/// Returns the same details object it receives, after writing name_id, ws_status and ws_message
	/// into it. name_id is the matched or new sr_new_name id, or 0 when the insert fails. ws_status
	/// and ws_message are set only on the insert path, so when a match is found they keep the
	/// default values of their locals.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_new_name", Sybase.PowerBuilder.PBModifier.Private, Sybase.PowerBuilder.PBFunctionType.Function)]
	private c__name_details ws_new_name(c__name_details a_name_details) {
		// Declare local variables
		Sybase.PowerBuilder.PBLong l_name_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_name_id = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Holds the result of f_rs_chk_name_all, then possibly a name_id fetched by the cursor.
		// Any positive value is later used directly as the name_id of an existing row.
		Sybase.PowerBuilder.PBLong l_name_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		// name_ctr currently stored on the matched sr_new_name row; a null is treated as 0.
		Sybase.PowerBuilder.PBLong l_found_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_status = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString l_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_initials = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_title = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_telephone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_mobile_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_fax_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_email_address = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_company_name = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_message = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.DB.DBCursor l_get_name_cur = null;
		Sybase.PowerBuilder.IPBValue[] l_sql_values = null;

		l_surname = a_name_details.surname;
		l_given_names = a_name_details.given_names;
		l_initials = a_name_details.initials;
		l_title = a_name_details.pref_title;
		l_telephone = a_name_details.telephone;
		l_work_phone = a_name_details.work_phone;
		l_mobile_no = a_name_details.mobile_no;
		l_fax_no = a_name_details.fax_no;
		l_email_address = a_name_details.email_address;
		l_company_name = a_name_details.company_name;
		// Converted to a long so it can be compared with zero and bound as a long parameter in the
		// cursor, the update and the insert.
		l_name_ctr = (Sybase.PowerBuilder.PBLong)a_name_details.name_ctr;
		// Each field is cut to a fixed maximum with Left before the match check, so the lookup,
		// the cursor and the insert all use identical values. For example, a 60-character surname
		// keeps its first 50 characters, and a 120-character e-mail address keeps its first 100.
		l_surname = Sybase.PowerBuilder.PBSystemFunctions.Left(l_surname, new Sybase.PowerBuilder.PBInt(50));
		l_given_names = Sybase.PowerBuilder.PBSystemFunctions.Left(l_given_names, new Sybase.PowerBuilder.PBInt(35));
		l_initials = Sybase.PowerBuilder.PBSystemFunctions.Left(l_initials, new Sybase.PowerBuilder.PBInt(10));
		l_title = Sybase.PowerBuilder.PBSystemFunctions.Left(l_title, new Sybase.PowerBuilder.PBInt(10));
		l_telephone = Sybase.PowerBuilder.PBSystemFunctions.Left(l_telephone, new Sybase.PowerBuilder.PBInt(15));
		l_work_phone = Sybase.PowerBuilder.PBSystemFunctions.Left(l_work_phone, new Sybase.PowerBuilder.PBInt(15));
		l_mobile_no = Sybase.PowerBuilder.PBSystemFunctions.Left(l_mobile_no, new Sybase.PowerBuilder.PBInt(15));
		l_fax_no = Sybase.PowerBuilder.PBSystemFunctions.Left(l_fax_no, new Sybase.PowerBuilder.PBInt(15));
		l_email_address = Sybase.PowerBuilder.PBSystemFunctions.Left(l_email_address, new Sybase.PowerBuilder.PBInt(100));
		l_company_name = Sybase.PowerBuilder.PBSystemFunctions.Left(l_company_name, new Sybase.PowerBuilder.PBInt(100));
		// All ten truncated fields are checked together. A positive result is taken as the name_id
		// of an existing row; zero means no full match.
		l_name_count = c__f_rs_chk_name_all.f_rs_chk_name_all(l_surname, l_given_names, l_initials, l_title, l_telephone, l_work_phone, l_mobile_no, l_fax_no, l_email_address, l_company_name);
		// Fallback search used only when no full match was found and the caller supplied a
		// positive name_ctr. It looks for a row with the same surname and given names, compared
		// case-insensitively through upper, and the same name_ctr.
		if(l_name_count == new Sybase.PowerBuilder.PBInt(0) & l_name_ctr > new Sybase.PowerBuilder.PBInt(0)) {
			// DECLARE c1 CURSOR FOR
			// SELECT name_id
			//   FROM sr_new_name  
			//  WHERE upper (surname)= upper (:l_surname) 
			//    and upper (given_names)= upper (:l_given_names)
			//    and name_ctr = :l_name_ctr
			// ORDER BY name_id desc ;
			// FETCH c1 INTO :l_name_count ;
			// CLOSE c1 ;
			l_get_name_cur = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new String[]{"select name_id from sr_new_name    where upper (surname)= upper (", ")and upper (given_names)= upper (", ")and name_ctr = ", "    order by name_id desc "}, new Sybase.PowerBuilder.IPBValue[]{l_surname, l_given_names, l_name_ctr}, c__traveller.GetCurrentApplication().sqlca);
			// The cursor must be opened before the fetch and closed after it, on the same sqlca
			// that it was declared with.
			Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_get_name_cur);
			// The fetch writes its single long column into slot 0 of this array, which is read
			// back after the call.
			l_sql_values = new Sybase.PowerBuilder.IPBValue[]{l_name_count};
			// Only one Fetch Next is issued. Because the cursor orders by name_id descending, the
			// value read is the largest matching name_id, and any other matches are ignored.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_get_name_cur, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next), new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long}, l_sql_values
			);
			// The fetched id replaces l_name_count, so the next branch treats it exactly like a
			// match from f_rs_chk_name_all.
			l_name_count = (Sybase.PowerBuilder.PBLong)l_sql_values[0];
			Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, l_get_name_cur);
		}
		// A positive value means an existing row was found and is reused. Otherwise a new row is
		// created.
		if(l_name_count > new Sybase.PowerBuilder.PBInt(0)) {
			l_name_id = l_name_count;
			// SELECT name_ctr  
			//   INTO :l_found_ctr  
			//   FROM sr_new_name  
			//  WHERE name_id = :l_name_id   
			l_sql_values = new Sybase.PowerBuilder.IPBValue[]{l_found_ctr};
			// Reads the name_ctr already stored on the matched row to decide whether it still
			// needs linking.
			Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new String[]{"select name_ctr     from sr_new_name    where name_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_name_id}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{l_name_id}, l_sql_values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
			l_found_ctr = (Sybase.PowerBuilder.PBLong)l_sql_values[0];
			// A null counter is mapped to 0 so the comparison below treats null and 0 alike, as a
			// row not yet linked.
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_found_ctr)) {
				l_found_ctr = new Sybase.PowerBuilder.PBInt(0);
			}
			// The row is linked only when it has no counter yet and the caller has one. For
			// example, a stored 0 with an incoming 42 is updated to 42, while a stored 17 is left
			// unchanged and the row is still returned as the match.
			if(l_found_ctr == new Sybase.PowerBuilder.PBInt(0) & l_name_ctr > new Sybase.PowerBuilder.PBInt(0)) {
				// With AutoCommit off, the update stays in an open transaction until the explicit
				// commit or rollback below.
				c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
				// UPDATE sr_new_name  
				// SET name_ctr = :l_name_ctr
				//   where name_id = :l_name_id ;
				Sybase.PowerBuilder.DB.PBSQL.Update(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new String[]{"update sr_new_name    set name_ctr = ", "    where name_id = ", " "}, new Sybase.PowerBuilder.IPBValue[]{l_name_ctr, l_name_id}), new Sybase.PowerBuilder.IPBValue[]{l_name_ctr, l_name_id}, c__traveller.GetCurrentApplication().sqlca);
				// On failure the update is rolled back, but the matched name_id is still returned
				// and status and message are left unchanged.
				if(!(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))) {
					Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				} else {
					Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		} else {
			// The new row's id comes from f_rs_set_name_no before the insert and is bound as its
			// name_id.
			l_name_id = c__f_rs_set_name_no.f_rs_set_name_no();
			// AutoCommit is off so the insert can be undone by the rollback in the failure branch.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
			// INSERT INTO sr_new_name  
			// ( 
			//   name_id,
			//   surname,
			//   given_names,
			//   initials,
			//   pref_title,
			//   telephone,
			//   work_phone,
			//   mobile_no,   
			//   fax_no,
			//   email_address,
			//   company_name,
			//   name_ctr
			// ) 
			// VALUES 
			// (
			//   :l_name_id, 
			//   :l_surname ,
			//   :l_given_names ,
			//   :l_initials ,
			//   :l_title , 
			//   :l_telephone ,
			//   :l_work_phone ,
			//   :l_mobile_no ,   
			//   :l_fax_no  ,
			//   :l_email_address  ,
			//   :l_company_name  ,
			//   :l_name_ctr
			// )  ;
			Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new String[]{"insert Into sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,   fax_no,email_address,company_name,name_ctr)   values (", ",", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ")"}, new Sybase.PowerBuilder.IPBValue[]{l_name_id, l_surname, l_given_names, l_initials, l_title, l_telephone, l_work_phone, l_mobile_no, l_fax_no, l_email_address, l_company_name, l_name_ctr}), new Sybase.PowerBuilder.IPBValue[]{l_name_id, l_surname, l_given_names, l_initials, l_title, l_telephone, l_work_phone, l_mobile_no, l_fax_no, l_email_address, l_company_name, l_name_ctr}, c__traveller.GetCurrentApplication().sqlca);
			// The message is built before Rollback so that SQLErrText still describes the insert.
			// The id is then reset to 0 and the status to -1, letting callers detect the failure
			// from the returned details.
			if(!(c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0))) {
				l_message = new Sybase.PowerBuilder.PBString("Error creating new name ") + c__traveller.GetCurrentApplication().sqlca.SQLErrText;
				Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				l_name_id = new Sybase.PowerBuilder.PBInt(0);
				l_status = new Sybase.PowerBuilder.PBInt(-1);
			} else {
				// The commit must come before success is reported, so a status of 0 means the new
				// row is stored.
				Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				l_status = new Sybase.PowerBuilder.PBInt(0);
				l_message = new Sybase.PowerBuilder.PBString("Sucess");
			}
		}
		// The results are written into the caller's object, so the argument itself is changed as
		// well as returned.
		a_name_details.name_id = l_name_id;
		a_name_details.ws_status = l_status;
		a_name_details.ws_message = l_message;
		return a_name_details;
	}
	/// <summary>
	/// Builds a c__name_details from the nucname row for name_ctr, runs it through ws_new_name so
	/// it is matched or stored in sr_new_name, and returns the result.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("ws_get_p_name_dets", Sybase.PowerBuilder.PBModifier.Private, Sybase.PowerBuilder.PBFunctionType.Function)]
	private c__name_details ws_get_p_name_dets(Sybase.PowerBuilder.PBLong name_ctr) {
		// Declare local variables
		Sybase.PowerBuilder.PBLong l_len = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong l_sql_code = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBString l_surname = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_given_names = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_title_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_home_phone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_work_phone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_mobile_phone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_fax_phone = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_email_address = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_initials = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_name_type = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString l_company_name = Sybase.PowerBuilder.PBString.DefaultValue;
		// A fresh details object is created from the current session to be filled from nucname.
		c__name_details a_name_details = (c__name_details)((Sybase.PowerBuilder.IPBSession)(Sybase.PowerBuilder.PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__name_details));
		// Nine output slots, in the same order as the selected columns. The select writes each
		// column into its matching slot.
		Sybase.PowerBuilder.IPBValue[] l_sql_values = new Sybase.PowerBuilder.IPBValue[]{l_surname, l_given_names, l_title_desc, l_home_phone, l_work_phone, l_mobile_phone, l_fax_phone, l_email_address, l_name_type};

		// SELECT name,   
		//       given_names,
		//       title_desc,
		//       home_phone,
		//       work_phone,
		//       mobile_phone,
		//       fax_phone,   
		//       email_address,
		//       name_type_desc  
		//   INTO :l_surname ,
		//       :l_given_names ,
		//       :l_title_desc ,
		//       :l_home_phone ,
		//       :l_work_phone ,
		//       :l_mobile_phone ,
		//       :l_fax_phone  ,
		//       :l_email_address,
		//       :l_name_type  
		//   FROM nucname  
		//  WHERE name_ctr = :name_ctr  
		//     ;
		Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBStatement(new String[]{"select name,given_names,title_desc,home_phone,work_phone,mobile_phone,fax_phone,email_address,name_type_desc     from nucname    where name_ctr = ", "    "}, new Sybase.PowerBuilder.IPBValue[]{name_ctr}), new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false), new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}), new Sybase.PowerBuilder.IPBValue[]{name_ctr}, l_sql_values, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String}, proptransobj
		);
		// Values are read back by position, so the slot order must stay aligned with the column
		// list in the select.
		l_surname = (Sybase.PowerBuilder.PBString)l_sql_values[0];
		l_given_names = (Sybase.PowerBuilder.PBString)l_sql_values[1];
		l_title_desc = (Sybase.PowerBuilder.PBString)l_sql_values[2];
		l_home_phone = (Sybase.PowerBuilder.PBString)l_sql_values[3];
		l_work_phone = (Sybase.PowerBuilder.PBString)l_sql_values[4];
		l_mobile_phone = (Sybase.PowerBuilder.PBString)l_sql_values[5];
		l_fax_phone = (Sybase.PowerBuilder.PBString)l_sql_values[6];
		l_email_address = (Sybase.PowerBuilder.PBString)l_sql_values[7];
		l_name_type = (Sybase.PowerBuilder.PBString)l_sql_values[8];
		l_sql_code = proptransobj.SQLCode;
		// A null surname becomes an empty string so that Trim, Len and the company-name copy work
		// on a string.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_surname)) {
			l_surname = new Sybase.PowerBuilder.PBString("");
		}
		// company_name is copied before surname is shortened, so a business name keeps its full
		// length here. ws_new_name later cuts it to 100 characters.
		l_company_name = l_surname;
		// The length is measured on the trimmed value, but Mid cuts the untrimmed string. For
		// example, 48 characters followed by 5 spaces measures 48 and is not cut here;
		// ws_new_name's Left then limits it to 50.
		l_len = Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.Trim(l_surname));
		if(l_len > new Sybase.PowerBuilder.PBInt(50)) {
			l_surname = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_surname, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(50));
		}
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_given_names)) {
			l_given_names = new Sybase.PowerBuilder.PBString("");
		}
		l_len = Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.Trim(l_given_names));
		// Given names are cut to 35 characters only when their trimmed length exceeds 50. A
		// 40-character value passes through unchanged and is shortened to 35 by ws_new_name.
		if(l_len > new Sybase.PowerBuilder.PBInt(50)) {
			l_given_names = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_given_names, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(35));
		}
		l_len = Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.Trim(l_given_names));
		// The initial is the first character of the untrimmed given names, so "Anne Marie" gives
		// "A". A blank value gives an empty initial.
		if(l_len > new Sybase.PowerBuilder.PBInt(0)) {
			l_initials = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_given_names, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(1));
		} else {
			l_initials = new Sybase.PowerBuilder.PBString("");
		}
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_initials)) {
			l_initials = new Sybase.PowerBuilder.PBString("");
		}
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_title_desc)) {
			l_title_desc = new Sybase.PowerBuilder.PBString("");
		}
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_home_phone)) {
			l_home_phone = new Sybase.PowerBuilder.PBString("");
		}
		// Each phone number follows the same rule: when its trimmed length is over 15, the first
		// 15 characters of the untrimmed value are kept.
		l_len = Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.Trim(l_home_phone));
		if(l_len > new Sybase.PowerBuilder.PBInt(15)) {
			l_home_phone = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_home_phone, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(15));
		}
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_work_phone)) {
			l_work_phone = new Sybase.PowerBuilder.PBString("");
		}
		l_len = Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.Trim(l_work_phone));
		if(l_len > new Sybase.PowerBuilder.PBInt(15)) {
			l_work_phone = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_work_phone, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(15));
		}
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_mobile_phone)) {
			l_mobile_phone = new Sybase.PowerBuilder.PBString("");
		}
		l_len = Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.Trim(l_mobile_phone));
		if(l_len > new Sybase.PowerBuilder.PBInt(15)) {
			l_mobile_phone = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_mobile_phone, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(15));
		}
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_fax_phone)) {
			l_fax_phone = new Sybase.PowerBuilder.PBString("");
		}
		l_len = Sybase.PowerBuilder.PBSystemFunctions.Len(Sybase.PowerBuilder.PBSystemFunctions.Trim(l_fax_phone));
		if(l_len > new Sybase.PowerBuilder.PBInt(15)) {
			l_fax_phone = Sybase.PowerBuilder.PBSystemFunctions.Mid(l_fax_phone, new Sybase.PowerBuilder.PBInt(1), new Sybase.PowerBuilder.PBInt(15));
		}
		// The name type is trimmed so that padded values such as "BUS " still match the codes
		// compared below.
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_name_type)) {
			l_name_type = new Sybase.PowerBuilder.PBString("");
		} else {
			l_name_type = Sybase.PowerBuilder.PBSystemFunctions.Trim(l_name_type);
		}
		if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_email_address)) {
			l_email_address = new Sybase.PowerBuilder.PBString("");
		}
		// For BUS or CMP types the name column is treated as a company: surname is cleared and
		// company_name keeps the value. For any other type company_name is cleared. Either way,
		// the name column ends up in exactly one of the two fields.
		if(l_name_type == new Sybase.PowerBuilder.PBString("BUS") | l_name_type == new Sybase.PowerBuilder.PBString("CMP")) {
			if(Sybase.PowerBuilder.PBSystemFunctions.IsNull(l_company_name)) {
				l_company_name = new Sybase.PowerBuilder.PBString("");
			}
			l_surname = new Sybase.PowerBuilder.PBString("");
		} else {
			l_company_name = new Sybase.PowerBuilder.PBString("");
		}
		a_name_details.surname = l_surname;
		a_name_details.given_names = l_given_names;
		a_name_details.initials = l_initials;
		a_name_details.pref_title = l_title_desc;
		a_name_details.company_name = l_company_name;
		// The nucname home phone is passed on as the telephone field that ws_new_name matches and
		// inserts.
		a_name_details.telephone = l_home_phone;
		a_name_details.work_phone = l_work_phone;
		a_name_details.mobile_no = l_mobile_phone;
		a_name_details.fax_no = l_fax_phone;
		a_name_details.email_address = l_email_address;
		// name_ctr is stored on the details so that ws_new_name can use it in the fallback search,
		// the link update and the insert.
		a_name_details.name_ctr.AssignFrom((Sybase.PowerBuilder.PBDecimal)name_ctr);
		// The details returned by ws_new_name carry name_id, ws_status and ws_message. They go
		// through PBClone, and that result becomes this function's return value.
		a_name_details = Sybase.PowerBuilder.PBSystemFunctions.PBClone(ws_new_name(a_name_details));
		return a_name_details;
	}
	#endregion
}
#pragma warning restore 1591
