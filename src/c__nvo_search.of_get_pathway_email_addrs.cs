/*
 * Looks up a person by key and returns a display name of title, given name and surname, capped at
 * 100 characters. The instance flag istr_property_sys picks the source: "B" reads one row from
 * Infodbo.Names, and "D" walks two joined cursors over personal and then company communication
 * rows. Contact fields (home, business, mobile, fax, email) are collected along the way, but the
 * returned string is built only from the name parts. All SQL runs on proptransobj, whose SQLCode
 * drives each fetch loop.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroup("nvo_search", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl")]
public partial class c__nvo_search : Sybase.PowerBuilder.PBNonVisualObject
{
	[PBFunction("of_get_pathway_email_addrs", PBModifier.None, PBFunctionType.Other)]
	public virtual PBString of_get_pathway_email_addrs(PBLong a_key_id)
	{
		// Holds the key that is bound into every statement below; it is set from a_key_id before
		// any SQL runs.
		PBLong ll_key = PBLong.DefaultValue;
		PBLong ll_sqlcode = PBLong.DefaultValue;
		PBLong ll_count = PBLong.DefaultValue;
		PBString ls_addr = PBString.DefaultValue;
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_givenname = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_home = PBString.DefaultValue;
		PBString ls_business = PBString.DefaultValue;
		PBString ls_fax = PBString.DefaultValue;
		PBString ls_mobile = PBString.DefaultValue;
		PBString ls_email = PBString.DefaultValue;
		PBString ls_commtype = PBString.DefaultValue;
		PBString ls_descr = PBString.DefaultValue;
		PBString ls_compname = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		DBCursor lds_phones = null;
		DBCursor lds_emails = null;
		ll_key = a_key_id;
		if ((bool) (istr_property_sys == new PBString("B")))
		{
			IPBValue[] lv_names = new IPBValue[8]{ ls_surname, ls_givenname, ls_title, ls_home, ls_business, ls_mobile, ls_fax, ls_email };
			DBStatement lds_select = new DBStatement(new DBStatement(new string[2]{ "select Surname,Given_Name,Title,Phone_H,Phone_W,Phone_M,Fax,Email     from Infodbo.Names    where Name_key = ", "    " }, new IPBValue[1]{ ll_key }), new DBOutputVarInfo[8]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
			// Runs a single-row select with ll_key as the one input value and all eight outputs
			// typed as strings; if no row matches, the locals keep their default values.
			PBSQL.Select(PBSession.CurrentSession.rtthis, lds_select, new IPBValue[1]{ ll_key }, lv_names, new PBDataType[8]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, proptransobj);
			ls_surname = (PBString) lv_names[0];
			ls_givenname = (PBString) lv_names[1];
			ls_title = (PBString) lv_names[2];
			ls_home = (PBString) lv_names[3];
			ls_business = (PBString) lv_names[4];
			ls_mobile = (PBString) lv_names[5];
			ls_fax = (PBString) lv_names[6];
			ls_email = (PBString) lv_names[7];
			ll_sqlcode = proptransobj.SQLCode;
		}
		else
		{
			// Any flag other than "B" or "D" skips all database access, so only the null handling
			// below runs.
			if ((bool) (istr_property_sys == new PBString("D")))
			{
				// Builds the person-level cursor with the key spliced between the two SQL
				// fragments, and builds it a second time if the first attempt gave null; it must
				// exist before Open.
				if ((lds_phones = new DBCursor("__DBVARPrefix_c10", new string[2]{ "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM desc    " }, new IPBValue[1]{ ll_key }, proptransobj)) == null)
					lds_phones = new DBCursor("__DBVARPrefix_c10", new string[2]{ "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM desc    " }, new IPBValue[1]{ ll_key }, proptransobj);
				// The cursor is ordered by TPKCNAPCOM descending, so the highest-keyed
				// communication row is fetched first.
				PBSQL.Open(PBSession.CurrentSession.rtthis, lds_phones);
				ll_count = (PBLong) 0;
				ll_sqlcode = (PBLong) 0;
				// Loops until SQLCode is nonzero, which ends the loop both at end of rows (100)
				// and on an error.
				while (!(bool) (ll_sqlcode != (PBLong) 0))
				{
					IPBValue[] lv_phone_row = new IPBValue[7]{ ls_surname, ls_givenname, ls_title, ls_commtype, ls_descr, ls_compname, ls_initials };
					// Fetches the next row into the seven-slot array; the array must match the
					// cursor's seven select columns in count and order.
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_phones, new DBStatement(new DBOutputVarInfo[7]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[7]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_phone_row);
					ls_surname = (PBString) lv_phone_row[0];
					ls_givenname = (PBString) lv_phone_row[1];
					ls_title = (PBString) lv_phone_row[2];
					ls_commtype = (PBString) lv_phone_row[3];
					ls_descr = (PBString) lv_phone_row[4];
					ls_compname = (PBString) lv_phone_row[5];
					ls_initials = (PBString) lv_phone_row[6];
					ll_sqlcode = proptransobj.SQLCode;
					// Rows are used only on a successful fetch, so the failing fetch that ends the
					// loop adds no contact data.
					if ((bool) (ll_sqlcode == (PBLong) 0))
					{
						// Rows with a null or empty CommType are skipped, such as a person with no
						// communication rows whose left joins give nulls.
						if ((bool) !(PBSystemFunctions.IsNull((PBAny)ls_commtype) | ls_commtype == new PBString("")))
						{
							// Pos does a substring test, so a CommType of "Home Phone" counts as
							// Home, and the else-if order means a value containing both "Home" and
							// "Fax" fills only the home slot.
							if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("Home")) != (PBLong) 0))
							{
								// Each slot is filled only while it is still null or empty, so the
								// first matching row wins; with descending order, that is the
								// highest TPKCNAPCOM.
								if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_home) | ls_home == new PBString("")))
									ls_home = ls_descr;
							}
							else if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("Business")) != (PBLong) 0))
							{
								if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_business) | ls_business == new PBString("")))
									ls_business = ls_descr;
							}
							else if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("Fax")) != (PBLong) 0))
							{
								if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_fax) | ls_fax == new PBString("")))
									ls_fax = ls_descr;
							}
							else if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("Mobile")) != (PBLong) 0))
							{
								if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_mobile) | ls_mobile == new PBString("")))
									ls_mobile = ls_descr;
							}
							else if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("E-mail")) != (PBLong) 0))
							{
								if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_email) | ls_email == new PBString("")))
									ls_email = ls_descr;
							}
						}
					}
				}
				// The cursor is closed before the company query reuses the same output locals.
				PBSQL.Close(PBSession.CurrentSession.rtthis, lds_phones);
				// ls_compname here is whatever the last fetch loop left; the company-level query
				// runs only when it is non-empty.
				if ((bool) (ls_compname != new PBString("")))
				{
					// Same shape as the person query but joins cnaccom and orders by TPKCNACCOM,
					// so company communication rows are read next.
					if ((lds_emails = new DBCursor("__DBVARPrefix_c11", new string[2]{ "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM desc    " }, new IPBValue[1]{ ll_key }, proptransobj)) == null)
						lds_emails = new DBCursor("__DBVARPrefix_c11", new string[2]{ "   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM desc    " }, new IPBValue[1]{ ll_key }, proptransobj);
					PBSQL.Open(PBSession.CurrentSession.rtthis, lds_emails);
					ll_count = (PBLong) 0;
					ll_sqlcode = (PBLong) 0;
					while (!(bool) (ll_sqlcode != (PBLong) 0))
					{
						// Passing the current values in means slots that already hold data from
						// the person pass are not cleared before the fetch.
						IPBValue[] lv_company_row = new IPBValue[7]{ ls_surname, ls_givenname, ls_title, ls_commtype, ls_descr, ls_compname, ls_initials };
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_emails, new DBStatement(new DBOutputVarInfo[7]{ new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[7]{ PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, lv_company_row);
						ls_surname = (PBString) lv_company_row[0];
						ls_givenname = (PBString) lv_company_row[1];
						ls_title = (PBString) lv_company_row[2];
						ls_commtype = (PBString) lv_company_row[3];
						ls_descr = (PBString) lv_company_row[4];
						ls_compname = (PBString) lv_company_row[5];
						ls_initials = (PBString) lv_company_row[6];
						ll_sqlcode = proptransobj.SQLCode;
						if ((bool) (ll_sqlcode == (PBLong) 0))
						{
							// The same first-non-empty-wins rule applies. Slots already filled by
							// the person pass are kept, so company rows only fill gaps.
							if ((bool) !(PBSystemFunctions.IsNull((PBAny)ls_commtype) | ls_commtype == new PBString("")))
							{
								if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("Home")) != (PBLong) 0))
								{
									if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_home) | ls_home == new PBString("")))
										ls_home = ls_descr;
								}
								else if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("Business")) != (PBLong) 0))
								{
									if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_business) | ls_business == new PBString("")))
										ls_business = ls_descr;
								}
								else if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("Fax")) != (PBLong) 0))
								{
									if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_fax) | ls_fax == new PBString("")))
										ls_fax = ls_descr;
								}
								else if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("Mobile")) != (PBLong) 0))
								{
									if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_mobile) | ls_mobile == new PBString("")))
										ls_mobile = ls_descr;
								}
								else if ((bool) (PBSystemFunctions.Pos(ls_commtype, new PBString("E-mail")) != (PBLong) 0))
								{
									if ((bool) (PBSystemFunctions.IsNull((PBAny)ls_email) | ls_email == new PBString("")))
										ls_email = ls_descr;
								}
							}
						}
					}
					PBSQL.Close(PBSession.CurrentSession.rtthis, lds_emails);
				}
			}
		}
		// Surname and given name are trimmed as well as null-defaulted, because they go into the
		// returned string.
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_surname))
			ls_surname = new PBString("");
		else
			ls_surname = PBSystemFunctions.Trim(ls_surname);
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_givenname))
			ls_givenname = new PBString("");
		else
			ls_givenname = PBSystemFunctions.Trim(ls_givenname);
		// Contact fields are only turned from null into empty and are not trimmed.
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_home))
			ls_home = new PBString("");
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_business))
			ls_business = new PBString("");
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_mobile))
			ls_mobile = new PBString("");
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_compname))
			ls_compname = new PBString("");
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_fax))
			ls_fax = new PBString("");
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_email))
			ls_email = new PBString("");
		if ((bool) PBSystemFunctions.IsNull((PBAny)ls_title))
			ls_title = new PBString("");
		// Reset so the result holds only the name built next.
		ls_addr = new PBString("");
		// Trim removes outer spaces only. For example, title "Dr", given name "" and surname
		// "Smith" gives "Dr  Smith" with two inner spaces, and three empty parts give "".
		ls_compname = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_givenname + new PBString(" ") + ls_surname);
		ls_addr += ls_compname;
		// Len counts characters. Anything over 100 is cut to the first 100 by Mid starting at
		// position 1, so a 120-character name keeps characters 1–100.
		ll_count = PBSystemFunctions.Len(ls_addr);
		if ((bool) (ll_count > (PBLong) 100))
			ls_addr = PBSystemFunctions.Mid(ls_addr, (PBLong) 1, (PBLong) 100);
		return ls_addr;
	}
}
