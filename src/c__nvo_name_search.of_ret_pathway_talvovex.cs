/*
 * Fills dw_comp_list with candidate name records for a name search, taken from one of two sources.
 * When istr_cloud_enabled is "Y", invo_zenlebex supplies property-rating name details, and each
 * one is copied into a new row. Otherwise the non-empty search fields become a SQL WHERE clause,
 * and the result is retrieved into dw_list through proptransobj. The joined rows, one per contact
 * method, are then collapsed into one dw_comp_list row per name id. Both paths append rows with
 * name_id "0" and order_no 2, and this method does not clear rows already in dw_comp_list.
 */
using System;
using System.ComponentModel;
using Sybase.PowerBuilder;

// Generated for nvo_name_search, a Non-Visual Object (NVO) in library velsavik
[Sybase.PowerBuilder.PBGroup ("nvo_name_search", Sybase.PowerBuilder.PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_name_search : Sybase.PowerBuilder.PBNonVisualObject
{
	
	/// <summary>
	/// Returns nothing; its only output is rows appended to dw_comp_list, plus the rows left in
	/// dw_list on the database path.
	/// </summary>
	[Sybase.PowerBuilder.PBFunction ("of_ret_pathway_talvovex", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Subroutine)]
	public virtual void of_ret_pathway_talvovex(c__name_search a_params)
	{
		Sybase.PowerBuilder.PBLong ll_rc = PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_row = PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_comp_row = PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_count = PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_nid = PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_new_nid = PBLong.DefaultValue;

		Sybase.PowerBuilder.PBLong ll_old_nid = PBLong.DefaultValue;

		Sybase.PowerBuilder.PBString ls_surname = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_init = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_given = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_wa = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_co = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_sql = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_where = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_email = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_final_where = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_final_sql = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_pref = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_phone = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_work = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_fax = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_type = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_number = PBString.DefaultValue;

		Sybase.PowerBuilder.PBString ls_mobile = PBString.DefaultValue;

		c__name_search ds_search = (c__name_search) ((Sybase.PowerBuilder.IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__name_search));

		c__prop_rating_list lstr_dets = (c__prop_rating_list) ((Sybase.PowerBuilder.IPBSession) PBSessionBase.GetCurrentSession ()).CreateInstance (typeof (c__prop_rating_list));

		// The search fields are read from a clone of a_params, so the caller's object is only
		// passed on, unchanged, to the cloud call.
		ds_search = PBSystemFunctions.PBClone (a_params);
		if (this.istr_cloud_enabled == (new PBString ("Y")))
		{
			// If invo_zenlebex is not valid, lstr_dets stays the empty instance created above, and
			// the UpperBound check below then adds no rows.
			if (PBSystemFunctions.IsValid (this.invo_zenlebex) == (new PBBoolean (true))) lstr_dets = PBSystemFunctions.PBClone (this.invo_zenlebex.uf_get_prop_rating_names (a_params, this.istr_prop_type, this.il_srch_limit, this.istr_cloud_url, (new PBString ("merit_user")), this.istr_ra_data, this.istr_pt_data, this.istr_site));
			if (PBSystemFunctions.UpperBound (lstr_dets.prop_rating_dets) > (new PBInt (0)))
			{
				for (ll_count = (new PBInt (1)); ll_count <= PBSystemFunctions.UpperBound (lstr_dets.prop_rating_dets); ll_count++)
				{
					ll_comp_row = this.dw_comp_list.InsertRow ((new PBInt (0)));
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("surname"), (lstr_dets.prop_rating_dets [ll_count]).surname);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("given_names"), (lstr_dets.prop_rating_dets [ll_count]).given_name);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("title"), (lstr_dets.prop_rating_dets [ll_count]).title);
					// Initials are derived from the first character of the surname, for example
					// "Smith" gives "S", not from any initials value in the details.
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("initials"), PBSystemFunctions.Mid ((lstr_dets.prop_rating_dets [ll_count]).surname, (new PBInt (1)), (new PBInt (1))));
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("telephone"), (lstr_dets.prop_rating_dets [ll_count]).telephone);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("work_phone"), (lstr_dets.prop_rating_dets [ll_count]).work_phone);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("mobile_phone"), (lstr_dets.prop_rating_dets [ll_count]).mobile_phone);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("fax_no"), (lstr_dets.prop_rating_dets [ll_count]).fax_no);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("email"), (lstr_dets.prop_rating_dets [ll_count]).email);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("company_name"), (lstr_dets.prop_rating_dets [ll_count]).company_name);
					// Cloud rows take their origin label from istr_prop_sys_name, while database
					// rows below use the literal "Pathway".
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("name_origin"), this.istr_prop_sys_name);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("name_origin_code"), this.istr_prop_type);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("name_ctr"), (lstr_dets.prop_rating_dets [ll_count]).name_ctr);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("name_id"), new PBString ("0"));
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("order_no"), new PBInt (2));
				}
			}
		}
		else
		{
			// For each search field, null and empty are both treated as blank, and a blank field
			// adds no condition to the WHERE clause. Name fields are word-capitalised and passed
			// through of_fix_quotes before being embedded in SQL text.
			if (PBSystemFunctions.IsNull (ds_search.surname) | ds_search.surname == (new PBString ("")))
			{
				ls_surname = (new PBString (""));
			}
			else
			{
				ls_surname = PBSystemFunctions.WordCap (ds_search.surname);
				ls_surname = this.of_fix_quotes (ls_surname);
			}
			if (PBSystemFunctions.IsNull (ds_search.given_names) | ds_search.given_names == (new PBString ("")))
			{
				ls_given = (new PBString (""));
			}
			else
			{
				ls_given = PBSystemFunctions.WordCap (ds_search.given_names);
				ls_given = this.of_fix_quotes (ls_given);
			}
			if (PBSystemFunctions.IsNull (ds_search.initials) | ds_search.initials == (new PBString ("")))
			{
				ls_init = (new PBString (""));
			}
			else
			{
				ls_init = PBSystemFunctions.WordCap (ds_search.initials);
				ls_init = this.of_fix_quotes (ls_init);
			}
			if (PBSystemFunctions.IsNull (ds_search.pref_title) | ds_search.pref_title == (new PBString ("")))
			{
				ls_pref = (new PBString (""));
			}
			else
			{
				ls_pref = PBSystemFunctions.WordCap (ds_search.pref_title);
				ls_pref = this.of_fix_quotes (ls_pref);
			}
			// ls_wa is always blank here, so it never blocks the all-blank test below.
			ls_wa = (new PBString (""));
			if (PBSystemFunctions.IsNull (ds_search.company_name) | ds_search.company_name == (new PBString ("")))
			{
				ls_co = (new PBString (""));
			}
			else
			{
				ls_co = PBSystemFunctions.WordCap (ds_search.company_name);
				ls_co = this.of_fix_quotes (ls_co);
			}
			if (PBSystemFunctions.IsNull (ds_search.email_address) | ds_search.email_address == (new PBString ("")))
			{
				ls_email = (new PBString (""));
			}
			else
			{
				// Email is not word-capitalised and is later matched without Upper, so its case is
				// passed through as typed.
				ls_email = ds_search.email_address;
				ls_email = this.of_fix_quotes (ls_email);
			}
			if (PBSystemFunctions.IsNull (ds_search.telephone) | ds_search.telephone == (new PBString ("")))
			{
				ls_phone = (new PBString (""));
			}
			else
			{
				ls_phone = ds_search.telephone;
				ls_phone = this.of_fix_quotes (ls_phone);
				// Every space is removed from the phone so it can be compared with the
				// space-stripped DESCR in SQL, for example "09 123 4567" becomes "091234567".
				while (PBSystemFunctions.Pos (ls_phone, (new PBString (" "))) > (new PBInt (0)))
				{
					ls_phone = PBSystemFunctions.Replace (ls_phone, PBSystemFunctions.Pos (ls_phone, (new PBString (" "))), (new PBInt (1)), (new PBString ("")));
				}
			}
			if (PBSystemFunctions.IsNull (ds_search.mobile_no) | ds_search.mobile_no == (new PBString ("")))
			{
				ls_mobile = (new PBString (""));
			}
			else
			{
				// Mobile and work numbers keep their spaces and only get of_fix_quotes when
				// appended to the WHERE clause.
				ls_mobile = ds_search.mobile_no;
			}
			if (PBSystemFunctions.IsNull (ds_search.work_phone) | ds_search.work_phone == (new PBString ("")))
			{
				ls_work = (new PBString (""));
			}
			else
			{
				ls_work = ds_search.work_phone;
			}
			// The base SELECT ends with "WHERE ", so a non-empty clause must follow it. The column
			// order fixes the positions read later: 1 id, 2 given name, 3 surname, 4 title, 5
			// CommType, 6 DESCR, 7 company, 8 initials.
			ls_sql = (new PBString ("SELECT q.tpkcnaidty, p.GIVENNAME, p.SURNAME, t.TITLE, ") + (new PBString ("a.CommType, b.DESCR, c.COMPNAME, p.INITIALS ")) + (new PBString (" FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty=b.tfkcnaidty ")) + (new PBString ("left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY ")) + (new PBString ("left outer join CNACOMT a on a.TPKCNACOMT=b.TFKCNACOMT ")) + (new PBString ("left outer join cnapers p   ON p.tfkcnaidty  =q.tpkcnaidty ")) + (new PBString ("left outer join CNATITL T   ON T.TPKCNATITL  =P.TFKCNATITL WHERE ")));
			ls_where = (new PBString (""));
			ls_final_sql = (new PBString (""));
			// Each name condition is a case-insensitive prefix match ending in " AND ", for
			// example surname "Smi" adds "Upper(p.SURNAME) like 'SMI%' AND ".
			if (ls_surname != (new PBString ("")))
			{
				ls_where = ls_where + (new PBString ("Upper(p.SURNAME) like ")) + (new PBString ("'")) + PBSystemFunctions.Upper (ls_surname) + (new PBString ("%' AND "));
			}
			if (ls_given != (new PBString ("")))
			{
				ls_where = ls_where + (new PBString ("Upper(p.GIVENNAME) like ")) + (new PBString ("'")) + PBSystemFunctions.Upper (ls_given) + (new PBString ("%' AND "));
			}
			if (ls_init != (new PBString ("")))
			{
				ls_where = ls_where + (new PBString ("Upper(p.INITIALS) like ")) + (new PBString ("'")) + PBSystemFunctions.Upper (ls_init) + (new PBString ("%' AND "));
			}
			if (ls_pref != (new PBString ("")))
			{
				ls_where = ls_where + (new PBString ("Upper(t.TITLE) like ")) + (new PBString ("'")) + PBSystemFunctions.Upper (ls_pref) + (new PBString ("%' AND "));
			}
			if (ls_email != (new PBString ("")))
			{
				// Email is a contains match ('%x%') on DESCR with spaces removed, applied to the
				// joined contact row itself, so only matching contact rows come back for that
				// name.
				ls_where = ls_where + (new PBString ("(replace(b.DESCR,' ','') like ")) + (new PBString ("'%")) + ls_email + (new PBString ("%') AND "));
			}
			if (ls_phone != (new PBString ("")))
			{
				// Phone numbers are tested through EXISTS on any cnapcom row of the identity. The
				// main join therefore still returns all of that name's contact rows, and its other
				// numbers and email can be filled in below.
				ls_where = ls_where + (new PBString ("(exists (select 1 from cnapcom b2 where b2.tfkcnaidty = q.tpkcnaidty and replace(b2.DESCR,' ','') like ")) + (new PBString ("'")) + ls_phone + (new PBString ("%')) AND "));
			}
			if (ls_mobile != (new PBString ("")))
			{
				ls_where = ls_where + (new PBString ("(exists (select 1 from cnapcom b2 where b2.tfkcnaidty = q.tpkcnaidty and replace(b2.DESCR,' ','') like ")) + (new PBString ("'")) + this.of_fix_quotes (ls_mobile) + (new PBString ("%')) AND "));
			}
			if (ls_work != (new PBString ("")))
			{
				ls_where = ls_where + (new PBString ("(exists (select 1 from cnapcom b2 where b2.tfkcnaidty = q.tpkcnaidty and replace(b2.DESCR,' ','') like ")) + (new PBString ("'")) + this.of_fix_quotes (ls_work) + (new PBString ("%')) AND "));
			}
			// Company name adds no SQL condition, so a search with only a company filled in
			// returns at once. With every field blank, no query runs, and the loop below reads
			// whatever dw_list already holds.
			if (ls_surname == (new PBString ("")) & ls_given == (new PBString ("")) & ls_init == (new PBString ("")) & ls_pref == (new PBString ("")) & ls_wa == (new PBString ("")) & ls_phone == (new PBString ("")) & ls_mobile == (new PBString ("")) & ls_work == (new PBString ("")) & ls_email == (new PBString ("")))
			{
				if (ls_co != (new PBString ("")))
					return;
				ls_final_where = (new PBString (""));
			}
			else
			{
				// Strips the trailing " AND ". With length L, Mid from L-4 for 5 characters is the
				// last five characters, and the first L-5 are kept. For example "A AND " (L=6)
				// keeps "A".
				if (PBSystemFunctions.Mid (ls_where, PBSystemFunctions.Len (ls_where) - (new PBInt (4)), (new PBInt (5))) == (new PBString (" AND ")))
				{
					ls_final_where = PBSystemFunctions.Mid (ls_where, (new PBInt (1)), PBSystemFunctions.Len (ls_where) - (new PBInt (5)));
				}
				else
				{
					ls_final_where = ls_where;
				}
				// Ordering by surname, given name and id keeps all rows of one id adjacent, which
				// the grouping loop relies on. TPKCNAPCOM desc decides which contact row of each
				// type comes first.
				ls_final_sql = ls_sql + ls_final_where + (new PBString ("ORDER BY  p.surname asc,  p.givenname asc,  Q.TPKCNAIDTY asc, B.TPKCNAPCOM  desc"));
				// DataObject is set before SetTransObject and SetSQLSelect, since assigning it
				// replaces the DataWindow definition that those calls act on.
				this.dw_list.DataObject = PBSystemFunctions.Lower (new PBString ("d_rs_chk_dname_list"));
				this.dw_list.SetTransObject (this.proptransobj);
				ll_rc = this.dw_list.SetSQLSelect (ls_final_sql);
				ll_rc = this.dw_list.Retrieve ();
			}
			if (this.dw_list.RowCount () > (new PBInt (0)))
			{
				for (ll_row = (new PBInt (1));
					ll_row <= this.dw_list.RowCount ();
					ll_row++)
				{
					// Column 1 is the identity key. ll_old_nid starts at 0, so the first row opens
					// a new output row for any nonzero id.
					ll_nid = (PBLong) this.dw_list.GetItemNumber (ll_row, (new PBInt (1)));
					if (ll_nid != ll_old_nid)
					{
						// A new dw_comp_list row is opened only when the id changes. Later rows
						// with the same id update this row through ll_comp_row.
						ll_comp_row = this.dw_comp_list.InsertRow ((new PBInt (0)));
						this.dw_comp_list.SetItem (ll_comp_row, new PBString ("company_name"), PBSystemFunctions.Trim (this.dw_list.GetItemString (ll_row, (new PBInt (7)))));
						this.dw_comp_list.SetItem (ll_comp_row, new PBString ("surname"), PBSystemFunctions.Trim (this.dw_list.GetItemString (ll_row, (new PBInt (3)))));
						this.dw_comp_list.SetItem (ll_comp_row, new PBString ("given_names"), PBSystemFunctions.Trim (this.dw_list.GetItemString (ll_row, (new PBInt (2)))));
						this.dw_comp_list.SetItem (ll_comp_row, new PBString ("title"), PBSystemFunctions.Trim (this.dw_list.GetItemString (ll_row, (new PBInt (4)))));
						this.dw_comp_list.SetItem (ll_comp_row, new PBString ("initials"), PBSystemFunctions.Trim (this.dw_list.GetItemString (ll_row, (new PBInt (8)))));
						// The per-type trackers are reset for each new name, so each name keeps
						// its own first value of each contact type.
						ls_phone = (new PBString (""));
						ls_work = (new PBString (""));
						ls_fax = (new PBString (""));
						ls_mobile = (new PBString (""));
						ls_email = (new PBString (""));
					}
					ls_type = this.dw_list.GetItemString (ll_row, (new PBInt (5)));
					if (! (PBSystemFunctions.IsNull (ls_type) | ls_type == (new PBString (""))))
					{
						ls_number = this.dw_list.GetItemString (ll_row, (new PBInt (6)));
						// CommType is classified by substring in the order Home, Business, Fax,
						// Mobile, E-mail. A type containing none of these words is ignored.
						if (PBSystemFunctions.Pos (ls_type, (new PBString ("Home"))) != (new PBInt (0)))
						{
							// Only the first number of each type per name is written. For example,
							// two Home rows for one id keep the one with the higher TPKCNAPCOM,
							// because of the descending sort.
							if (ls_phone == (new PBString ("")))
							{
								ls_phone = PBSystemFunctions.Trim (ls_number);
								this.dw_comp_list.SetItem (ll_comp_row, new PBString ("telephone"), ls_phone);
							}
						}
						else if (PBSystemFunctions.Pos (ls_type, (new PBString ("Business"))) != (new PBInt (0)))
						{
							if (ls_work == (new PBString ("")))
							{
								ls_work = PBSystemFunctions.Trim (ls_number);
								this.dw_comp_list.SetItem (ll_comp_row, new PBString ("work_phone"), ls_work);
							}
						}
						else if (PBSystemFunctions.Pos (ls_type, (new PBString ("Fax"))) != (new PBInt (0)))
						{
							if (ls_fax == (new PBString ("")))
							{
								ls_fax = PBSystemFunctions.Trim (ls_number);
								this.dw_comp_list.SetItem (ll_comp_row, new PBString ("fax_no"), ls_fax);
							}
						}
						else if (PBSystemFunctions.Pos (ls_type, (new PBString ("Mobile"))) != (new PBInt (0)))
						{
							if (ls_mobile == (new PBString ("")))
							{
								ls_mobile = PBSystemFunctions.Trim (ls_number);
								this.dw_comp_list.SetItem (ll_comp_row, new PBString ("mobile_phone"), ls_mobile);
							}
						}
						else if (PBSystemFunctions.Pos (ls_type, (new PBString ("E-mail"))) != (new PBInt (0)))
						{
							if (ls_email == (new PBString ("")))
							{
								ls_email = PBSystemFunctions.Trim (ls_number);
								this.dw_comp_list.SetItem (ll_comp_row, new PBString ("email"), ls_email);
							}
						}
					}
					// These columns are rewritten on every row of the same id with the same
					// values. The last write for the name leaves them as set here.
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("name_origin"), new PBString ("Pathway"));
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("name_origin_code"), this.istr_prop_type);
					ll_new_nid = (PBLong) this.dw_list.GetItemNumber (ll_row, (new PBInt (1)));
					// name_ctr receives the identity key again, the same value as ll_nid, as
					// opposed to the cloud path's name_ctr from the details.
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("name_ctr"), ll_new_nid);
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("name_id"), new PBString ("0"));
					this.dw_comp_list.SetItem (ll_comp_row, new PBString ("order_no"), new PBInt (2));
					// Remembering this id lets the next row tell whether it continues the same
					// name or starts a new one.
					ll_old_nid = ll_nid;
				}
			}
		}
	}
}
