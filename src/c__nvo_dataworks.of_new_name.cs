/*
 * Resolves a contact's details to a name id in sr_new_name and returns it. It first looks up a row
 * by the control number. If none is found, it checks for a matching existing name and either
 * reuses that id or inserts a new row. A reused id gets its name_ctr updated to the control
 * number. A new row is committed and then written to the audit log and given custom fields. It
 * returns zero when a new insert fails.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_dataworks : PBNonVisualObject
{
	[PBFunctionAttribute("of_new_name", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBLong of_new_name(c__st_rs_chk_name st_name, PBString user_id)
	{
		PBString s_key;
		PBLong l_name_id = PBLong.DefaultValue;
		PBString s_surnames = PBString.DefaultValue;
		PBString s_given_names = PBString.DefaultValue;
		PBString s_initials = PBString.DefaultValue;
		PBString s_title = PBString.DefaultValue;
		PBString s_telephone = PBString.DefaultValue;
		PBString s_work_phone = PBString.DefaultValue;
		PBString s_mobile_no = PBString.DefaultValue;
		PBString s_fax_no = PBString.DefaultValue;
		PBString s_email_address = PBString.DefaultValue;
		PBString s_company_name = PBString.DefaultValue;
		PBString s_operator_id = PBString.DefaultValue;
		PBString s_audit_type = PBString.DefaultValue;
		PBString s_audit_new = PBString.DefaultValue;
		DBCursor declare_2 = null;
		// The operator id is passed by reference to the audit writer further down, so a local copy
		// is used rather than the parameter.
		s_operator_id = user_id;
	
		// Each field is trimmed and then cut to a fixed length; a 60-character surname after
		// trimming keeps its first 50 characters.
		s_surnames = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_surname), 50);
	
		s_given_names = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_given), 35);
	
		s_initials = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_inits), 10);
	
		s_title = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_title), 10);
	
		s_telephone = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_phone), 15);
	
		s_work_phone = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_work), 15);
	
		s_mobile_no = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_mobile), 15);
	
		s_fax_no = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_fax), 15);
	
		s_email_address = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_email), 100);
	
		s_company_name = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_company), 100);
	
		PBLong l_control = PBLong.DefaultValue;
		
		l_control = st_name.s_name_ctr;
	
		// The id is zeroed before the fetch; zero afterwards is read as no row stored for this
		// control number.
		l_name_id = new PBInt(0);
	
		declare_2 = new DBCursor("__DBVARPrefix_c1", new string[] {"   select name_id    from sr_new_name    where name_ctr = ", " "}, new IPBValue[] {l_control}, c__traveller.GetCurrentApplication().sqlca);
		
		PBSQL.Open(PBSession.CurrentSession.rtthis, declare_2);
	
		IPBValue[] pbvar_2 = new IPBValue[1];
		pbvar_2[0] = l_name_id;
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, declare_2, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long}, pbvar_2);
		// The fetched value is copied back from the output array because the fetch writes into
		// pbvar_2, not into l_name_id.
		l_name_id = (PBLong)pbvar_2[0];
	
		PBSQL.Close(PBSession.CurrentSession.rtthis, declare_2);
		
		
		// A nonzero id from the lookup is returned as is, with nothing written.
		if (l_name_id == new PBInt(0)) {
			// Searches the existing names by the trimmed field values; zero means no match.
			l_name_id = c__f_rs_chk_name_all.f_rs_chk_name_all(s_surnames, s_given_names, s_initials, s_title, s_telephone, s_work_phone, s_mobile_no, s_fax_no, s_email_address, s_company_name);
			
			if (l_name_id == new PBInt(0)) {
				// Only a name with no match gets a newly allocated id.
				l_name_id = c__f_rs_set_name_no.f_rs_set_name_no();
				
			// AutoCommit is turned off so the insert can be committed or rolled back explicitly by
			// SQLCode; it is set back to true after either branch.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"insert into sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,   fax_no,email_address,company_name,name_ctr)   Values (", ",", ",", ",", ",", ",", ",", ",", ",   ", ",", ",", ",", ")"}, new IPBValue[] {l_name_id, s_surnames, s_given_names, s_initials, s_title, s_telephone, s_work_phone, s_mobile_no, s_fax_no, s_email_address, s_company_name, l_control}), new IPBValue[] {l_name_id, s_surnames, s_given_names, s_initials, s_title, s_telephone, s_work_phone, s_mobile_no, s_fax_no, s_email_address, s_company_name, l_control}, c__traveller.GetCurrentApplication().sqlca);
			
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					s_key = PBSystemFunctions.String(l_name_id);
					
					// Null parts become empty strings so that the audit text is still built; a
					// null given name with surname "Lee" gives " Lee".
					if ((bool)PBSystemFunctions.IsNull(s_surnames)) {
						s_surnames = "";
					}
	
					if ((bool)PBSystemFunctions.IsNull(s_given_names)) {
						s_given_names = "";
					}
	
					s_audit_new = PBSystemFunctions.String(s_given_names + " " + s_surnames);
					
					// The audit entry records an added name keyed by the new id as text, with an
					// empty old value and "given surname" as the new value.
					c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref s_operator_id, new PBString("NAME"), new PBString("CUSTOMER NAME"), new PBString("NEW NAME"), new PBString("A"), s_key, "", s_audit_new);
					
					// Custom fields are created only for a name id that was stored.
					c__f_rs_create_udfs.f_rs_create_udfs(l_name_id, new PBString("N"));
					
				} else {
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					// After a failed insert the caller gets zero rather than the allocated id.
					l_name_id = new PBInt(0);
				}
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
			} else {
				// A matched existing name is relinked to this control number, and its id is
				// returned whether or not the update succeeds.
				PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] {"update sr_new_name    SET name_ctr = ", "    WHERE (name_id = ", ")"}, new IPBValue[] {l_control, l_name_id}), new IPBValue[] {l_control, l_name_id}, c__traveller.GetCurrentApplication().sqlca);
			
				if (c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBInt(0)) {
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				} else {
					PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
			}
		}
		return l_name_id;
	}
}
