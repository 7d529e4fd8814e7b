/*
 * Builds text for the merit view from the database and from instance settings.
 * of_get_all_actn_comment reads a request's assigned actions through one cursor. For each action
 * it fetches the newest matching comment through a second cursor and looks up a display name, then
 * joins the pieces into one string. of_get_new_where turns the show option, date range and date
 * type held in instance fields into a chain of " and (...)" conditions. It also writes the chosen
 * finalised and count-only flags back to instance fields, appends of_process_filter's output and
 * trims a dangling AND or OR at the end.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

partial class c__nvo_merit_view {

	/// <summary>
	/// Column types handed to the fetches, listed in the same order as the selected columns.
	/// </summary>
	private static readonly PBDataType ldt_long = PBDataType.Long;
	private static readonly PBDataType ldt_string = PBDataType.String;
	/// <summary>
	/// Every fetch reads forward one row, so the comment cursor's first fetch returns the row that
	/// comes first in its ORDER BY.
	/// </summary>
	private static readonly DBFetchDirection i_fetch_direction = DBFetchDirection.Next;

	/// <summary>
	/// Returns the newest Notes or General comment of each assigned action, each prefixed by a name
	/// in brackets, as one string. It first buffers all actions so that the first cursor is closed
	/// before any second cursor is opened.
	/// </summary>
	public virtual PBString of_get_all_actn_comment (PBLong a_req_id) {
		PBLong   l_reason = PBLong.DefaultValue;
		PBUnboundedLongArray  la_list = new PBUnboundedLongArray();
		PBLong   li_ctr = PBLong.DefaultValue;
		PBLong   li_temp = PBLong.DefaultValue;
		PBString ls_reason = PBString.DefaultValue;
		PBString ls_comment = PBString.DefaultValue;
		PBString ls_action = PBString.DefaultValue;
		PBUnboundedStringArray la_action = new PBUnboundedStringArray();
		PBString ls_assign_name = PBString.DefaultValue;
		DBCursor l_cr1;
		DBCursor l_cr2;
		PBString ls_result = PBString.DefaultValue;
		IPBValue[] la_into;
		DBOutputVarInfo[] la_outinfo;
		IntPtr l_rt = PBSession.CurrentSession.rtthis;

		//*** get the action_id list from the sr_assigned_to table
		l_reason = a_req_id;

		// The request id is bound between the two SQL text pieces.
		l_cr1 = new DBCursor("__DBVARPrefix_c1", new string[] { "select action_id,reason_assigned from sr_assigned_to" +
			" where request_id = ", " " }, new IPBValue[] { l_reason }, c__traveller.GetCurrentApplication().sqlca);

		PBSQL.Open(l_rt, l_cr1);

		// SQLCode 0 means a row was read. 100 (no more rows) or an error ends the loop, and that
		// last failed fetch stores nothing. Rows land in two parallel one-based arrays that Extend
		// grows to li_ctr.
		do {
			la_into = new IPBValue[] { li_temp, ls_assign_name };
			la_outinfo = new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) };
			PBSQL.Fetch(l_rt, l_cr1, new DBStatement(la_outinfo, i_fetch_direction), new PBDataType[] { ldt_long, ldt_string }, la_into);
			li_temp = (PBLong)la_into[0];
			ls_assign_name = (PBString)la_into[1];

			if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {
				li_ctr ++;
				la_list[la_list.Extend((int)li_ctr)] = li_temp;
				la_action[la_action.Extend((int)li_ctr)] = ls_assign_name;
			}

		} while ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0));

		PBSQL.Close(l_rt, l_cr1);

		//*** for each action_id get comments
		if ((bool)(PBSystemFunctions.UpperBound((PBAny)la_list) > (PBLong)0)) {

			// li_ctr held the row count after the loop above; here it restarts at 1 as the index
			// into both arrays.
			for (li_ctr = (PBLong)1; (bool)(li_ctr <= PBSystemFunctions.UpperBound((PBAny)la_list)); li_ctr++) {

				li_temp = (PBLong)la_list[li_ctr];
				ls_action = (PBString)la_action[li_ctr];

				// key_code is compared against the action id as text.
				ls_reason = PBSystemFunctions.String((PBAny)li_temp);

				// Sorting by key_time descending makes the single fetch below return the most
				// recent qualifying comment.
				l_cr2 = new DBCursor("__DBVARPrefix_c2", new string[] { "   select comment_txt" + 
					"    from sr_comments" +
					"    where key_code = ",
					"    and key_class in ('A','Y')" + 
					"   and key_type in ('Notes','General')" +
					"   order by key_time desc " }, new IPBValue[] { ls_reason }, c__traveller.GetCurrentApplication().sqlca);

				PBSQL.Open(l_rt, l_cr2);

				la_into = new IPBValue[] { ls_comment };
				la_outinfo = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
				PBSQL.Fetch(l_rt, l_cr2, new DBStatement(la_outinfo, i_fetch_direction), new PBDataType[] { ldt_string }, la_into);
				ls_comment = (PBString)la_into[0];

				if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == (PBLong)0)) {

					// A null or empty comment adds nothing for this action, and no name lookup is
					// made.
					if ((bool)!(PBSystemFunctions.IsNull((PBAny)ls_comment) | ls_comment == new PBString(""))) {

						ls_assign_name = new PBString("");
						la_into = new IPBValue[] { ls_assign_name };
						la_outinfo = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };

						// The name is looked up by the reason_assigned value stored for this
						// action. This lookup uses transobj, not sqlca.
						PBSQL.Select(l_rt, new DBStatement(new DBStatement(new string[] { "select assign_name" + 
							"     from view_sr_actn_reqd" + 
							"    where assign_code = ", " " }, new IPBValue[] { ls_action }), la_outinfo),
							new IPBValue[] { ls_action }, la_into, new PBDataType[] { ldt_string }, transobj);

						ls_assign_name = (PBString)la_into[0];

						// The first piece has no separator. For example, comments c1 and c2 with
						// names N1 and N2 give "(N1)c1 ;(N2)c2".
						if ((bool)(ls_result == new PBString(""))) {
							ls_result += new PBString("(") + ls_assign_name + new PBString(")") + ls_comment;
						} else {
							ls_result += new PBString(" ;(") + ls_assign_name + new PBString(")") + ls_comment;
						}

					}
				}

				// Closed on every pass, whether or not a row was found, because the cursor is
				// reopened with the next key.
				PBSQL.Close(l_rt, l_cr2);

			} //end for
		}

		// Empty when the request has no assigned actions or none of them has a usable comment.
		return ls_result;
	}

	/// <summary>
	/// Returns the extra WHERE conditions for the request list. Each condition starts with " and ",
	/// and r. and a. are the table aliases the query must use.
	/// </summary>
	public virtual PBString of_get_new_where () {
		PBLong l_pos = PBLong.DefaultValue;
		PBString ls_where = PBString.DefaultValue;
		PBString ls_finalised = PBString.DefaultValue;
		PBString ls_count_only = PBString.DefaultValue;
		PBString ls_datetype;
		PBDate ld_from_date = PBDate.DefaultValue;
		PBDate ld_to_date = PBDate.DefaultValue;

		ls_where = new PBString("");
		ls_finalised = new PBString("");
		ls_count_only = new PBString("");

		// Work out database format from cross-database format
		if ((bool)(PBSystemFunctions.IsNull((PBAny)istr_show) | istr_show == new PBString("N"))) {
			// All requests
			ls_finalised = new PBString("");
			ls_count_only = new PBString("");

		} else if ((bool)(istr_show == new PBString("F"))) {
			// "F" keeps only finalised requests, "O" only those not finalised. "C" and "A" filter
			// on count_only instead. Any other value adds no status filter.
			ls_finalised = new PBString("Y");

		} else if ((bool)(istr_show == new PBString("O"))) {
			ls_finalised = new PBString("N");

		} else if ((bool)(istr_show == new PBString("C"))) {
			ls_count_only = new PBString("Y");

		} else if ((bool)(istr_show == new PBString("A"))) {
			ls_count_only = new PBString("N");

		}

		// Stored so that other members of this object can read the flags chosen here.
		istr_count_only = ls_count_only;
		istr_finalised = ls_finalised;

		// Dates
		ld_from_date = id_from_date;
		ld_to_date = id_to_date;

		// DATE HACKVERY
		if ((bool)(ld_from_date == PBSystemFunctions.Date(new PBString("1900-01-01")) | ld_from_date == PBSystemFunctions.Date(new PBString("0001-01-01")))) {
			// Either sentinel date counts as "no bound", so the matching condition below is
			// skipped.
			ld_from_date.SetNull();
		}

		if ((bool)(ld_to_date == PBSystemFunctions.Date(new PBString("1900-01-01")) | ld_to_date == PBSystemFunctions.Date(new PBString("0001-01-01")))) {
			ld_to_date.SetNull();
		}

		if ((bool)(ls_finalised != new PBString(""))) {
			ls_where += new PBString(" and (r.finalised_ind = " + "'") + ls_finalised + new PBString("')");
		}

		if ((bool)(ls_count_only != new PBString(""))) {
			ls_where += new PBString(" and (r.count_only = " + "'") + ls_count_only + new PBString("')");
		}

		// A range flag of "N" turns off all date conditions, even if dates are set.
		if ((bool)(istr_daterange != new PBString("N"))) {

			if ((bool)!PBSystemFunctions.IsNull((PBAny)ld_from_date)) {

				// Codes 1 to 3 pick a date column on r, and codes 4 to 6 pick one on a. Any other
				// code adds no condition.
				ls_datetype = istr_datetype;

				if ((bool)(ls_datetype == new PBString("1"))) {
					// Dates are written as quoted dd-mmm-yyyy text. The lower bound is inclusive.
					ls_where += new PBString(" and (r.request_date >= " + "'") + PBSystemFunctions.String((PBAny)ld_from_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("2"))) {
					ls_where += new PBString(" and (r.booked_date >= " + "'") + PBSystemFunctions.String((PBAny)ld_from_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("3"))) {
					ls_where += new PBString(" and (r.status_date >= " + "'") + PBSystemFunctions.String((PBAny)ld_from_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("4"))) {
					ls_where += new PBString(" and (a.assign_date >= " + "'") + PBSystemFunctions.String((PBAny)ld_from_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("5"))) {
					ls_where += new PBString(" and (a.booked_date >= " + "'") + PBSystemFunctions.String((PBAny)ld_from_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("6"))) {
					ls_where += new PBString(" and (a.outcome_date >= " + "'") + PBSystemFunctions.String((PBAny)ld_from_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				}

			}

			// The upper bound is also inclusive, and it is checked on its own, so a range can be
			// open on either end.
			if ((bool)!PBSystemFunctions.IsNull((PBAny)ld_to_date)) {
				ls_datetype = istr_datetype;

				if ((bool)(ls_datetype == new PBString("1"))) {

					ls_where += new PBString(" and (r.request_date <= " + "'") + PBSystemFunctions.String((PBAny)ld_to_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("2"))) {

					ls_where += new PBString(" and (r.booked_date <= " + "'") + PBSystemFunctions.String((PBAny)ld_to_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("3"))) {

					ls_where += new PBString(" and (r.status_date <= " + "'") + PBSystemFunctions.String((PBAny)ld_to_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("4"))) {

					ls_where += new PBString(" and (a.assign_date <= " + "'") + PBSystemFunctions.String((PBAny)ld_to_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("5"))) {

					ls_where += new PBString(" and (a.booked_date <= " + "'") + PBSystemFunctions.String((PBAny)ld_to_date, new PBString("dd-mmm-yyyy")) + new PBString("')");

				} else if ((bool)(ls_datetype == new PBString("6"))) {

					ls_where += new PBString(" and (a.outcome_date <= " + "'") + PBSystemFunctions.String((PBAny)ld_to_date, new PBString("dd-mmm-yyyy")) + new PBString("')");
				}
			}
		}

		// The filter text is appended after one more " and ". If it is empty, the string ends in a
		// dangling " and ", which the trim below removes.
		ls_where += new PBString(" and ") + of_process_filter();

		// The search starts three characters before the end, so it only finds an AND at the tail.
		// For example, a string of length 20 ending " and " has "and" at 16, and Left keeps 15
		// characters.
		l_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_where), new PBString("AND"), PBSystemFunctions.Len(ls_where) - (PBLong)3);

		if ((bool)(l_pos == (PBLong)0)) {
			// Only if no AND is found does it look for an OR in the last two characters.
			l_pos = PBSystemFunctions.Pos(PBSystemFunctions.Upper(ls_where), new PBString("OR"), PBSystemFunctions.Len(ls_where) - (PBLong)2);
		}

		// Everything from the found keyword onward is cut off. The space before it stays.
		if ((bool)(l_pos > (PBLong)0)) {
			ls_where = PBSystemFunctions.Left(ls_where, l_pos - (PBLong)1);
		}

		return ls_where;
	}
}
