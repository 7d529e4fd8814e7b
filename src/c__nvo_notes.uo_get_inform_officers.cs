
	public partial class c__nvo_notes : Sybase.PowerBuilder.PBNonVisualObject
	{

		/// <summary>
		/// Appends officer codes for the request to the two ref arrays, pairing each code in
		/// name_code with a marker in name_type. "I" marks the sr_requests received_by value, "R"
		/// its responsible_code, and "A" each distinct responsible_code in sr_assigned_to.
		/// inform_type picks which of these are gathered, and "A" gathers all three kinds. Any
		/// other value adds nothing. Every path returns an empty string, so callers get results
		/// only through the arrays.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uo_get_inform_officers", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBString uo_get_inform_officers(Sybase.PowerBuilder.PBString inform_type, Sybase.PowerBuilder.PBLong request_id, [Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))] 
ref Sybase.PowerBuilder.PBUnboundedStringArray name_code, [Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))] 
ref Sybase.PowerBuilder.PBUnboundedStringArray name_type)
		{
			// Counts entries added in the "T" and "A" branches and is passed to Extend to position
			// each new entry. It starts at zero on every call, so positions come from this call's
			// count. For example, for "A" with two assigned officers it takes 1 and 2 for the
			// received_by and responsible rows, then 3 and 4 for the officers.
			Sybase.PowerBuilder.PBLong ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Receives each selected or fetched code; every step overwrites the value left by the
			// previous one.
			Sybase.PowerBuilder.PBString ls_code = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.DB.DBCursor inform_user_code = null;
			Sybase.PowerBuilder.DB.DBCursor inform_client_id = null;
			Sybase.PowerBuilder.IPBValue[] __temp0;
			Sybase.PowerBuilder.IPBValue[] __temp1;
			Sybase.PowerBuilder.IPBValue[] __temp2;
			Sybase.PowerBuilder.IPBValue[] __temp3;
			Sybase.PowerBuilder.IPBValue[] __temp4;
			Sybase.PowerBuilder.IPBValue[] __temp5;
			// "I" runs a single-row select of received_by for the request and tags the result "I".
			if ((inform_type == new Sybase.PowerBuilder.PBString("I")))
			{
				// The one-element array carries the output variable into PBSQL.Select and holds
				// the selected value afterwards, which is why ls_code is read back from it after
				// the call.
				__temp0 = new Sybase.PowerBuilder.IPBValue[1];
				__temp0[0] = ls_code;
				// The SQL is kept as text fragments with the request_id value placed between them,
				// so the id travels as a separate value alongside the fragments.
				Sybase.PowerBuilder.DB.DBStatement __temp6 = (new Sybase.PowerBuilder.DB.DBStatement((new string[] {"select received_by " + 
				"    from sr_requests " + 
				"   where request_id = "
				, " "}), new Sybase.PowerBuilder.IPBValue[] {request_id}));
				// Wraps the statement with one output-variable descriptor, matching the single
				// column selected and the single String data type passed to Select.
				__temp6 = new Sybase.PowerBuilder.DB.DBStatement(__temp6, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
				Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __temp6, (new Sybase.PowerBuilder.IPBValue[] {request_id}), __temp0, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
				(ls_code) = (Sybase.PowerBuilder.PBString)(__temp0[0]);
				// The code is appended whether or not the select found a row, because SQLCode is
				// not checked on this path.
				name_code[name_code.Extend(1)] = ls_code;
				name_type[name_type.Extend(1)] = new Sybase.PowerBuilder.PBString("I");
			}
			else
			{
				// "R" does the same single-row lookup as "I" but reads responsible_code and tags
				// it "R".
				if ((inform_type == new Sybase.PowerBuilder.PBString("R")))
				{
					__temp1 = new Sybase.PowerBuilder.IPBValue[1];
					__temp1[0] = ls_code;
					Sybase.PowerBuilder.DB.DBStatement __temp7 = (new Sybase.PowerBuilder.DB.DBStatement((new string[] {"select responsible_code " + 
					"    from sr_requests " + 
					"   where request_id = "
					, " "}), new Sybase.PowerBuilder.IPBValue[] {request_id}));
					__temp7 = new Sybase.PowerBuilder.DB.DBStatement(__temp7, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
					Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __temp7, (new Sybase.PowerBuilder.IPBValue[] {request_id}), __temp1, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
					(ls_code) = (Sybase.PowerBuilder.PBString)(__temp1[0]);
					name_code[name_code.Extend(1)] = ls_code;
					name_type[name_type.Extend(1)] = new Sybase.PowerBuilder.PBString("R");
				}
				else
				{
					// "T" walks every distinct responsible_code assigned to the request through a
					// cursor and tags each one "A".
					if ((inform_type == new Sybase.PowerBuilder.PBString("T")))
					{
						inform_user_code = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", (new string[] {"select distinct (responsible_code)" + 
						"from sr_assigned_to " + 
						"where request_id = ", " "}), (new Sybase.PowerBuilder.IPBValue[] {request_id}), c__traveller.GetCurrentApplication().sqlca);
						if ((inform_user_code == null))
						{
							inform_user_code = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", (new string[] {"select distinct (responsible_code)" + 
							"from sr_assigned_to " + 
							"where request_id = ", " "}), (new Sybase.PowerBuilder.IPBValue[] {request_id}), c__traveller.GetCurrentApplication().sqlca);
						}
						// The cursor is opened before the fetch loop and closed after it, on the
						// current application's transaction object.
						Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, inform_user_code);
						do
						{
							__temp2 = new Sybase.PowerBuilder.IPBValue[1];
							__temp2[0] = ls_code;
							Sybase.PowerBuilder.DB.DBCursor __temp9 = inform_user_code;
							Sybase.PowerBuilder.DB.DBStatement __temp8 = (new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next));
							// Fetches the next row into __temp2; SQLCode then shows whether a row
							// arrived.
							Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __temp9, __temp8, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, __temp2);
							(ls_code) = (Sybase.PowerBuilder.PBString)(__temp2[0]);
							// Only a fetch with SQLCode 0 adds an entry. The loop condition stops
							// on the first nonzero code, whether end of rows or an error, so an
							// empty result adds nothing and the cursor is still closed.
							if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
							{
								(ll_count)++;
								name_code[name_code.Extend((int)(ll_count))] = ls_code;
								name_type[name_type.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("A");
							}
						}
						while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
						Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, inform_user_code);
					}
					else
					{
						// "A" runs the "I" lookup, the "R" lookup and the "T" cursor walk in that
						// order. The arrays therefore receive received_by first, then
						// responsible_code, then the assigned officers.
						if ((inform_type == new Sybase.PowerBuilder.PBString("A")))
						{
							__temp3 = new Sybase.PowerBuilder.IPBValue[1];
							__temp3[0] = ls_code;
							Sybase.PowerBuilder.DB.DBStatement __temp10 = (new Sybase.PowerBuilder.DB.DBStatement((new string[] {"select received_by " + 
							"    from sr_requests " + 
							"   where request_id = "
							, " "}), new Sybase.PowerBuilder.IPBValue[] {request_id}));
							__temp10 = new Sybase.PowerBuilder.DB.DBStatement(__temp10, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __temp10, (new Sybase.PowerBuilder.IPBValue[] {request_id}), __temp3, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							(ls_code) = (Sybase.PowerBuilder.PBString)(__temp3[0]);
							(ll_count)++;
							name_code[name_code.Extend((int)(ll_count))] = ls_code;
							name_type[name_type.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("I");
							// This second select reuses ls_code, which still holds the received_by
							// value until the select overwrites it.
							__temp4 = new Sybase.PowerBuilder.IPBValue[1];
							__temp4[0] = ls_code;
							Sybase.PowerBuilder.DB.DBStatement __temp11 = (new Sybase.PowerBuilder.DB.DBStatement((new string[] {"select responsible_code " + 
							"    from sr_requests " + 
							"   where request_id = "
							, " "}), new Sybase.PowerBuilder.IPBValue[] {request_id}));
							__temp11 = new Sybase.PowerBuilder.DB.DBStatement(__temp11, new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)});
							Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __temp11, (new Sybase.PowerBuilder.IPBValue[] {request_id}), __temp4, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
							(ls_code) = (Sybase.PowerBuilder.PBString)(__temp4[0]);
							(ll_count)++;
							name_code[name_code.Extend((int)(ll_count))] = ls_code;
							name_type[name_type.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("R");
							// This branch uses its own cursor variable and name, and opens, walks
							// and closes it the same way as the "T" branch.
							inform_client_id = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", (new string[] {"select distinct (responsible_code)" + 
							"from sr_assigned_to " + 
							"where request_id = ", " "}), (new Sybase.PowerBuilder.IPBValue[] {request_id}), c__traveller.GetCurrentApplication().sqlca);
							if ((inform_client_id == null))
							{
								inform_client_id = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c2", (new string[] {"select distinct (responsible_code)" + 
								"from sr_assigned_to " + 
								"where request_id = ", " "}), (new Sybase.PowerBuilder.IPBValue[] {request_id}), c__traveller.GetCurrentApplication().sqlca);
							}
							Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, inform_client_id);
							do
							{
								__temp5 = new Sybase.PowerBuilder.IPBValue[1];
								__temp5[0] = ls_code;
								Sybase.PowerBuilder.DB.DBCursor __temp13 = inform_client_id;
								Sybase.PowerBuilder.DB.DBStatement __temp12 = (new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[] {new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}, Sybase.PowerBuilder.DB.DBFetchDirection.Next));
								Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, __temp13, __temp12, new Sybase.PowerBuilder.PBDataType[] {Sybase.PowerBuilder.PBDataType.String}, __temp5);
								(ls_code) = (Sybase.PowerBuilder.PBString)(__temp5[0]);
								if ((c__traveller.GetCurrentApplication().sqlca.SQLCode == new Sybase.PowerBuilder.PBInt(0)))
								{
									(ll_count)++;
									name_code[name_code.Extend((int)(ll_count))] = ls_code;
									name_type[name_type.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("A");
								}
							}
							while(!(c__traveller.GetCurrentApplication().sqlca.SQLCode != new Sybase.PowerBuilder.PBInt(0)));
							Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, inform_client_id);
						}
					}
				}
			}
			// The result is empty in every case.
			return new Sybase.PowerBuilder.PBString("");
		}

		/// <summary>
		/// For each entry in filename, inserts one sr_new_attach row under note_code TRAVELLER and
		/// commits or rolls back that row alone. After each committed row it passes a non-empty
		/// comment to f_rs_set_note_text. It returns an empty string when every insert succeeds or
		/// filename is empty, otherwise the message for the last failed insert.
		/// </summary>
		[Sybase.PowerBuilder.PBFunctionAttribute("uo_note_attachment", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBString uo_note_attachment(Sybase.PowerBuilder.PBLong request_id, Sybase.PowerBuilder.PBLong action_id,
[Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))] 
Sybase.PowerBuilder.PBUnboundedStringArray filename, [Sybase.PowerBuilder.PBArray(typeof(Sybase.PowerBuilder.PBString))] 
Sybase.PowerBuilder.PBUnboundedStringArray description, Sybase.PowerBuilder.PBString comment, Sybase.PowerBuilder.PBString officer_code, 
Sybase.PowerBuilder.PBLong comment_id)
		{
			// Loop index over filename and description. Both arrays are read at the same index, so
			// description needs an entry for every filename position.
			Sybase.PowerBuilder.PBLong ll_vv = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Holds the SQLCode of the latest insert, checked to choose commit or rollback.
			Sybase.PowerBuilder.PBLong ll_sql = Sybase.PowerBuilder.PBLong.DefaultValue;
			Sybase.PowerBuilder.PBLong ll_row = Sybase.PowerBuilder.PBLong.DefaultValue;
			// Stays at its default unless an insert fails. A later success does not clear it, and
			// a later failure overwrites it.
			Sybase.PowerBuilder.PBString ls_return = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_doc_name = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_desc = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBString ls_mssg = Sybase.PowerBuilder.PBString.DefaultValue;
			Sybase.PowerBuilder.PBDate ld_today = Sybase.PowerBuilder.PBDate.DefaultValue;
			Sybase.PowerBuilder.PBTime lt_now = Sybase.PowerBuilder.PBTime.DefaultValue;
			// Base time for the next row's timestamp; it advances only after a committed insert.
			Sybase.PowerBuilder.PBTime lt_now_id = Sybase.PowerBuilder.PBTime.DefaultValue;
			// ldt_today holds the date alone, so its time part is midnight, and it fills
			// note_date; ldt_timestamp fills note_time.
			Sybase.PowerBuilder.PBDateTime ldt_today = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			Sybase.PowerBuilder.PBDateTime ldt_timestamp = Sybase.PowerBuilder.PBDateTime.DefaultValue;
			(ld_today) = Sybase.PowerBuilder.PBSystemFunctions.Today();
			(lt_now) = Sybase.PowerBuilder.PBSystemFunctions.Now();
			(lt_now_id) = (lt_now);
			(ldt_today) = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_today);
			(ldt_timestamp) = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_today, lt_now);
			(ll_row) = new Sybase.PowerBuilder.PBInt(0);
			// A null action_id is replaced with 0 before it reaches the insert and the note-text
			// call.
			if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(action_id))
			{
				(action_id) = new Sybase.PowerBuilder.PBInt(0);
			}
			// Autocommit is turned off so each insert is committed or rolled back explicitly
			// below; the setting is still off when the method returns.
			c__traveller.GetCurrentApplication().sqlca.AutoCommit = new Sybase.PowerBuilder.PBBoolean(false);
			// An empty filename array skips all inserts and returns the default empty string.
			if ((Sybase.PowerBuilder.PBSystemFunctions.UpperBound(filename) > new Sybase.PowerBuilder.PBInt(0)))
			{
				for((ll_vv) = new Sybase.PowerBuilder.PBInt(1); (ll_vv <= Sybase.PowerBuilder.PBSystemFunctions.UpperBound(filename)); (ll_vv)++)
				{
					(ls_doc_name) = (Sybase.PowerBuilder.PBString)(filename[ll_vv]);
					(ls_desc) = (Sybase.PowerBuilder.PBString)(description[ll_vv]);
					(lt_now) = Sybase.PowerBuilder.PBSystemFunctions.RelativeTime(lt_now_id, new Sybase.PowerBuilder.PBInt(5));
					(ldt_timestamp) = Sybase.PowerBuilder.PBSystemFunctions.DateTime(ld_today, lt_now);
					// Each row's note_time is five seconds past lt_now_id, which moves forward
					// only on success. Starting at 10:00:00, two committed rows get 10:00:05 and
					// 10:00:10, while a failed first row leaves the second at 10:00:05 as well.
					Sybase.PowerBuilder.DB.PBSQL.Insert(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, (new Sybase.PowerBuilder.DB.DBStatement((new string[] {"insert INTO sr_new_attach" + 
					"    (request_id,  " + 
					" action_id,  " + 
					" note_code,  " + 
					" note_date,  " + 
					" note_time,  " + 
					" note_desc,  " + 
					" doc_name,  " + 
					" officer_code,  " + 
					" comment_id)  " + 
					" VALUES ("
					, ",   ", ",   " + 
					"'TRAVELLER',   "
					, ",   ", ",   ", ",   ", 
					",   ", ",   ", 
					")"}), new Sybase.PowerBuilder.IPBValue[] {request_id, action_id, ldt_today, ldt_timestamp, ls_desc, ls_doc_name, officer_code, comment_id})), (new Sybase.PowerBuilder.IPBValue[] {request_id, action_id, ldt_today, ldt_timestamp, ls_desc, ls_doc_name, officer_code, 
					comment_id}), c__traveller.GetCurrentApplication().sqlca);
					(ll_sql) = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					// A zero SQLCode means the row was inserted.
					if ((ll_sql == new Sybase.PowerBuilder.PBInt(0)))
					{
						// Committing right after each successful insert keeps earlier rows saved
						// even if a later one fails.
						Sybase.PowerBuilder.DB.PBSQL.Commit(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
						(lt_now_id) = (lt_now);
						// Both tests are evaluated because & does not short-circuit. A null or
						// empty comment skips the note-text call.
						if ((!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(comment)) & !(comment == new Sybase.PowerBuilder.PBString(""))))
						{
							// Runs once for each committed file, with that row's timestamp and the
							// same comment and comment_id each time.
							c__f_rs_set_note_text.f_rs_set_note_text(request_id, action_id, new Sybase.PowerBuilder.PBString("TRAVELLER"), ldt_today, ldt_timestamp, comment, comment_id);
						}
					}
					else
					{
						(ls_mssg) = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
						(ls_return) = new Sybase.PowerBuilder.PBString("Failed - Attach file to request ") + ls_mssg;
						// Rolls back only the failed row, since earlier ones are already
						// committed, and the loop goes on with the next file.
						Sybase.PowerBuilder.DB.PBSQL.Rollback(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
					}
				}
			}
			// Returns either the empty default or the failure text built from the last failed
			// insert's SQLErrText.
			return ls_return;
		}
	}
