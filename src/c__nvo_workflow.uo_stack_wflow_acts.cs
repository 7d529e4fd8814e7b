/*
 * Builds two sets of parallel instance arrays that describe the workflow actions of a service
 * request. One set comes from the profile rows for the current service, request and function
 * codes, and the other from the manual actions stored against il_request. Each loader empties its
 * arrays, then walks a cursor ordered by position number and turns nulls into zero or empty
 * strings. It skips any row whose position is zero or that uo_chk_if_needed finds already in
 * il_all_ord_no, so exclusion depends on what that array holds when a loader runs. Each kept row
 * is appended at the same index in all six arrays of its set, with an officer description taken
 * from a responsible code, an ID number or a letter code.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_workflow : PBNonVisualObject
{
	/// <summary>
	/// Loads the profile-defined actions into the il_w_ and istr_w_ arrays through its own
	/// connection, which is opened and closed within this call. Action and after-action IDs are
	/// stored as 0 because the profile query returns only positions.
	/// </summary>
	[PBFunction("uo_stack_wflow_acts", PBModifier.Public, PBFunctionType.Function)]
	public virtual void uo_stack_wflow_acts()
	{
		PBLong ll_actions = new PBLong();
		PBLong ll_wflow_act = new PBLong();
		PBUnboundedLongArray lla_blank = new PBUnboundedLongArray();
		PBLong ll_w_ord_no = new PBLong();
		PBLong ll_w_aft_no = new PBLong();
		PBUnboundedStringArray lsa_blank = new PBUnboundedStringArray();
		PBString lstr_w_offr = new PBString();
		PBString lstr_w_code = new PBString();
		PBString lstr_w_incl_weekend = new PBString();
		PBString lstr_rs_officer_name = new PBString();
		PBString lstr_officer = new PBString();
		PBString ls_funct = new PBString();
		PBLong ll_id_no = new PBLong();
		PBBoolean do_action = new PBBoolean();
		PBTransaction srqlca = null;
		DBCursor curiwprofile = null;

		// The new transaction copies the connection settings of the application's sqlca, so the
		// profile query runs on a separate connection that must be started before the cursor
		// opens.
		srqlca = (PBTransaction)base.CreateInstance(typeof(PBTransaction));
		srqlca.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		srqlca.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		srqlca.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		srqlca.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		PBSQL.Start(PBSession.CurrentSession.rtthis, srqlca, c__traveller.GetCurrentApplication().FreeDBLibraries);
		// Assigning an empty array clears the results of any earlier call, so each call rebuilds
		// the lists from scratch.
		il_w_ord_no.AssignFrom(lla_blank);
		il_w_act_id.AssignFrom(lla_blank);
		il_w_aft_no.AssignFrom(lla_blank);
		il_w_aft_id.AssignFrom(lla_blank);
		istr_w_reqd.AssignFrom(lsa_blank);
		istr_w_offr.AssignFrom(lsa_blank);
		ll_wflow_act = 0;
		ls_funct = istr_function;
		curiwprofile = new DBCursor("__DBVARPrefix_c9", new String[] {"   select position_no,after_pos_no,assign_code,weekend_ind,responsible_code,in_id_no    from sr_req_profile    where service_code = ", "    and request_code = ", "    and function_code = ", "    order by position_no asc "}, new IPBValue[] {istr_service, istr_request, ls_funct}, srqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, curiwprofile);
		ll_actions = 0;
		// ll_actions starts at 0 so the loop is entered. After that it holds each fetch's SQLCode,
		// and any non-zero code, whether end of rows or an error, ends the loop without raising.
		while ((bool)(ll_actions == 0))
		{
			// Columns map in order to position_no, after_pos_no, assign_code, weekend_ind,
			// responsible_code and in_id_no. The values are read back from the array because the
			// fetch writes into its elements.
			IPBValue[] lva_fetch = new IPBValue[] {ll_w_ord_no, ll_w_aft_no, lstr_w_code, lstr_w_incl_weekend, lstr_w_offr, ll_id_no};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, curiwprofile, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long}, lva_fetch);
			ll_w_ord_no = (PBLong)lva_fetch[0];
			ll_w_aft_no = (PBLong)lva_fetch[1];
			lstr_w_code = (PBString)lva_fetch[2];
			lstr_w_incl_weekend = (PBString)lva_fetch[3];
			lstr_w_offr = (PBString)lva_fetch[4];
			ll_id_no = (PBLong)lva_fetch[5];
			ll_actions = srqlca.SQLCode;
			if ((bool)(ll_actions == 0))
			{
				// Nulls become 0 or an empty string so the comparisons below give definite
				// results; weekend_ind is not normalised.
				if ((bool)(PBSystemFunctions.IsNull(ll_w_ord_no)))
				{
					ll_w_ord_no = 0;
				}
				if ((bool)(PBSystemFunctions.IsNull(ll_w_aft_no)))
				{
					ll_w_aft_no = 0;
				}
				if ((bool)(PBSystemFunctions.IsNull(lstr_w_code)))
				{
					lstr_w_code = "";
				}
				if ((bool)(PBSystemFunctions.IsNull(lstr_w_offr)))
				{
					lstr_w_offr = "";
				}
				if ((bool)(PBSystemFunctions.IsNull(ll_id_no)))
				{
					ll_id_no = 0;
				}
				// A position of 0, including a null position, is never stacked. Otherwise
				// uo_chk_if_needed rejects positions already in il_all_ord_no, and continue goes
				// straight to the next fetch.
				if ((bool)(ll_w_ord_no == 0))
				{
					do_action = new PBBoolean(false);
				}
				else
				{
					do_action = uo_chk_if_needed(ll_w_ord_no);
				}
				if ((bool)(do_action == new PBBoolean(false)))
				{
					continue;
				}
				// The counter advances only for kept rows, so skipped rows leave no gaps and the
				// six arrays stay the same length, with entry n of each describing the same
				// action.
				ll_wflow_act += 1;
				il_w_ord_no[il_w_ord_no.Extend(ll_wflow_act)] = ll_w_ord_no;
				il_w_act_id[il_w_act_id.Extend(ll_wflow_act)] = 0;
				il_w_aft_no[il_w_aft_no.Extend(ll_wflow_act)] = ll_w_aft_no;
				il_w_aft_id[il_w_aft_id.Extend(ll_wflow_act)] = 0;
				istr_w_reqd[istr_w_reqd.Extend(ll_wflow_act)] = lstr_w_code;
				// Officer text follows a precedence. The responsible code is used unless the
				// letter is C. Otherwise, a non-zero in_id_no gives "Officer in ID No: n", so 42
				// gives "Officer in ID No: 42". Failing both, the text is a label chosen by the
				// weekend_ind letter, and an unlisted letter gives an empty string.
				if ((bool)(lstr_w_offr != "" & lstr_w_incl_weekend != "C"))
				{
					istr_w_offr[istr_w_offr.Extend(ll_wflow_act)] = lstr_w_offr;
				}
				else
				{
					if ((bool)(ll_id_no != 0))
					{
						lstr_officer = "Officer" + " in ID No: " + PBSystemFunctions.String(ll_id_no);
						istr_w_offr[istr_w_offr.Extend(ll_wflow_act)] = lstr_officer;
					}
					else
					{
						lstr_officer = "";
						if ((bool)(lstr_w_incl_weekend == "A"))
						{
							lstr_officer = "Previous Action Officer";
						}
						if ((bool)(lstr_w_incl_weekend == "I"))
						{
							lstr_officer = "Request Input Officer";
						}
						if ((bool)(lstr_w_incl_weekend == "K"))
						{
							lstr_officer = "Adhoc Officer ";
						}
						if ((bool)(lstr_w_incl_weekend == "R"))
						{
							lstr_officer = "Request Officer";
						}
						// For letter C with no ID number, the responsible code is not shown itself
						// but resolved to a name through f_rs_get_officer_name. A code that
						// resolves to the name N gives "Area Officer(Default N)", and an empty or
						// null name leaves plain "Area Officer".
						if ((bool)(lstr_w_incl_weekend == "C"))
						{
							lstr_officer = "Area Officer";
							if ((bool)(!(PBSystemFunctions.IsNull(lstr_w_offr) | lstr_w_offr == "")))
							{
								lstr_rs_officer_name = c__f_rs_get_officer_name.f_rs_get_officer_name(lstr_w_offr);
								if ((bool)(!(PBSystemFunctions.IsNull(lstr_rs_officer_name) | lstr_rs_officer_name == "")))
								{
									lstr_officer += "(Default " + lstr_rs_officer_name + ")";
								}
							}
						}
						if ((bool)(lstr_w_incl_weekend == "F"))
						{
							lstr_officer = "Facility Officer";
						}
						istr_w_offr[istr_w_offr.Extend(ll_wflow_act)] = lstr_officer;
					}
				}
			}
		}
		// The cursor is closed before the transaction it was opened on is stopped.
		PBSQL.Close(PBSession.CurrentSession.rtthis, curiwprofile);
		PBSQL.Stop(PBSession.CurrentSession.rtthis, srqlca);
	}
	
	/// <summary>
	/// Loads the manual actions recorded for il_request into the il_m_ and istr_m_ arrays, using
	/// the application's sqlca directly, so it neither connects nor disconnects. Unlike the profile
	/// loader, it keeps the stored action and after-action IDs.
	/// </summary>
	[PBFunction("uo_stack_manual_acts", PBModifier.Public, PBFunctionType.Function)]
	public virtual void uo_stack_manual_acts()
	{
		PBLong ll_actions = new PBLong();
		PBLong ll_manact = new PBLong();
		PBUnboundedLongArray lla_blank = new PBUnboundedLongArray();
		PBLong ll_m_ord_no = new PBLong();
		PBLong ll_m_aft_no = new PBLong();
		PBLong ll_m_act_id = new PBLong();
		PBLong ll_m_aft_id = new PBLong();
		PBLong ll_id_no = new PBLong();
		PBString lstr_m_advanced = new PBString();
		PBString lstr_m_buffer = new PBString();
		PBUnboundedStringArray lsa_blank = new PBUnboundedStringArray();
		PBString lstr_m_offr = new PBString();
		PBString lstr_m_code = new PBString();
		PBString lstr_m_incl_weekend = new PBString();
		PBBoolean do_action = new PBBoolean();
		DBCursor curiwprofile = null;

		il_m_ord_no.AssignFrom(lla_blank);
		il_m_act_id.AssignFrom(lla_blank);
		il_m_aft_no.AssignFrom(lla_blank);
		il_m_aft_id.AssignFrom(lla_blank);
		istr_m_reqd.AssignFrom(lsa_blank);
		istr_m_offr.AssignFrom(lsa_blank);
		lstr_m_advanced = "N";
		ll_manact = 0;
		curiwprofile = new DBCursor("__DBVARPrefix_c9", new String[] {"   select action_id,position_no,after_pos_no,after_action_id,weekend_ind,responsible_code,in_id_no,assign_code    from sr_req_manual_act    where request_id = ", "    order by position_no asc "}, new IPBValue[] {il_request}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, curiwprofile);
		ll_actions = 0;
		while ((bool)(ll_actions == 0))
		{
			// Column order differs from the profile query: action_id comes first and assign_code
			// last, matching the select list above.
			IPBValue[] lva_fetch = new IPBValue[] {ll_m_act_id, ll_m_ord_no, ll_m_aft_no, ll_m_aft_id, lstr_m_incl_weekend, lstr_m_offr, ll_id_no, lstr_m_code};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, curiwprofile, new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String}, lva_fetch);
			ll_m_act_id = (PBLong)lva_fetch[0];
			ll_m_ord_no = (PBLong)lva_fetch[1];
			ll_m_aft_no = (PBLong)lva_fetch[2];
			ll_m_aft_id = (PBLong)lva_fetch[3];
			lstr_m_incl_weekend = (PBString)lva_fetch[4];
			lstr_m_offr = (PBString)lva_fetch[5];
			ll_id_no = (PBLong)lva_fetch[6];
			lstr_m_code = (PBString)lva_fetch[7];
			// The loop reads the SQLCode of the application transaction because that is the
			// transaction the cursor runs on.
			ll_actions = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			if ((bool)(ll_actions == 0))
			{
				if ((bool)(PBSystemFunctions.IsNull(ll_m_ord_no)))
				{
					ll_m_ord_no = 0;
				}
				if ((bool)(PBSystemFunctions.IsNull(ll_m_act_id)))
				{
					ll_m_act_id = 0;
				}
				if ((bool)(PBSystemFunctions.IsNull(ll_m_aft_no)))
				{
					ll_m_aft_no = 0;
				}
				if ((bool)(PBSystemFunctions.IsNull(ll_m_aft_id)))
				{
					ll_m_aft_id = 0;
				}
				if ((bool)(PBSystemFunctions.IsNull(lstr_m_offr)))
				{
					lstr_m_offr = "";
				}
				if ((bool)(PBSystemFunctions.IsNull(ll_id_no)))
				{
					ll_id_no = 0;
				}
				if ((bool)(ll_m_ord_no == 0))
				{
					do_action = new PBBoolean(false);
				}
				else
				{
					do_action = uo_chk_if_needed(ll_m_ord_no);
				}
				if ((bool)(do_action == new PBBoolean(false)))
				{
					continue;
				}
				ll_manact += 1;
				il_m_ord_no[il_m_ord_no.Extend(ll_manact)] = ll_m_ord_no;
				il_m_act_id[il_m_act_id.Extend(ll_manact)] = ll_m_act_id;
				il_m_aft_no[il_m_aft_no.Extend(ll_manact)] = ll_m_aft_no;
				il_m_aft_id[il_m_aft_id.Extend(ll_manact)] = ll_m_aft_id;
				istr_m_reqd[istr_m_reqd.Extend(ll_manact)] = lstr_m_code;
				// A non-empty responsible code always wins here, with no exception for letter C.
				// There are also no C or F labels, so those letters with no code and no ID give an
				// empty description.
				if ((bool)(lstr_m_offr != ""))
				{
					istr_m_offr[istr_m_offr.Extend(ll_manact)] = lstr_m_offr;
				}
				else
				{
					if ((bool)(ll_id_no != 0))
					{
						lstr_m_buffer = "Officer in ID No: " + PBSystemFunctions.String(ll_id_no);
						istr_m_offr[istr_m_offr.Extend(ll_manact)] = lstr_m_buffer;
					}
					else
					{
						lstr_m_buffer = "";
						if ((bool)(lstr_m_incl_weekend == "A"))
						{
							lstr_m_buffer = "Previous Action Officer";
						}
						if ((bool)(lstr_m_incl_weekend == "I"))
						{
							lstr_m_buffer = "Request Input Officer";
						}
						if ((bool)(lstr_m_incl_weekend == "K"))
						{
							lstr_m_buffer = "Adhoc Officer";
						}
						if ((bool)(lstr_m_incl_weekend == "R"))
						{
							lstr_m_buffer = "Request Officer";
						}
						istr_m_offr[istr_m_offr.Extend(ll_manact)] = lstr_m_buffer;
					}
				}
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, curiwprofile);
	}
	
	/// <summary>
	/// Returns false when a_ord_no already appears in il_all_ord_no and true otherwise, including
	/// when that array is empty. It scans linearly from index 1, and on a match it sets ll_idx to
	/// the upper bound to leave the loop early. With il_all_ord_no = {3, 7}, for example, 7 gives
	/// false and 5 gives true.
	/// </summary>
	[PBFunction("uo_chk_if_needed", PBModifier.Public, PBFunctionType.Function)]
	public virtual PBBoolean uo_chk_if_needed(PBLong a_ord_no)
	{
		PBLong ll_idx = new PBLong();
		PBLong ll_tmp_ord_no = new PBLong();
		PBLong ll_all_max = new PBLong();
		PBBoolean lb_do_it = new PBBoolean();

		ll_tmp_ord_no = a_ord_no;
		ll_all_max = PBSystemFunctions.UpperBound(il_all_ord_no);
		ll_idx = 0;
		lb_do_it = new PBBoolean(true);
		while ((bool)(ll_idx < ll_all_max))
		{
			ll_idx += 1;
			ll_tmp_ord_no = il_all_ord_no[ll_idx];
			if ((bool)(a_ord_no == ll_tmp_ord_no))
			{
				lb_do_it = new PBBoolean(false);
				ll_idx = ll_all_max;
			}
		}
		return lb_do_it;
	}
}
