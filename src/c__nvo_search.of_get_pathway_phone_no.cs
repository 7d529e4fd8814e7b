/*
 * Looks up the contact identified by a key and returns a display name of at most 100 characters
 * built from title, given name and surname. The source is chosen by the field istr_property_sys.
 * With "B" it reads one row from Infodbo.Names. With "D" it walks a cursor over cnapcom records
 * and, when a company name is present, a second cursor over cnaccom records, filling the home,
 * business, fax, mobile and email values along the way. With any other value no query runs, and
 * the null checks near the end turn missing text into empty strings before the name is joined.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System;
using Sybase.PowerBuilder.DB;

	public partial class c__nvo_search : PBNonVisualObject
	{
		/// <summary>
		/// a_key_id is copied into ll_key_id and bound unchanged as the single parameter of every
		/// query. The method does not test it for null or zero.
		/// </summary>
		[PBFunction("of_get_pathway_phone_no", PBModifier.None, PBFunctionType.Event)]
		public virtual PBString of_get_pathway_phone_no(PBLong a_key_id)
		{
			PBLong ll_key_id = PBLong.DefaultValue;
			PBLong ll_sqlcode = PBLong.DefaultValue;
			PBLong ll_count = PBLong.DefaultValue;
			PBString ls_phone = PBString.DefaultValue;
			PBString ls_sur_name = PBString.DefaultValue;
			PBString ls_forname = PBString.DefaultValue;
			PBString ls_title = PBString.DefaultValue;
			PBString ls_email = PBString.DefaultValue;
			PBString ls_fax = PBString.DefaultValue;
			PBString ls_mobile = PBString.DefaultValue;
			PBString ls_home = PBString.DefaultValue;
			PBString ls_business = PBString.DefaultValue;
			PBString ls_coname = PBString.DefaultValue;
			PBString ls_commtype = PBString.DefaultValue;
			PBString ls_type = PBString.DefaultValue;
			PBString ls_primary_desc = PBString.DefaultValue;
			PBString ls_initials = PBString.DefaultValue;
			// Both cursors are created, opened and closed only inside the "D" branch; they stay
			// null on every other path.
			DBCursor cur_names = null;
			DBCursor cur_description = null;

			ll_key_id = a_key_id;
			// The two branches fill the same local variables, so all the code after the if/else
			// works the same whichever source supplied them.
			if(istr_property_sys == "B")
			{
				IPBValue[] lv_select = new IPBValue[] {ls_sur_name, ls_forname, ls_title, ls_home, ls_business, ls_mobile, ls_fax, ls_email};
				// The SQL text is split into fragments, and ll_key_id is bound where they meet.
				// There are eight DBOutputVarInfo entries, one per selected column, and their
				// order must match lv_select and the eight-entry datatype array in the Select
				// call.
				DBStatement lst_select = new DBStatement(new DBStatement(new string[] {"select Surname,Given_Name,Title,Phone_H,Phone_W,Phone_M,Fax,Email " +
                                    "    from Infodbo.Names " + 
                                    "   where Name_key = ", "    "}, new IPBValue[] {ll_key_id}),
                                    new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)});
				PBSQL.Select(PBSession.CurrentSession.rtthis, lst_select, new IPBValue[] {ll_key_id}, lv_select, new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, proptransobj );
				// The selected values come back through lv_select, so each local is read from its
				// slot by position. Reordering the SELECT list means reordering these assignments
				// to match.
				ls_sur_name = (PBString)lv_select[0];
				ls_forname = (PBString)lv_select[1];
				ls_title = (PBString)lv_select[2];
				ls_home = (PBString)lv_select[3];
				ls_business = (PBString)lv_select[4];
				ls_mobile = (PBString)lv_select[5];
				ls_fax = (PBString)lv_select[6];
				ls_email = (PBString)lv_select[7];
				ll_sqlcode = proptransobj.SQLCode;
			}else if(istr_property_sys == "D")
			{
				// Rows come back ordered by b.TPKCNAPCOM descending. Because the loop below keeps
				// only the first value it sees for each contact type, the row with the highest key
				// of each type wins.
				cur_names = new DBCursor("__DBVARPrefix_c10", new string[] {"   SELECT p.SURNAME," +
                "p.GIVENNAME," +
                "t.TITLE," +
                "   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS " +
                "   FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty " +
                "   left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY " +
                "   left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT " +
                "   left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty " +
                "   left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL " +
                "   WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM desc    "}, new IPBValue[] {ll_key_id}, proptransobj);
				if( cur_names == null)
					cur_names = new DBCursor("__DBVARPrefix_c10", new string[] {"   SELECT p.SURNAME," +
                "p.GIVENNAME," +
                "t.TITLE," +
                "   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS " +
                "   FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty " +
                "   left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY " +
                "   left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT " +
                "   left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty " +
                "   left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL " +
                "   WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM desc    "}, new IPBValue[] {ll_key_id}, proptransobj);
				PBSQL.Open(PBSession.CurrentSession.rtthis, cur_names);
				ll_count = 0;
				ll_sqlcode =  0;
				// The loop runs while SQLCode is 0. It stops on the first non-zero code, whether
				// that means no more rows or an error, and a row whose fetch failed is never used.
				while(ll_sqlcode == 0)
				{
					// The buffer is rebuilt from the current locals on every pass, and Fetch
					// writes the new row into it. The seven entries must match the SELECT column
					// order.
					IPBValue[] lv_names = new IPBValue[] {ls_sur_name, ls_forname, ls_title, ls_commtype, ls_type, ls_coname, ls_initials};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_names, 
                       new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
                       new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_names );
					ls_sur_name = (PBString)lv_names[0];
					ls_forname = (PBString)lv_names[1];
					ls_title = (PBString)lv_names[2];
					ls_commtype = (PBString)lv_names[3];
					ls_type = (PBString)lv_names[4];
					ls_coname = (PBString)lv_names[5];
					ls_initials = (PBString)lv_names[6];
					ll_sqlcode = proptransobj.SQLCode;
					if(ll_sqlcode == 0)
					{
						// Left outer joins can produce rows with no communication type. Those rows
						// only refresh the name fields and set no contact value.
						if((!PBSystemFunctions.IsNull(ls_commtype) && ls_commtype != ""))
						{
							// Pos is a substring test that returns 0 when there is no match, and
							// the tests run in a fixed order. So a type such as "Home Fax" is
							// stored as home only, because "Home" is checked before "Fax".
							if(PBSystemFunctions.Pos(ls_commtype, "Home") != 0)
							{
								// A slot is filled only while it is still null or empty. For
								// example, two Home rows with keys 9 and 5 leave ls_home with the
								// DESCR of key 9, because key 9 is fetched first.
								if((PBSystemFunctions.IsNull(ls_home) || ls_home == ""))
								{
									ls_home = ls_type;
								}
							}else if(PBSystemFunctions.Pos(ls_commtype, "Business") != 0)
                            {
                                if((PBSystemFunctions.IsNull(ls_business) || ls_business == ""))
                                {
                                    ls_business = ls_type;
                                }
                            }else if(PBSystemFunctions.Pos(ls_commtype, "Fax") != 0)
                            {
                                if((PBSystemFunctions.IsNull(ls_fax) || ls_fax == ""))
                                {
                                    ls_fax = ls_type;
                                }
                            }else if(PBSystemFunctions.Pos(ls_commtype, "Mobile") != 0)
                            {
                                if((PBSystemFunctions.IsNull(ls_mobile) || ls_mobile == ""))
                                {
                                    ls_mobile = ls_type;
                                }
                            }else if(PBSystemFunctions.Pos(ls_commtype, "E-mail") != 0)
                            {
                                if((PBSystemFunctions.IsNull(ls_email) || ls_email == ""))
                                {
                                    ls_email = ls_type;
                                }
                            }

						}
					}
				}
				// The cursor is closed before the optional second cursor is opened with the same
				// transaction object.
				PBSQL.Close(PBSession.CurrentSession.rtthis, cur_names);
				 // ls_coname holds whatever the fetches above last left in it. The second pass
				 // runs only when that value is not an empty string.
				 if( ls_coname != "" )
				 {
				  // The query matches the first cursor except that it reads cnaccom and orders by
				  // its own key, TPKCNACCOM, in descending order.
				  cur_description = new DBCursor("__DBVARPrefix_c11", new string[] {"   SELECT p.SURNAME," +
                "p.GIVENNAME," +
                "t.TITLE," +
                "   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS " +
                "   FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty " +
                "   left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY " +
                "   left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT " +
                "   left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty " +
                "   left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL " +
                "   WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM desc    "}, new IPBValue[] {ll_key_id}, proptransobj);
					if(cur_description == null)
						cur_description = new DBCursor("__DBVARPrefix_c11", new string[] {"   SELECT p.SURNAME," +
                "p.GIVENNAME," +
                "t.TITLE," +
                "   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS " +
                "   FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty " +
                "   left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY " +
                "   left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT " +
                "   left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty " +
                "   left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL " +
                "   WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM desc    "}, new IPBValue[] {ll_key_id}, proptransobj);
					PBSQL.Open(PBSession.CurrentSession.rtthis, cur_description);
					ll_count = 0;
					// Resetting ll_sqlcode is required because the first loop ended with a
					// non-zero code, and without the reset this loop would never start.
					ll_sqlcode = 0;
					while(ll_sqlcode == 0)
					{
						IPBValue[] lv_description = new IPBValue[] {ls_sur_name, ls_forname, ls_title, ls_commtype, ls_type, ls_coname, ls_initials};
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, cur_description, 
                        new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), 
                        new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_description );
						ls_sur_name = (PBString)lv_description[0];
						ls_forname = (PBString)lv_description[1];
						ls_title = (PBString)lv_description[2];
						ls_commtype = (PBString)lv_description[3];
						ls_type = (PBString)lv_description[4];
						ls_coname = (PBString)lv_description[5];
						ls_initials = (PBString)lv_description[6];
						ll_sqlcode = proptransobj.SQLCode;
						if(ll_sqlcode == 0)
						{
							// The same matching rules apply as in the first pass. Slots already
							// filled there are kept, so cnapcom values take precedence over
							// cnaccom values.
							if(!PBSystemFunctions.IsNull(ls_commtype) && ls_commtype != "")
							{
								if(PBSystemFunctions.Pos(ls_commtype, "Home") != 0)
								{
									if(PBSystemFunctions.IsNull(ls_home) || ls_home == "")
									{
										ls_home = ls_type;
									}
								}else if(PBSystemFunctions.Pos(ls_commtype, "Business") != 0)
                                {
                                    if(PBSystemFunctions.IsNull(ls_business) || ls_business == "")
                                    {
                                        ls_business = ls_type;
                                    }
                                }else if(PBSystemFunctions.Pos(ls_commtype, "Fax") != 0)
                                {
                                    if(PBSystemFunctions.IsNull(ls_fax) || ls_fax == "")
                                    {
                                        ls_fax = ls_type;
                                    }
                                }else if(PBSystemFunctions.Pos(ls_commtype, "Mobile") != 0)
                                {
                                    if(PBSystemFunctions.IsNull(ls_mobile) || ls_mobile == "")
                                    {
                                        ls_mobile = ls_type;
                                    }
                                }else if(PBSystemFunctions.Pos(ls_commtype, "E-mail") != 0)
                                {
                                    if(PBSystemFunctions.IsNull(ls_email) || ls_email == "")
                                    {
                                        ls_email = ls_type;
                                    }
                                }
							}
						}
					}
					// Closing here leaves no cursor open when the method returns from the "D"
					// path.
					PBSQL.Close(PBSession.CurrentSession.rtthis, cur_description);
				 }
			}
			// In PowerBuilder, joining text with a null gives null, so each part used in the name
			// is set to "" before the concatenation below. Surname and given name are also trimmed
			// so that padding around them does not end up inside the joined name.
			if(PBSystemFunctions.IsNull(ls_sur_name))
			{
				ls_sur_name = "";
			}else{
				ls_sur_name = PBSystemFunctions.Trim(ls_sur_name);
			}
			if(PBSystemFunctions.IsNull(ls_forname))
			{
				ls_forname = "";
			}else{
				ls_forname = PBSystemFunctions.Trim(ls_forname);
			}
			// Unlike the name parts, the contact values are only defaulted to "" when null; they
			// are not trimmed.
			if(PBSystemFunctions.IsNull(ls_home))
			{
				ls_home = "";
			}
			if(PBSystemFunctions.IsNull(ls_business))
			{
				ls_business = "";
			}
			if(PBSystemFunctions.IsNull(ls_mobile))
			{
				ls_mobile = "";
			}
			if(PBSystemFunctions.IsNull(ls_coname))
			{
				ls_coname = "";
			}
			if(PBSystemFunctions.IsNull(ls_fax))
			{
				ls_fax = "";
			}
			if(PBSystemFunctions.IsNull(ls_email))
			{
				ls_email = "";
			}
			if(PBSystemFunctions.IsNull(ls_title))
			{
				ls_title = "";
			}
			ls_phone = "";
			// Only the outer edges are trimmed. Title "Dr", given name "Ann", surname "Lee" gives
			// "Dr Ann Lee". An empty title gives " Ann Lee", which trims to "Ann Lee". An empty
			// given name gives "Dr  Lee", which keeps the inner double space.
			ls_primary_desc = PBSystemFunctions.Trim(ls_title + new PBString(" ") + ls_forname + new PBString(" ") + ls_sur_name);
			ls_phone += ls_primary_desc;
			// ll_count is reused here to hold the character length of the result.
			ll_count = PBSystemFunctions.Len(ls_phone);
			if(ll_count > 100)
			{
				// Mid is 1-based, so a 130-character name is cut to its first 100 characters.
				// Names of 100 characters or fewer are returned whole.
				ls_phone = PBSystemFunctions.Mid(ls_phone, new PBInt(1), new PBInt(100));
			}
			return ls_phone;
		}
		
	}
