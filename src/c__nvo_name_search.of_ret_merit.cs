/*
 * Builds and runs a name search against the sr_new_name table and appends each match to
 * dw_comp_list, marked with the origin "Merit". of_ret_merit reads the search fields from a cloned
 * parameter object, normalises each one and escapes its quotes with of_fix_quotes, then joins a
 * WHERE clause from the non-empty fields. The SQL goes into dw_list2 through SetSQLSelect, and its
 * rows are copied column by column into dw_comp_list. The ib_oracle flag decides whether surname,
 * given-name, company and email matches compare upper-cased values. When every search field is
 * empty, no query runs and dw_comp_list is left untouched.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;

public partial class c__nvo_name_search : PBNonVisualObject
{
	[PBFunction("of_ret_merit",(PBModifier.Protected), PBFunctionType.Function)]
	public virtual void of_ret_merit(c__name_search a_params)
	{
		#region Local Variables
		PBLong l_rows = PBLong.DefaultValue;
		PBLong l_work = PBLong.DefaultValue;
		PBLong l_cnt = PBLong.DefaultValue;
		PBLong l_errval = PBLong.DefaultValue;
		PBString l_surname = PBString.DefaultValue;
		PBString l_company = PBString.DefaultValue;
		PBString l_given_names = PBString.DefaultValue;
		PBString l_field_list = PBString.DefaultValue;
		PBString l_where_clause = PBString.DefaultValue;
		PBString l_more_where = PBString.DefaultValue;
		PBString l_init = PBString.DefaultValue;
		PBString l_title = PBString.DefaultValue;
		PBString l_tel = PBString.DefaultValue;
		PBString l_work_phone = PBString.DefaultValue;
		PBString l_mobile = PBString.DefaultValue;
		PBString l_email = PBString.DefaultValue;
		#endregion

		// The instance created here is replaced at once by the clone on the next line, so all
		// later fields are read from the clone.
		c__name_search l_params = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));

		l_params = (c__name_search)PBSystemFunctions.PBClone((PBPowerObject) (a_params));
		// Each text field follows the same rule: a null or empty value becomes "", which later
		// means no condition is added for that field. Otherwise the value is word-capitalised (for
		// example "smith" becomes "Smith") and its quotes are doubled.
		if (PBSystemFunctions.IsNull((PBAny) l_params.surname) | l_params.surname == new PBString(""))
		{
			l_surname = new PBString("");
		} 
		else
		{
			l_surname = PBSystemFunctions.WordCap(l_params.surname);
			l_surname = of_fix_quotes(l_surname);
		} 
		if (PBSystemFunctions.IsNull((PBAny) l_params.given_names) | l_params.given_names == new PBString(""))
		{
			l_given_names = new PBString("");
		} 
		else
		{
			l_given_names = PBSystemFunctions.WordCap(l_params.given_names);
			l_given_names = of_fix_quotes(l_given_names);
		} 
		if (PBSystemFunctions.IsNull((PBAny) l_params.initials) | l_params.initials == new PBString(""))
		{
			l_init = new PBString("");
		} 
		else
		{
			l_init = PBSystemFunctions.WordCap(l_params.initials);
			l_init = of_fix_quotes(l_init);
		} 
		if (PBSystemFunctions.IsNull((PBAny) l_params.pref_title) | l_params.pref_title == new PBString(""))
		{
			l_title = new PBString("");
		} 
		else
		{
			l_title = PBSystemFunctions.WordCap(l_params.pref_title);
			l_title = of_fix_quotes(l_title);
		} 
		l_company = new PBString("");
		if (PBSystemFunctions.IsNull((PBAny) l_params.company_name) | l_params.company_name == new PBString(""))
		{
			l_company = new PBString("");
		} 
		else
		{
			l_company = PBSystemFunctions.WordCap(l_params.company_name);
			l_company = of_fix_quotes(l_company);
		} 
		// Email and the three phone fields skip WordCap and only have their quotes doubled.
		if (PBSystemFunctions.IsNull((PBAny) l_params.email_address) | l_params.email_address == new PBString(""))
		{
			l_email = new PBString("");
		} 
		else
		{
			l_email = of_fix_quotes(l_params.email_address);
		} 
		if (PBSystemFunctions.IsNull((PBAny) l_params.telephone) | l_params.telephone == new PBString(""))
		{
			l_tel = new PBString("");
		} 
		else
		{
			l_tel = of_fix_quotes(l_params.telephone);
		} 
		if (PBSystemFunctions.IsNull((PBAny) l_params.mobile_no) | l_params.mobile_no == new PBString(""))
		{
			l_mobile = new PBString("");
		} 
		else
		{
			l_mobile = of_fix_quotes(l_params.mobile_no);
		} 
		if (PBSystemFunctions.IsNull((PBAny) l_params.work_phone) | l_params.work_phone == new PBString(""))
		{
			l_work_phone = new PBString("");
		} 
		else
		{
			l_work_phone = of_fix_quotes(l_params.work_phone);
		} 
		// The SELECT ends with "WHERE ", so the conditions built below are appended straight after
		// it.
		l_field_list = ("SELECT  sr_new_name.name_id,sr_new_name.surname,sr_new_name.given_names," + "sr_new_name.initials,sr_new_name.pref_title,sr_new_name.telephone," + " sr_new_name.work_phone,sr_new_name.mobile_no,sr_new_name.fax_no, " + "sr_new_name.responsible_code,sr_new_name.email_address,sr_new_name.company_name" + " FROM sr_new_name WHERE ");
		l_more_where = new PBString("");
		l_where_clause = new PBString("");
		// This filter always comes first, which keeps the clause non-empty. Each condition added
		// after it ends with " AND ", and the trailing one is trimmed further down.
		l_more_where = l_more_where + new PBString("(NAME_CTR = 0 or NAME_CTR is null ) AND ");
		if (l_surname != new PBString(""))
		{
			// With ib_oracle set, both the column and the value are upper-cased, so the prefix
			// match ignores case. Otherwise the word-capitalised value is matched against the
			// column as it is.
			if (ib_oracle == new PBBoolean(true))
			{
				l_more_where = l_more_where + new PBString("Upper(SURNAME) like ") + new PBString("Upper('") + l_surname + new PBString("%') AND ");
			} 
			else
			{
				l_more_where = l_more_where + new PBString("SURNAME like ") + new PBString("'") + l_surname + new PBString("%' AND ");
			} 
		} 
		if (l_given_names != new PBString(""))
		{
			if (ib_oracle == new PBBoolean(true))
			{
				l_more_where = l_more_where + new PBString("Upper(GIVEN_NAMES) like ") + new PBString("Upper('") + l_given_names + new PBString("%') AND ");
			} 
			else
			{
				l_more_where = l_more_where + new PBString("GIVEN_NAMES like ") + new PBString("'") + l_given_names + new PBString("%' AND ");
			} 
		} 
		// Initials and title are always matched without Upper, whatever ib_oracle holds.
		if (l_init != new PBString(""))
		{
			l_more_where = l_more_where + new PBString("INITIALS like ") + new PBString("'") + l_init + new PBString("%' AND ");
		} 
		if (l_title != new PBString(""))
		{
			l_more_where = l_more_where + new PBString("PREF_TITLE like ") + new PBString("'") + l_title + new PBString("%' AND ");
		} 
		if (l_company != new PBString(""))
		{
			if (ib_oracle == new PBBoolean(true))
			{
				l_more_where = l_more_where + new PBString("Upper(COMPANY_NAME) like ") + new PBString("Upper('") + l_company + new PBString("%') AND ");
			} 
			else
			{
				l_more_where = l_more_where + new PBString("COMPANY_NAME like ") + new PBString("'") + l_company + new PBString("%' AND ");
			} 
		} 
		if (l_email != new PBString(""))
		{
			if (ib_oracle == new PBBoolean(true))
			{
				// Email is the only field matched anywhere in the column: the value is wrapped in
				// % on both sides, while the other fields match only as a prefix.
				l_more_where = l_more_where + new PBString("Upper(EMAIL_ADDRESS) like ") + new PBString("Upper('%") + l_email + new PBString("%') AND ");
			} 
			else
			{
				l_more_where = l_more_where + new PBString("EMAIL_ADDRESS like ") + new PBString("'%") + l_email + new PBString("%' AND ");
			} 
		} 
		// Spaces are stripped before the emptiness test, so a telephone made only of spaces counts
		// as empty and adds no condition.
		l_tel = c__f_global_replace.f_global_replace(l_tel , new PBString(" "), new PBString(""));
		if (l_tel != new PBString(""))
		{
			l_tel = c__f_global_replace.f_global_replace(l_tel , new PBString(" "), new PBString(""));
			// The digits are prefix-matched against all four phone columns, with spaces removed
			// from the stored values too. For example, "02 555" becomes "02555" and finds a stored
			// "02 5551 234" in any of those columns. The four tests are ORed inside one set of
			// brackets.
			l_more_where = l_more_where + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + l_tel + new PBString("%' OR ") + new PBString("replace(WORK_PHONE,' ','') like ") + new PBString("'") + l_tel + new PBString("%' OR ") + new PBString("replace(MOBILE_NO,' ','') like ") + new PBString("'") + l_tel + new PBString("%' OR ") + new PBString("replace(FAX_NO,' ','') like ") + new PBString("'") + l_tel + new PBString("%') AND ");
		} 
		if (l_mobile != new PBString(""))
		{
			// Mobile and work phone build the same four-column OR group as telephone. Each
			// non-empty phone field adds its own group, and the groups are joined with AND.
			l_mobile = c__f_global_replace.f_global_replace(l_mobile , new PBString(" "), new PBString(""));
			l_more_where = l_more_where + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + l_mobile + new PBString("%' OR ") + new PBString("replace(WORK_PHONE,' ','') like ") + new PBString("'") + l_mobile + new PBString("%' OR ") + new PBString("replace(MOBILE_NO,' ','') like ") + new PBString("'") + l_mobile + new PBString("%' OR ") + new PBString("replace(FAX_NO,' ','') like ") + new PBString("'") + l_mobile + new PBString("%') AND ");
		} 
		if (l_work_phone != new PBString(""))
		{
			l_work_phone = c__f_global_replace.f_global_replace(l_work_phone , new PBString(" "), new PBString(""));
			l_more_where = l_more_where + new PBString("(replace(TELEPHONE,' ','') like ") + new PBString("'") + l_work_phone + new PBString("%' OR ") + new PBString("replace(WORK_PHONE,' ','') like ") + new PBString("'") + l_work_phone + new PBString("%' OR ") + new PBString("replace(MOBILE_NO,' ','') like ") + new PBString("'") + l_work_phone + new PBString("%' OR ") + new PBString("replace(FAX_NO,' ','') like ") + new PBString("'") + l_work_phone + new PBString("%') AND ");
		} 
		// When no field has a value, the method ends without querying, and dw_comp_list keeps
		// whatever rows it already held.
		if (l_surname == new PBString("") & l_given_names == new PBString("") & l_init == new PBString("") & l_title == new PBString("") & l_company == new PBString("") & l_tel == new PBString("") & l_mobile == new PBString("") & l_email == new PBString("") & l_mobile == new PBString("") & l_work_phone == new PBString(""))
		{
			l_more_where = new PBString("");
		} 
		else
		{
			// This looks at the last five characters. For a 50-character clause, Mid(…, 46, 5)
			// reads characters 46 to 50, and if they are " AND ", Mid(…, 1, 45) drops them.
			if (PBSystemFunctions.Mid(l_more_where, PBSystemFunctions.Len(l_more_where) - 4, 5) == new PBString(" AND "))
			{
				l_more_where = PBSystemFunctions.Mid(l_more_where, 1, PBSystemFunctions.Len(l_more_where) - 5);
			} 
			else
			{
				l_more_where = l_more_where;
			} 
			// ORDER BY is joined directly to the trimmed conditions. Results are sorted by
			// surname, then given names, then name_id.
			l_where_clause = l_field_list + l_more_where + new PBString("ORDER BY sr_new_name.surname ASC,sr_new_name.given_names ASC,sr_new_name.name_id ASC");
			// Setting DataObject comes first because SetTransObject, SetSQLSelect and Retrieve all
			// act on the DataWindow object assigned here.
			dw_list2.DataObject = "d_rs_chk_name_list";
			dw_list2.SetTransObject(c__traveller.GetCurrentApplication().sqlca);
			// The value returned by SetSQLSelect is kept so that a failed SQL change can be
			// reported together with an empty retrieve.
			l_errval = (PBLong) dw_list2.SetSQLSelect(l_where_clause);
			l_rows = dw_list2.Retrieve();
			// istr_db_error is overwritten with dw_list2's error text on every call that reaches
			// this point. The "|No rows returned|" note and the full SQL are added only when no
			// rows came back and SetSQLSelect returned a negative value.
			istr_db_error = dw_list2.istr_err;
			if (l_rows < 1  & l_errval < 0)
			{
				istr_db_error = istr_db_error + new PBString("|No rows returned|") + l_where_clause;
			} 
			if (dw_list2.RowCount() > 0)
			{
				// Rows are numbered from 1 in the DataWindow. InsertRow(0) adds each new row after
				// the existing ones, so results from earlier searches stay in dw_comp_list.
				for (l_cnt=1;l_cnt<=dw_list2.RowCount();l_cnt++)
				{
					l_work = dw_comp_list.InsertRow(0);
					dw_comp_list.SetItem(l_work, new PBString("surname")  , dw_list2.GetItemString(l_cnt, new PBString("surname")));
					dw_comp_list.SetItem(l_work, new PBString("given_names") , dw_list2.GetItemString(l_cnt, new PBString("given_names")));
					// Some column names differ between the two DataWindows: pref_title goes to
					// title, mobile_no to mobile_phone and email_address to email.
					dw_comp_list.SetItem(l_work, new PBString("title") , dw_list2.GetItemString(l_cnt, new PBString("pref_title")));
					dw_comp_list.SetItem(l_work, new PBString("initials") , dw_list2.GetItemString(l_cnt, new PBString("initials")));
					dw_comp_list.SetItem(l_work, new PBString("telephone") , dw_list2.GetItemString(l_cnt, new PBString("telephone")));
					dw_comp_list.SetItem(l_work, new PBString("work_phone") , dw_list2.GetItemString(l_cnt, new PBString("work_phone")));
					dw_comp_list.SetItem(l_work, new PBString("mobile_phone") , dw_list2.GetItemString(l_cnt, new PBString("mobile_no")));
					dw_comp_list.SetItem(l_work, new PBString("fax_no") , dw_list2.GetItemString(l_cnt, new PBString("fax_no")));
					dw_comp_list.SetItem(l_work, new PBString("responsible_code") , dw_list2.GetItemString(l_cnt, new PBString("responsible_code")));
					dw_comp_list.SetItem(l_work, new PBString("email"), dw_list2.GetItemString(l_cnt, new PBString("email_address")));
					dw_comp_list.SetItem(l_work, new PBString("company_name"), dw_list2.GetItemString(l_cnt, new PBString("company_name")));
					// Every copied row gets the origin "Merit" with code "M", a name_ctr of "0"
					// and an order_no of 3, which tells these rows apart from other entries in
					// dw_comp_list.
					dw_comp_list.SetItem(l_work, new PBString("name_origin"), new PBString("Merit"));
					dw_comp_list.SetItem(l_work, new PBString("name_origin_code") , new PBString("M"));
					dw_comp_list.SetItem(l_work, new PBString("name_id"), (PBAny) (dw_list2.GetItemNumber(l_cnt, new PBString("name_id"))));
					dw_comp_list.SetItem(l_work, new PBString("name_ctr") , new PBString("0"));
					dw_comp_list.SetItem(l_work, new PBString("order_no") , (PBAny) new PBInt(3));
				} 
			} 
		} 
	}

	/// <summary>
	/// Doubles every single quote so the value can sit inside a quoted SQL literal. For "O'Brien",
	/// Pos finds the quote at 2, giving "O'" plus "'" plus "Brien" = "O''Brien". A string without
	/// quotes, including "", comes back unchanged.
	/// </summary>
	[PBFunction("of_fix_quotes",(PBModifier.Protected), PBFunctionType.Function)]
	public virtual PBString of_fix_quotes(PBString a_string)
	{
		#region Local Variables
		PBString l_s1 = PBString.DefaultValue;
		PBString l_s2 = PBString.DefaultValue;
		PBString l_s = PBString.DefaultValue;
		PBInt l_pos = PBInt.DefaultValue;
		#endregion

		l_s = a_string;
		l_pos = (PBInt) PBSystemFunctions.Pos(l_s , new PBString("'"));
		while ((PBLong)l_pos > (PBLong) 0)
		{
			l_s1 = PBSystemFunctions.Mid(l_s, (PBLong) 1, (PBLong) l_pos);
			l_s2 = PBSystemFunctions.Mid(l_s, (PBLong) l_pos + (PBLong) 1);
			l_s = l_s1 + new PBString("'") + l_s2;
			// The next search starts at l_pos + 2, just past the quote inserted on this pass.
			// Searching from l_pos + 1 would find that new quote again, and the loop would never
			// end.
			l_pos = (PBInt) PBSystemFunctions.Pos(l_s , new PBString("'"), (PBLong) l_pos + (PBLong) 2);
		} 
		return l_s;
	}
}
