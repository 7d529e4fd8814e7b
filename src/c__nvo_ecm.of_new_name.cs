/*
 * Finds or creates the name_id that belongs to a record counter, starting from a name structure
 * whose fields are trimmed and cut to fixed lengths. It first looks in sr_new_name for a row
 * already carrying the counter. Failing that, it asks f_rs_chk_name_all for a matching name. With
 * no match, it allocates a number through f_rs_set_name_no, inserts the row in an explicit
 * transaction, writes an audit entry and calls f_rs_create_udfs. With a match, it moves the
 * counter onto that row. Every statement runs on the application's shared sqlca transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_ecm: PBNonVisualObject
{

	/// <summary>
	/// Returns the name_id now linked to the record counter: an already linked one, a matching
	/// existing one, or a newly allocated one; 0 if allocation returns 0 or the new name is not stored.
	/// </summary>
	[PBFunction("of_new_name", PBModifier.None, PBFunctionType.Function)]
	public virtual PBLong of_new_name(c__st_rs_chk_name st_name, PBString user_id)
	{
		PBLong al_rtn = new PBLong();
		PBLong al_ctr = new PBLong();
		PBString sle_surname = new PBString();
		PBString sle_given = new PBString();
		PBString sle_inits = new PBString();
		PBString sle_title = new PBString();
		PBString sle_phone = new PBString();
		PBString sle_work = new PBString();
		PBString sle_mobile = new PBString();
		PBString sle_fax = new PBString();
		PBString sle_email = new PBString();
		PBString sle_company = new PBString();
		PBString ls_user_id = new PBString();
		PBString ls_ctr = new PBString();
		PBString ls_change_data = new PBString();
		DBCursor lds_new_name = null;
		PBBoolean lb_saved = new PBBoolean(false);
		
		ls_user_id = user_id;
		// Trimming comes before Left so that leading blanks don't use up the limit; a 60-character
		// surname keeps only its first 50 characters.
		sle_surname = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_surname), (PBLong)new PBInt(50));
		sle_given = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_given), (PBLong)new PBInt(35));
		sle_inits = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_inits), (PBLong)new PBInt(10));
		sle_title = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_title), (PBLong)new PBInt(10));
		sle_phone = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_phone), (PBLong)new PBInt(15));
		sle_work = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_work), (PBLong)new PBInt(15));
		sle_mobile = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_mobile), (PBLong)new PBInt(15));
		sle_fax = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_fax), (PBLong)new PBInt(15));
		sle_email = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_email), (PBLong)new PBInt(100));
		sle_company = PBSystemFunctions.Left(PBSystemFunctions.Trim(st_name.s_company), (PBLong)new PBInt(100));
		al_ctr = st_name.s_name_ctr;
		// The fetch below reads its result back from an array seeded with this 0, so 0 is the
		// value tested when the cursor yields no row.
		al_rtn = (PBLong)new PBInt(0);

		// Only the first row is fetched, so if several rows share the counter, whichever comes
		// back first is used.
		lds_new_name=new DBCursor("__DBVARPrefix_c1", new string[]{"   select name_id    from sr_new_name    where name_ctr = ", " "}, new IPBValue[]{al_ctr}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, lds_new_name);
		IPBValue[] lv_fetched = new IPBValue[]{al_rtn};
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_new_name, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBLong.DataType}, lv_fetched);
		al_rtn = (PBLong)lv_fetched[0];
		PBSQL.Close(PBSessionBase.CurrentSession.rtthis, lds_new_name);
			
		// A value of 0 means no name is linked to this counter yet, so the name data itself
		// decides the result.
		if ((bool)(al_rtn == (PBLong)new PBInt(0)))
		{
			// A nonzero result is the name_id of an existing matching name, which the else branch
			// relinks instead of inserting a duplicate.
			al_rtn = c__f_rs_chk_name_all.f_rs_chk_name_all(sle_surname, sle_given, sle_inits, sle_title, sle_phone, sle_work, sle_mobile, sle_fax, sle_email, sle_company);
			if ((bool)(al_rtn == (PBLong)new PBInt(0)))
			{
			// insert new data into sr_new_name
			al_rtn = c__f_rs_set_name_no.f_rs_set_name_no();
			// AutoCommit is switched off so the insert can be committed or rolled back explicitly;
			// it is turned back on below on both paths.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit=new PBBoolean(false);
			PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert into sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,   fax_no,email_address,company_name,name_ctr)"+
				"   Values (",",",",",",",",",",",",",",",",   ",",",",",",",")"},new IPBValue[]{al_rtn,sle_surname,sle_given,sle_inits,sle_title,sle_phone,sle_work,sle_mobile,sle_fax,sle_email,sle_company,al_ctr}),new IPBValue[]{al_rtn,sle_surname,sle_given,sle_inits,sle_title,sle_phone,sle_work,sle_mobile,sle_fax,sle_email,sle_company,al_ctr}, c__traveller.GetCurrentApplication().sqlca);
			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
			{
				PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				
				lb_saved = new PBBoolean(true);
				// The new name_id, as text, is the key recorded in the audit entry.
				ls_ctr = PBSystemFunctions.String((PBAny)al_rtn);
				// Null parts are blanked so the concatenation below stays non-null; with given
				// name Ann and a null surname, the change data becomes "Ann ".
				if((bool)PBSystemFunctions.IsNull((PBAny)sle_surname))
				{
					
					sle_surname = new PBString("");
				}
				if ((bool)PBSystemFunctions.IsNull((PBAny)sle_given))
				{
					
					sle_given = new PBString("");
				}
				
				ls_change_data = PBSystemFunctions.String((PBAny)(sle_given + new PBString(" ") + sle_surname));
				
				c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref ls_user_id, new PBString("NAME"), new PBString("CUSTOMER NAME"), new PBString("NEW NAME"), new PBString("A"), ls_ctr, new PBString(""), ls_change_data);
			}
			else
			{PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
			// Resetting to 0 tells the caller that no name was stored, even though a number was
			// already allocated.
			al_rtn = (PBLong)new PBInt(0);}
			// Restores the sqlca setting whether the insert succeeded or not.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit=new PBBoolean(true);
            // Runs only when the insert was committed, using the allocated number.
            if ((bool)lb_saved)
            c__f_rs_create_udfs.f_rs_create_udfs(al_rtn, new PBString("N"));
			}
			else
			{
			// there is already an existing customer name matching this one
				PBSQL.Update(PBSession.CurrentSession.rtthis,new DBStatement(new string[]{"update sr_new_name    SET name_ctr = ","    WHERE (name_id = ",")"},new IPBValue[]{al_ctr,al_rtn}),new IPBValue[]{al_ctr,al_rtn}, c__traveller.GetCurrentApplication().sqlca);
				// A failed update is rolled back, but the matched name_id is still returned.
				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)new PBInt(0)))
				{
					PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
				}
				else
				{PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);}
			}
		}

		// Returns the linked, matched or new name_id, or 0 when allocation gave 0 or the insert
		// failed.
		return al_rtn;
	}
}
