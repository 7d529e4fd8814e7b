	/*
	 * For property system "D", finds identity ids whose person or company name matches the search
	 * text, either exactly or as a wildcard pattern. It then builds a search result for each id
	 * that has no row in sr_new_name and appends it to ist_search_list.search_dets. Candidate ids
	 * are first gathered into a local array by one of two cursors, capped by il_limit. Each kept
	 * id is then enriched from two communication cursors: personal rows first, then company rows
	 * when a company name was fetched. Its name text is truncated to 100 characters and
	 * base64-encoded into the result description.
	 */
	using System;
	using Sybase.PowerBuilder;
	using Sybase.PowerBuilder.DB;
	using Sybase.PowerBuilder.Web;

	public partial class c__nvo_search : PBNonVisualObject
	{
		[PBFunction(Name="of_get_pathway_names_talvovex", FunctionType=PBFunctionType.Function)]
		public virtual void of_get_pathway_names_talvovex()
		{
			#region Locals

			PBLong ll_cnt = PBLong.DefaultValue;
			// Mirrors the transaction's SQLCode after each fetch, so 0 keeps a fetch loop running
			// and any other value ends it. It is also set to 1 by hand to stop collecting once
			// il_limit is passed.
			PBLong ll_dbcode = PBLong.DefaultValue;
			PBLong ll_xax = PBLong.DefaultValue;
			// Candidate identity ids, filled from index 1 upward by whichever search cursor runs,
			// then read back by the enrichment loop.
			PBUnboundedLongArray la_ret = new PBUnboundedLongArray();
			PBLong ll_xaxmax = PBLong.DefaultValue;
			PBLong ll_ret = PBLong.DefaultValue;
			PBLong ll_pos = PBLong.DefaultValue;
			PBString ls_property = PBString.DefaultValue;
			PBString ls_msg = PBString.DefaultValue;
			PBString ls_medium = PBString.DefaultValue;
			PBString ls_desc = PBString.DefaultValue;
			PBString ls_email = PBString.DefaultValue;
			PBString ls_search_part1 = PBString.DefaultValue;
			PBString ls_search_part2 = PBString.DefaultValue;
			PBString ls_search_string = PBString.DefaultValue;
			PBString ls_comp_name = PBString.DefaultValue;
			PBString ls_given_name = PBString.DefaultValue;
			PBString ls_surname = PBString.DefaultValue;
			PBString ls_work_phone = PBString.DefaultValue;
			PBString ls_fax_phone = PBString.DefaultValue;
			PBString ls_mobile_phone = PBString.DefaultValue;
			PBString ls_home_phone = PBString.DefaultValue;
			PBString ls_comm_type = PBString.DefaultValue;
			PBString ls_title = PBString.DefaultValue;
			PBString ls_initials = PBString.DefaultValue;
			// A single details object, filled again for every kept id and copied into the result
			// list each time.
			c__search_details lnv_details = (c__search_details) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
			DBCursor lds_local = null;
			DBCursor lds_local2 = null;
			DBCursor lds_local3 = null;
			DBCursor lds_local4 = null;
			IPBValue[] lpbv_args = null;
			IPBValue[] lpbv_args2 = null;
			IPBValue[] lpbv_args3 = null;
			IPBValue[] lpbv_args4 = null;
			IPBValue[] lpbv_args5 = null;
			#endregion
			
			#region Statements
			
			// Any property system other than "D" returns at once and adds nothing to the search
			// list.
			if (this.istr_property_sys != "D")
			{
				return;
			}
			ls_property = "Property&Rating Name";
			ls_search_part1 = PBSystemFunctions.Trim(this.istr_part1);
			ls_search_part2 = PBSystemFunctions.Trim(this.istr_part2);
			// An empty second part falls back to the first, so "Smith" and "" both become "Smith%"
			// once the wildcard is appended below.
			if (ls_search_part2 == "")
			{
				ls_search_part2 = ls_search_part1;
			}
			ls_search_part1 += "%";
			ls_search_part2 += "%";
			ls_search_string = this.istr_search_string;
			// ib_match chooses between exact name equality (DISTINCT ids) and a LIKE pattern
			// search built from the words of the search text.
			if (this.ib_match == true)
			{
				// Removes the first single quote found, so a quoted input such as 'Ann Lee' loses
				// its leading quote before the trailing one is handled.
				ll_pos = PBSystemFunctions.Pos(ls_search_string, "'", 1);
				if (ll_pos > 0)
				{
					ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, ll_pos, 1, ""));
				}
				// Starts the search at Len-1, so only a quote in the last two characters is
				// removed. After the first removal, "Ann Lee'" becomes "Ann Lee".
				ll_pos = PBSystemFunctions.Pos(ls_search_string, "'", PBSystemFunctions.Len(ls_search_string) - 1);
				if (ll_pos > 0)
				{
					ls_search_string = PBSystemFunctions.Trim(PBSystemFunctions.Replace(ls_search_string, ll_pos, 1, ""));
				}
				// Binds the same text three times and compares it case-insensitively against
				// "surname givenname", "givenname surname" and the company name. A person or a
				// company can therefore match.
				lds_local = new DBCursor("__DBVARPrefix_c8", new string[]{"      SELECT DISTINCT q.tpkcnaidty    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE (Upper (p.SURNAME + ' ' + P.GIVENNAME)= upper (", "))or (Upper (p.GIVENNAME + ' ' + P.SURNAME)= upper (", "))or (Upper (c.COMPNAME)= upper (", "))   "}, lpbv_args = new IPBValue[]{ls_search_string, ls_search_string, ls_search_string}, this.proptransobj);
				PBSQL.Open(PBSession.CurrentSession.rtthis, lds_local);
				ll_xax = 0;
				ll_dbcode = 0;
				while (ll_dbcode == 0)
				{
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_local, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lpbv_args2 = new IPBValue[]{ll_cnt});
					ll_cnt = (PBLong) lpbv_args2[0];
					ll_dbcode = this.proptransobj.SQLCode;
					if (ll_dbcode == 0)
					{
						ll_xax++;
						// Once the count passes il_limit the loop stops, but the row that crossed
						// the limit is still stored. With il_limit 50, 51 ids are kept.
						if (ll_xax > this.il_limit)
						{
							ll_dbcode = 1;
						}
						// Extend grows the array to at least ll_xax elements, so each id lands at
						// the next 1-based slot.
						la_ret[la_ret.Extend((int) ll_xax)] = ll_cnt;
					}
				}
				PBSQL.Close(PBSession.CurrentSession.rtthis, lds_local);
			}
			else
			{
				// Every space becomes a wildcard and the whole text is wrapped in %. "ann lee"
				// becomes "%ann%lee%", which also matches "Ann Marie Lee".
				ls_search_string = c__f_global_replace.f_global_replace(ls_search_string, " ", "%");
				ls_search_string = "%" + ls_search_string + "%";
				// The pattern is compared case-insensitively with both name orders and with the
				// company name. Without DISTINCT, an id can be returned once for each joined row.
				lds_local2 = new DBCursor("__DBVARPrefix_c9", new string[]{"      SELECT q.tpkcnaidty    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on Q.TPKCNAIDTY = C.TFKCNAIDTY    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL t on t.TPKCNATITL = p.TFKCNATITL    WHERE (Upper (p.SURNAME + \" \" + p.GIVENNAME)like upper (", "))Or    (Upper (p.GIVENNAME + \" \" + p.SURNAME)like upper (", "))Or    (Upper (c.COMPNAME)like upper (", "))   "}, lpbv_args3 = new IPBValue[]{ls_search_string, ls_search_string, ls_search_string}, this.proptransobj);
				PBSQL.Open(PBSession.CurrentSession.rtthis, lds_local2);
				ll_xax = 0;
				ll_dbcode = 0;
				while (ll_dbcode == 0)
				{
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_local2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long}, lpbv_args4 = new IPBValue[]{ll_cnt});
					ll_cnt = (PBLong) lpbv_args4[0];
					ll_dbcode = this.proptransobj.SQLCode;
					if (ll_dbcode == 0)
					{
						ll_xax++;
						if (ll_xax > this.il_limit)
						{
							ll_dbcode = 1;
						}
						la_ret[la_ret.Extend((int) ll_xax)] = ll_cnt;
					}
				}
				PBSQL.Close(PBSession.CurrentSession.rtthis, lds_local2);
			}
			// Walks the collected ids from 1 to the upper bound. With an empty array the bound is
			// 0 and nothing is added.
			ll_xaxmax = PBSystemFunctions.UpperBound((PBAny) la_ret);
			for (ll_xax = 0; ll_xax < ll_xaxmax;)
			{
				ll_xax++;
				ll_ret = (PBLong) la_ret[ll_xax];
				// Looks the id up in sr_new_name through the application's global transaction
				// rather than proptransobj.
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select name_id     from sr_new_name    where name_ctr = ", "    "}, lpbv_args = new IPBValue[]{ll_ret}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), lpbv_args, lpbv_args5 = new IPBValue[]{ll_dbcode}, new PBDataType[]{PBDataType.Long}, c__traveller.GetCurrentApplication().sqlca);
				ll_dbcode = (PBLong) lpbv_args5[0];
				// The fetched value is discarded in favour of SQLCode: 0 means the id already
				// exists in sr_new_name and is skipped, while any other code builds a result.
				ll_dbcode = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				if (ll_dbcode == 0)
				{
				}
				else
				{
					// Reads the id's personal communication rows (cnapcom), highest key first,
					// together with the person and company name columns.
					lds_local3 = new DBCursor("__DBVARPrefix_c10", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNAPCOM DESC    "}, lpbv_args = new IPBValue[]{ll_ret}, this.proptransobj);
					PBSQL.Open(PBSession.CurrentSession.rtthis, lds_local3);
					ll_dbcode = 0;
					while (ll_dbcode == 0)
					{
						PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_local3, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lpbv_args = new IPBValue[]{ls_surname, ls_given_name, ls_title, ls_comm_type, ls_desc, ls_comp_name, ls_initials});
						ls_surname = (PBString) lpbv_args[0];
						ls_given_name = (PBString) lpbv_args[1];
						ls_title = (PBString) lpbv_args[2];
						ls_comm_type = (PBString) lpbv_args[3];
						ls_desc = (PBString) lpbv_args[4];
						ls_comp_name = (PBString) lpbv_args[5];
						ls_initials = (PBString) lpbv_args[6];
						ll_dbcode = this.proptransobj.SQLCode;
						if (ll_dbcode == 0)
						{
							// Sorts each row by a substring of its CommType, tested in the order
							// Home, Business, Fax, Mobile, E-mail. A type containing both
							// "Business" and "Fax" counts as Business only.
							if (!(PBSystemFunctions.IsNull(ls_comm_type) || (ls_comm_type == "")))
							{
								if (PBSystemFunctions.Pos(ls_comm_type, "Home") != 0)
								{
									// A value is taken only while the slot is still empty. The
									// first row in descending key order keeps it, and later rows
									// cannot overwrite it.
									if (PBSystemFunctions.IsNull(ls_home_phone) || (ls_home_phone == ""))
									{
										ls_home_phone = ls_desc;
									}
								}
								else
								{
									if (PBSystemFunctions.Pos(ls_comm_type, "Business") != 0)
									{
										if (PBSystemFunctions.IsNull(ls_work_phone) || (ls_work_phone == ""))
										{
											ls_work_phone = ls_desc;
										}
									}
									else
									{
										if (PBSystemFunctions.Pos(ls_comm_type, "Fax") != 0)
										{
											if (PBSystemFunctions.IsNull(ls_fax_phone) || (ls_fax_phone == ""))
											{
												ls_fax_phone = ls_desc;
											}
										}
										else
										{
											if (PBSystemFunctions.Pos(ls_comm_type, "Mobile") != 0)
											{
												if (PBSystemFunctions.IsNull(ls_mobile_phone) || (ls_mobile_phone == ""))
												{
													ls_mobile_phone = ls_desc;
												}
											}
											else
											{
												if (PBSystemFunctions.Pos(ls_comm_type, "E-mail") != 0)
												{
													if (PBSystemFunctions.IsNull(ls_email) || (ls_email == ""))
													{
														ls_email = ls_desc;
													}
												}
											}
										}
									}
								}
							}
						}
					}
					PBSQL.Close(PBSession.CurrentSession.rtthis, lds_local3);
					// The name columns keep the values left by the personal cursor's fetches. The
					// company cursor runs only when that company name is not empty.
					if (ls_comp_name != "")
					{
						// Same columns as the personal query, but the communication rows come from
						// cnaccom and are ordered by its own key, highest first. It fills only
						// slots still left empty.
						lds_local4 = new DBCursor("__DBVARPrefix_c11", new string[]{"   SELECT p.SURNAME,p.GIVENNAME,t.TITLE,   a.CommType,b.DESCR,c.COMPNAME,p.INITIALS    FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty = b.tfkcnaidty    left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY    left outer join CNACOMT a on a.TPKCNACOMT = b.TFKCNACOMT    left outer join cnapers p ON p.tfkcnaidty = q.tpkcnaidty    left outer join CNATITL T ON T.TPKCNATITL = P.TFKCNATITL    WHERE q.tpkcnaidty = ", "    ORDER BY b.TPKCNACCOM DESC    "}, lpbv_args = new IPBValue[]{ll_ret}, this.proptransobj);
						PBSQL.Open(PBSession.CurrentSession.rtthis, lds_local4);
						ll_dbcode = 0;
						while (ll_dbcode == 0)
						{
							PBSQL.Fetch(PBSession.CurrentSession.rtthis, lds_local4, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lpbv_args = new IPBValue[]{ls_surname, ls_given_name, ls_title, ls_comm_type, ls_desc, ls_comp_name, ls_initials});
							ls_surname = (PBString) lpbv_args[0];
							ls_given_name = (PBString) lpbv_args[1];
							ls_title = (PBString) lpbv_args[2];
							ls_comm_type = (PBString) lpbv_args[3];
							ls_desc = (PBString) lpbv_args[4];
							ls_comp_name = (PBString) lpbv_args[5];
							ls_initials = (PBString) lpbv_args[6];
							ll_dbcode = this.proptransobj.SQLCode;
							if (ll_dbcode == 0)
							{
								if (!(PBSystemFunctions.IsNull(ls_comm_type) || (ls_comm_type == "")))
								{
									if (PBSystemFunctions.Pos(ls_comm_type, "Home") != 0)
									{
										if (PBSystemFunctions.IsNull(ls_home_phone) || (ls_home_phone == ""))
										{
											ls_home_phone = ls_desc;
										}
									}
									else
									{
										if (PBSystemFunctions.Pos(ls_comm_type, "Business") != 0)
										{
											if (PBSystemFunctions.IsNull(ls_work_phone) || (ls_work_phone == ""))
											{
												ls_work_phone = ls_desc;
											}
										}
										else
										{
											if (PBSystemFunctions.Pos(ls_comm_type, "Fax") != 0)
											{
												if (PBSystemFunctions.IsNull(ls_fax_phone) || (ls_fax_phone == ""))
												{
													ls_fax_phone = ls_desc;
												}
											}
											else
											{
												if (PBSystemFunctions.Pos(ls_comm_type, "Mobile") != 0)
												{
													if (PBSystemFunctions.IsNull(ls_mobile_phone) || (ls_mobile_phone == ""))
													{
														ls_mobile_phone = ls_desc;
													}
												}
												else
												{
													if (PBSystemFunctions.Pos(ls_comm_type, "E-mail") != 0)
													{
														if (PBSystemFunctions.IsNull(ls_email) || (ls_email == ""))
														{
															ls_email = ls_desc;
														}
													}
												}
											}
										}
									}
								}
							}
						}
						PBSQL.Close(PBSession.CurrentSession.rtthis, lds_local4);
					}
					// Each fetched field is set to empty when null and trimmed otherwise, so the
					// concatenation below never meets a null.
					if (PBSystemFunctions.IsNull(ls_surname))
					{
						ls_surname = "";
					}
					else
					{
						ls_surname = PBSystemFunctions.Trim(ls_surname);
					}
					if (PBSystemFunctions.IsNull(ls_given_name))
					{
						ls_given_name = "";
					}
					else
					{
						ls_given_name = PBSystemFunctions.Trim(ls_given_name);
					}
					if (PBSystemFunctions.IsNull(ls_initials))
					{
						ls_initials = "";
					}
					else
					{
						ls_initials = PBSystemFunctions.Trim(ls_initials);
					}
					if (PBSystemFunctions.IsNull(ls_title))
					{
						ls_title = "";
					}
					else
					{
						ls_title = PBSystemFunctions.Trim(ls_title);
					}
					if (PBSystemFunctions.IsNull(ls_home_phone))
					{
						ls_home_phone = "";
					}
					else
					{
						ls_home_phone = PBSystemFunctions.Trim(ls_home_phone);
					}
					if (PBSystemFunctions.IsNull(ls_work_phone))
					{
						ls_work_phone = "";
					}
					else
					{
						ls_work_phone = PBSystemFunctions.Trim(ls_work_phone);
					}
					if (PBSystemFunctions.IsNull(ls_fax_phone))
					{
						ls_fax_phone = "";
					}
					else
					{
						ls_fax_phone = PBSystemFunctions.Trim(ls_fax_phone);
					}
					if (PBSystemFunctions.IsNull(ls_email))
					{
						ls_email = "";
					}
					else
					{
						ls_email = PBSystemFunctions.Trim(ls_email);
					}
					if (PBSystemFunctions.IsNull(ls_mobile_phone))
					{
						ls_mobile_phone = "";
					}
					else
					{
						ls_mobile_phone = PBSystemFunctions.Trim(ls_mobile_phone);
					}
					if (PBSystemFunctions.IsNull(ls_comp_name))
					{
						ls_comp_name = "";
					}
					else
					{
						ls_comp_name = PBSystemFunctions.Trim(ls_comp_name);
					}
					// The id is stored as text, and every entry from this search carries the same
					// result type and the code "prname".
					lnv_details.key_id = PBSystemFunctions.String(ll_ret);
					lnv_details.result_type = ls_property;
					lnv_details.result_code = "prname";
					ls_medium = "";
					// Joins title, given name and surname, then trims only the outer spaces. With
					// title "", given "Ann" and surname "Lee" this gives "Ann Lee", while "Dr", ""
					// and "Lee" give "Dr  Lee".
					ls_msg = PBSystemFunctions.Trim(ls_title + " " + ls_given_name + " " + ls_surname);
					// A company with no person name falls back to the company name as its
					// description.
					if ((ls_msg == "") && (ls_comp_name != ""))
					{
						ls_msg = ls_comp_name;
					}
					ls_medium += ls_msg;
					ll_pos = PBSystemFunctions.Len(ls_medium);
					// Cuts the text to its first 100 characters before base64 encoding, so the
					// encoded description is built from at most 100 characters.
					if (ll_pos > 100)
					{
						ls_medium = PBSystemFunctions.Mid(ls_medium, 1, 100);
					}
					lnv_details.description = c__f_encode_base64_string.f_encode_base64_string(ls_medium);
					// Appends after the list's current upper bound. A list holding 3 entries
					// receives this one at index 4.
					ll_cnt = PBSystemFunctions.UpperBound((PBAny) this.ist_search_list.search_dets);
					ll_cnt++;
					// Stores the value returned by PBClone rather than lnv_details itself, because
					// that object is filled again for the next id.
					this.ist_search_list.search_dets[this.ist_search_list.search_dets.Extend((int) ll_cnt)] = PBSystemFunctions.PBClone(lnv_details);
				}
			}
			#endregion
		}
	}
