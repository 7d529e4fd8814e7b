/*
 * Works out which follow-on positions are due after an action at one position of a request
 * completes. It returns their numbers, each with a one-letter type, in a c__st_rs_num_array. It
 * first reads a result code for the completed action and scans the request's manual dependency
 * rows. It then either picks one branch position from the request profile by that code, or walks
 * the profile rows that follow the position and filters them by outcome and optional UDF
 * comparisons. Whether profile rows are matched on the exact function, and whether entries are
 * typed "F" or "R", depends on the function's override flag. One counter numbers every appended
 * entry from 1, so manual entries come first.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

public partial class c__u_rs_nvo_act_process : PBNonVisualObject
{
	/// <summary>
	/// a_pos_no is matched against after_pos_no and used as the profile position_no key. a_act_reqd
	/// is matched against assign_code and keys the result-code lookup. a_act_comp is matched
	/// against after_pos_no_outcome. a_act_id is matched against after_action_id and keys
	/// action-level UDF reads. a_req_id selects the manual rows and request-level UDF reads.
	/// a_reject enables the on-reject rule. The result object is created before any query, so the
	/// method never returns null, only a possibly empty structure.
	/// </summary>
	[PBFunctionAttribute("uf_chk_depend_acts", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__st_rs_num_array uf_chk_depend_acts (PBInt a_pos_no, PBString a_service, PBString a_request, PBString a_function, PBString a_act_comp, PBLong a_act_id, PBLong a_req_id, PBString a_act_reqd, PBBoolean a_reject )
	{
		// Individual Variable declarations
		PBLong ll_rowcount = PBLong.DefaultValue;
		PBLong ll_act_id = PBLong.DefaultValue;
		PBLong ll_req = PBLong.DefaultValue;
		PBLong ll_after_act_id = PBLong.DefaultValue;
		PBInt li_pos = PBInt.DefaultValue;
		PBInt li_num = PBInt.DefaultValue;
		PBInt li_udf_pos = PBInt.DefaultValue;
		PBInt li_man_pos = PBInt.DefaultValue;
		PBInt li_stu_act_id = PBInt.DefaultValue;
		PBInt li_true_pos = PBInt.DefaultValue;
		PBInt li_posf = PBInt.DefaultValue;
		PBInt li_false_pos = PBInt.DefaultValue;
		PBInt li_posc = PBInt.DefaultValue;
		PBInt li_posd = PBInt.DefaultValue;
		PBInt li_pose = PBInt.DefaultValue;
		PBInt li_posg = PBInt.DefaultValue;
		PBInt li_posh = PBInt.DefaultValue;
		PBInt li_posi = PBInt.DefaultValue;
		PBInt li_posj = PBInt.DefaultValue;
		PBInt li_posk = PBInt.DefaultValue;
		PBInt li_posl = PBInt.DefaultValue;
		PBInt li_udf_no = PBInt.DefaultValue;
		PBString ls_service = PBString.DefaultValue;
		PBString ls_request = PBString.DefaultValue;
		PBString ls_function = PBString.DefaultValue;
		PBString ls_action_taken = PBString.DefaultValue;
		PBString ls_act_comp = PBString.DefaultValue;
		PBString ls_oride = PBString.DefaultValue;
		PBString ls_oride_ind = PBString.DefaultValue;
		PBString ls_assign_code = PBString.DefaultValue;
		PBString ls_after_outcome = PBString.DefaultValue;
		PBString ls_on_reject = PBString.DefaultValue;
		PBString ls_rtn = PBString.DefaultValue;
		PBString ls_act = PBString.DefaultValue;
		PBString ls_create_now = PBString.DefaultValue;
		PBString ls_ret = PBString.DefaultValue;
		PBString ls_udf_act = PBString.DefaultValue;
		PBString ls_udf_lvl = PBString.DefaultValue;
		PBString ls_op = PBString.DefaultValue;
		PBString ls_udf_val = PBString.DefaultValue;
		PBString ls_udf_res = PBString.DefaultValue;
		PBString ls_db_val = PBString.DefaultValue;
		PBString ls_rt_val = PBString.DefaultValue;
		PBDateTime ldt_trig_date = PBDateTime.DefaultValue;
		PBDateTime ldt_trig_time = PBDateTime.DefaultValue;
		PBBoolean lb_reject = PBBoolean.DefaultValue;
		PBBoolean lb_now = PBBoolean.DefaultValue;
		PBBoolean lb_ret = PBBoolean.DefaultValue;
		PBBoolean lb_joina = PBBoolean.DefaultValue;
		PBBoolean lb_udf_res = PBBoolean.DefaultValue;
		// s_num_id, s_type and, for scanned profile rows only, s_udf_act are written in parallel
		// at index li_num. Each write extends its array to that index first, so the arrays stay
		// aligned by position.
		c__st_rs_num_array lst_out = (c__st_rs_num_array)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_num_array));
		PBTransaction lt_create = null;
		DBCursor c_dep = null;
		DBCursor c_dep_act_udf = null;
		DBCursor c_dep_udf = null;
		IPBValue[] lv_values = null;
		
		li_pos = a_pos_no;
		ls_service = a_service;
		ls_request = a_request;
		ls_function = a_function;
		ls_act_comp = a_act_comp;
		ll_act_id = a_act_id;
		ll_req = a_req_id;
		ls_action_taken = a_act_reqd;
		lb_reject = a_reject;
		// The second transaction copies DBMS, Database, ServerName and DBParm from sqlca, so it
		// reaches the same database over its own connection. The UDF value selects further down
		// run on it while a profile cursor is still open on sqlca.
		lt_create = (PBTransaction)this.CreateInstance(typeof(PBTransaction));
		lt_create.DBMS = c__traveller.GetCurrentApplication().sqlca.DBMS;
		lt_create.Database = c__traveller.GetCurrentApplication().sqlca.Database;
		lt_create.ServerName = c__traveller.GetCurrentApplication().sqlca.ServerName;
		lt_create.DBParm = c__traveller.GetCurrentApplication().sqlca.DBParm;
		// Connects lt_create. The only matching disconnect is the PBSQL.Stop just before the
		// return, so any early return added in between must also stop this transaction.
		PBSQL.Start(PBSession.CurrentSession.rtthis, lt_create, c__traveller.GetCurrentApplication().FreeDBLibraries);
		lv_values = new IPBValue[]{ls_ret};
		// Reads true_false_ind for the completed action, keyed by service, request, function,
		// a_act_reqd as assign_code and a_act_comp as action_code. This single value, held in
		// ls_ret, later chooses which branch column of the profile applies.
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select true_false_ind     from sr_actn_comp_code    where service_code = ", 
			"    and request_code = ", "    and function_code = ", "    and assign_code = ", "    and action_code = ", " "}, 
			new IPBValue[]{ls_service, ls_request, ls_function, ls_action_taken, ls_act_comp}), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), 
			new IPBValue[]{ls_service, ls_request, ls_function, ls_action_taken, ls_act_comp}, lv_values, new PBDataType[]{PBDataType.String}, 
			c__traveller.GetCurrentApplication().sqlca);
		ls_ret = (PBString)lv_values[0];
		// SQLCode is 0 only when the select produced a row. A not-found result (100) or an error
		// (-1) makes ls_ret "S" below, whatever the select left in it.
		ll_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
		if ((bool)(ll_rowcount != new PBLong(0)))
		{
			ls_ret = new PBString("S");
		}
		// A null or empty indicator is also mapped to "S". "S" skips the branch-column lookup in
		// both paths, so the flow goes straight to the after-position scan.
		if ((bool)(PBSystemFunctions.IsNull(ls_ret) | ls_ret == new PBString("")))
		{
			ls_ret = new PBString("S");
		}
		if ((bool)(ls_ret == new PBString("T")))
		{
			lb_ret = new PBBoolean(true);
		}
		if ((bool)(ls_ret == new PBString("F")))
		{
			lb_ret = new PBBoolean(false);
		}
		// Opens a cursor over every manual dependency row of the request. The select order puts
		// position_no into li_man_pos and after_pos_no into li_stu_act_id. trigger_date and
		// trigger_time are fetched but play no part in the decision.
		c_dep = new DBCursor("__DBVARPrefix_c1", new string[]{"   select position_no,after_pos_no,assign_code,after_pos_no_outcome,on_reject_ind,after_action_id,trigger_date,trigger_time,create_now    from sr_req_manual_act    where request_id = ", 
			" "}, new IPBValue[]{ll_req}, c__traveller.GetCurrentApplication().sqlca);
		PBSQL.Open(PBSession.CurrentSession.rtthis, c_dep);
		
		// li_num starts at zero and is shared by all the appending sections below. Each entry's
		// index is one more than the count appended before it, whichever section appends it.
		ll_rowcount = new PBLong(0);
		li_num = new PBInt(0);
		// The loop continues while the previous fetch returned a row. The fetch that runs off the
		// end sets SQLCode to 100, or -1 on error, and its values still pass through the
		// defaulting below. The ll_rowcount test before the match logic keeps that last pass from
		// appending anything.
		while ((bool)(ll_rowcount == new PBLong(0)))
		{
			// The current variables go into the array, and the fetched values are read back from
			// the same slots. The slot order must match both the cursor's select list and the data
			// type list passed to the fetch.
			lv_values = new IPBValue[]{li_man_pos, li_stu_act_id, ls_assign_code, ls_after_outcome, ls_on_reject, ll_after_act_id, ldt_trig_date, ldt_trig_time, ls_create_now};
			PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_dep, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
				new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int, 
				PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.DateTime, PBDataType.DateTime, 
				PBDataType.String}, lv_values);
			li_man_pos = (PBInt)lv_values[0];
			li_stu_act_id = (PBInt)lv_values[1];
			ls_assign_code = (PBString)lv_values[2];
			ls_after_outcome = (PBString)lv_values[3];
			ls_on_reject = (PBString)lv_values[4];
			ll_after_act_id = (PBLong)lv_values[5];
			ldt_trig_date = (PBDateTime)lv_values[6];
			ldt_trig_time = (PBDateTime)lv_values[7];
			ls_create_now = (PBString)lv_values[8];
			ll_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
			// A null after_pos_no is folded to 0. With a nonzero a_pos_no, such a row can then
			// only link through after_action_id.
			if ((bool)(PBSystemFunctions.IsNull(li_stu_act_id) | li_stu_act_id == new PBInt(0)))
			{
				li_stu_act_id = new PBInt(0);
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_assign_code) | ls_assign_code == new PBString("")))
			{
				ls_assign_code = new PBString("");
			}
			if ((bool)(PBSystemFunctions.IsNull(ls_after_outcome) | ls_after_outcome == new PBString("")))
			{
				ls_after_outcome = new PBString("");
			}
			// on_reject_ind defaults to "N" when null or empty, so only an explicit "Y" enables
			// the on-reject rule for a row.
			if ((bool)(PBSystemFunctions.IsNull(ls_on_reject) | ls_on_reject == new PBString("")))
			{
				ls_on_reject = new PBString("N");
			}
			// A null after_action_id becomes 0. A call with a_act_id of 0 therefore links every
			// row whose after_action_id is null or zero.
			if ((bool)(PBSystemFunctions.IsNull(ll_after_act_id) | ll_after_act_id == new PBLong(0)))
			{
				ll_after_act_id = new PBLong(0);
			}
			// create_now defaults to "N" when null or empty. Rows with "Y" are excluded by the
			// test below and never returned from this scan.
			if ((bool)(PBSystemFunctions.IsNull(ls_create_now) | ls_create_now == new PBString("")))
			{
				ls_create_now = new PBString("N");
			}
			// A row is considered only after a successful fetch and only when create_now is not
			// "Y". lb_now is reset for each row so a previous row's match cannot carry over.
			if ((bool)(ll_rowcount == new PBLong(0) & ls_create_now != new PBString("Y")))
			{
				lb_now = new PBBoolean(false);
				// A row is linked when its after_pos_no equals a_pos_no or its after_action_id
				// equals a_act_id; either match is enough.
				if ((bool)(li_pos == li_stu_act_id | ll_act_id == ll_after_act_id))
				{
					// With on_reject_ind "Y" and a_reject true, a linked row qualifies whatever
					// its assign code and outcome. Otherwise the assign code must equal
					// a_act_reqd, and when the row names an outcome, a_act_comp must equal it as
					// well.
					if ((bool)(ls_on_reject == new PBString("Y") & lb_reject == new PBBoolean(true)))
					{
						lb_now = new PBBoolean(true);
					}
					else
					{
						// An empty after outcome means the row depends only on the assign code.
						// For example, assign_code "X1" with no outcome qualifies for any
						// a_act_comp when a_act_reqd is "X1".
						if ((bool)(ls_after_outcome == new PBString("")))
						{
							if ((bool)(ls_action_taken == ls_assign_code))
							{
								lb_now = new PBBoolean(true);
							}
						}
						else
						{
							// With assign_code "X1" and outcome "OK", a call passing "X1" and "OK"
							// qualifies. Passing "X1" and "NO" does not. Without the on-reject
							// rule, both values must match.
							if ((bool)(ls_action_taken == ls_assign_code & ls_act_comp == ls_after_outcome))
							{
								lb_now = new PBBoolean(true);
							}
						}
					}
				}
				if ((bool)(lb_now == new PBBoolean(true)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					// Each qualifying row appends its position_no typed "M". s_udf_act is not
					// written for these entries.
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_man_pos);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("M");
				}
			}
		}
		PBSQL.Close(PBSession.CurrentSession.rtthis, c_dep);
		
		// ls_oride stays "N" unless a function is given and its sr_request_fncts row has oride_ind
		// "Y". A null, empty or single-space function skips the lookup and takes the non-override
		// path.
		ls_oride = new PBString("N");
		if (!(bool)(PBSystemFunctions.IsNull(ls_function) | ls_function == new PBString("") | ls_function == new PBString(" ")))
		{
			ls_oride_ind = new PBString("N");
			lv_values = new IPBValue[]{ls_oride_ind};
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select oride_ind     from sr_request_fncts    where service_code = ", 
				"    and request_code = ", "    and function_code = ", " "}, new IPBValue[]{ls_service, ls_request, ls_function}), 
				new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{ls_service, ls_request, ls_function}, lv_values, 
				new PBDataType[]{PBDataType.String}, c__traveller.GetCurrentApplication().sqlca);
			ls_oride_ind = (PBString)lv_values[0];
			if ((bool)(ls_oride_ind == new PBString("Y")))
			{
				ls_oride = new PBString("Y");
			}
		}
		// Override path: profile rows are matched on the exact function_code, and every entry
		// appended on this path is typed "F".
		if ((bool)(ls_oride == new PBString("Y")))
		{
			lb_joina = new PBBoolean(true);
			// lb_joina stays true unless a branch position is appended. That happens when ls_ret
			// is "S", when its letter's column is zero or null, or when ls_ret is not one of A to
			// L. Only while lb_joina is still true are the after-position rows scanned.
			if ((bool)(ls_ret != new PBString("S")))
			{
				// Reads the profile row for a_pos_no itself. Its twelve columns map in order to
				// result letters A to L, with true_pos_no serving A and false_pos_no serving B.
				lv_values = new IPBValue[]{li_true_pos, li_false_pos, li_posc, li_posd, li_pose, li_posf, li_posg, li_posh, li_posi, li_posj, li_posk, li_posl};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select true_pos_no,false_pos_no,pos_c_no,pos_d_no,pos_e_no,pos_f_no,pos_g_no,pos_h_no,pos_i_no,pos_j_no,pos_k_no,pos_l_no     from sr_req_profile    where service_code = ", 
					"    and request_code = ", "    and function_code = ", "    and position_no = ", " "}, 
					new IPBValue[]{ls_service, ls_request, ls_function, li_pos}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
					new IPBValue[]{ls_service, ls_request, ls_function, li_pos}, lv_values, new PBDataType[]{PBDataType.Int, PBDataType.Int, PBDataType.Int, 
					PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, 
					PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
				li_true_pos = (PBInt)lv_values[0];
				li_false_pos = (PBInt)lv_values[1];
				li_posc = (PBInt)lv_values[2];
				li_posd = (PBInt)lv_values[3];
				li_pose = (PBInt)lv_values[4];
				li_posf = (PBInt)lv_values[5];
				li_posg = (PBInt)lv_values[6];
				li_posh = (PBInt)lv_values[7];
				li_posi = (PBInt)lv_values[8];
				li_posj = (PBInt)lv_values[9];
				li_posk = (PBInt)lv_values[10];
				li_posl = (PBInt)lv_values[11];
				// ll_rowcount is stored here but not tested. A failed read falls through to the
				// letter tests with whatever values came back, nulls becoming 0 below.
				ll_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				
				// Null columns become 0. The letter tests require a value above 0, so an empty
				// branch leaves lb_joina true and leads to the scan.
				if ((bool)PBSystemFunctions.IsNull(li_true_pos))
				{
					li_true_pos = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_false_pos))
				{
					li_false_pos = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posc))
				{
					li_posc = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posd))
				{
					li_posd = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_pose))
				{
					li_pose = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posf))
				{
					li_posf = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posg))
				{
					li_posg = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posh))
				{
					li_posh = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posi))
				{
					li_posi = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posj))
				{
					li_posj = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posk))
				{
					li_posk = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posl))
				{
					li_posl = new PBInt(0);
				}
				// Upper(ls_ret) is compared with each letter in turn. Because ls_ret holds one
				// value, at most one test can append. For example, ls_ret "c" with pos_c_no 7
				// appends 7 and clears lb_joina, while "c" with pos_c_no 0 appends nothing. "T"
				// matches no letter, so it always leads to the scan.
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("A") & (PBLong)(li_true_pos) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_true_pos);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("B") & (PBLong)(li_false_pos) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_false_pos);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("C") & (PBLong)(li_posc) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posc);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("D") & (PBLong)(li_posd) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posd);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("E") & (PBLong)(li_pose) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_pose);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("F") & (PBLong)(li_posf) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posf);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("G") & (PBLong)(li_posg) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posg);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("H") & (PBLong)(li_posh) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posh);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("I") & (PBLong)(li_posi) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posi);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("J") & (PBLong)(li_posj) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posj);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("K") & (PBLong)(li_posk) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posk);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("L") & (PBLong)(li_posl) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posl);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
					lb_joina = new PBBoolean(false);
				}
			}
			if ((bool)(lb_joina == new PBBoolean(true)))
			{
				// Scans profile rows whose after_pos_no is a_pos_no. The fetch puts position_no
				// into li_udf_pos, udf_level into ls_udf_act and udf_srf_level into ls_udf_lvl.
				c_dep_act_udf = new DBCursor("__DBVARPrefix_c2", new string[]{"   select position_no,after_pos_no_outcome,udf_no,udf_level,udf_srf_level,op_code,udf_value    from sr_req_profile    where service_code = ", 
					"    and request_code = ", "    and function_code = ", "    and after_pos_no = ", " "}, 
					new IPBValue[]{ls_service, ls_request, ls_function, li_pos}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, c_dep_act_udf);
				
				ll_rowcount = new PBLong(0);
				// Same loop pattern as the manual scan. The fetch that ends the cursor is skipped
				// by the ll_rowcount test inside.
				while ((bool)(ll_rowcount == new PBLong(0)))
				{
					lv_values = new IPBValue[]{li_udf_pos, ls_after_outcome, li_udf_no, ls_udf_act, ls_udf_lvl, ls_op, ls_udf_val};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_dep_act_udf, new DBStatement(new DBOutputVarInfo[]{
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int, PBDataType.String, 
						PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_values);
					li_udf_pos = (PBInt)lv_values[0];
					ls_after_outcome = (PBString)lv_values[1];
					li_udf_no = (PBInt)lv_values[2];
					ls_udf_act = (PBString)lv_values[3];
					ls_udf_lvl = (PBString)lv_values[4];
					ls_op = (PBString)lv_values[5];
					ls_udf_val = (PBString)lv_values[6];
					ll_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					
					if ((bool)(ll_rowcount == new PBLong(0)))
					{
						// ls_udf_res and lb_udf_res are reset for every row, so the stored flag
						// and the pass decision reflect only this row.
						ls_udf_res = new PBString("N");
						// An outcome of null or a single space is treated as none, and a row with
						// no outcome accepts any a_act_comp.
						if ((bool)(PBSystemFunctions.IsNull(ls_after_outcome) | ls_after_outcome == new PBString(" ")))
						{
							ls_after_outcome = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(li_udf_no))
						{
							li_udf_no = new PBInt(0);
						}
						lb_udf_res = new PBBoolean(false);
						if ((bool)(ls_act_comp == ls_after_outcome | ls_after_outcome == new PBString("")))
						{
							// udf_no of zero, or null folded to zero, passes the row with no
							// comparison and with s_udf_act "N". A positive udf_no passes only
							// when the comparison below succeeds, which sets the flag to "Y".
							if ((bool)((PBLong)(li_udf_no) > new PBLong(0)))
							{
								ls_db_val = new PBString("");
								// udf_level "A" reads data_value from sr_act_udf for a_act_id,
								// using udf_srf_level as act_level_ind. Any other udf_level reads
								// sr_req_udf for a_req_id, using udf_srf_level as udf_level. Both
								// reads go through lt_create, not sqlca.
								if ((bool)(ls_udf_act == new PBString("A")))
								{
									lv_values = new IPBValue[]{ls_db_val};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select data_value     from sr_act_udf    where udf_no = ", 
										"    and act_level_ind = ", "    and action_id = ", " "}, new IPBValue[]{li_udf_no, ls_udf_lvl, ll_act_id}), 
										new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{li_udf_no, ls_udf_lvl, ll_act_id}, lv_values, 
										new PBDataType[]{PBDataType.String}, lt_create);
									ls_db_val = (PBString)lv_values[0];
								}
								else
								{
									lv_values = new IPBValue[]{ls_db_val};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select data_value     from sr_req_udf    where udf_no = ", 
										"    and udf_level = ", "    and request_id = ", " "}, new IPBValue[]{li_udf_no, ls_udf_lvl, ll_req}), 
										new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{li_udf_no, ls_udf_lvl, ll_req}, lv_values, 
										new PBDataType[]{PBDataType.String}, lt_create);
									ls_db_val = (PBString)lv_values[0];
								}
								// Only the profile value is reformatted to dd-mmm-yyyy when it
								// parses as a date. The stored value is compared exactly as read.
								if ((bool)(PBSystemFunctions.IsDate(ls_udf_val)))
								{
									ls_udf_val = PBSystemFunctions.String(PBSystemFunctions.Date(ls_udf_val), new PBString("dd-mmm-yyyy"));
								}
								// The comparison runs only for a non-empty stored value. Otherwise
								// the row keeps lb_udf_res false and is not appended.
								if ((bool)(ls_db_val != new PBString("")))
								{
									// These are case-insensitive string comparisons, not numeric
									// ones. With "=", "abc" matches "ABC". With ">", a stored "20"
									// exceeds a profile "100" because '2' sorts after '1'. The
									// stored value is on the left here. An op_code other than
									// these six leaves the row failing.
									ls_rt_val = ls_op;
									if ((bool)(ls_rt_val == new PBString("=")))
									{
										if ((bool)(PBSystemFunctions.Upper(ls_db_val) == PBSystemFunctions.Upper(ls_udf_val)))
										{
											lb_udf_res = new PBBoolean(true);
											ls_udf_res = new PBString("Y");
										}
									}
									else
									{
										if ((bool)(ls_rt_val == new PBString("<>")))
										{
											if ((bool)(PBSystemFunctions.Upper(ls_db_val) != PBSystemFunctions.Upper(ls_udf_val)))
											{
												lb_udf_res = new PBBoolean(true);
												ls_udf_res = new PBString("Y");
											}
										}
										else
										{
											if ((bool)(ls_rt_val == new PBString(">")))
											{
												if ((bool)(PBSystemFunctions.Upper(ls_db_val) > PBSystemFunctions.Upper(ls_udf_val)))
												{
													lb_udf_res = new PBBoolean(true);
													ls_udf_res = new PBString("Y");
												}
											}
											else
											{
												if ((bool)(ls_rt_val == new PBString("<")))
												{
													if ((bool)(PBSystemFunctions.Upper(ls_db_val) < PBSystemFunctions.Upper(ls_udf_val)))
													{
														lb_udf_res = new PBBoolean(true);
														ls_udf_res = new PBString("Y");
													}
												}
												else
												{
													if ((bool)(ls_rt_val == new PBString(">=")))
													{
														if ((bool)(PBSystemFunctions.Upper(ls_db_val) >= PBSystemFunctions.Upper(ls_udf_val)))
														{
															lb_udf_res = new PBBoolean(true);
															ls_udf_res = new PBString("Y");
														}
													}
													else
													{
														if ((bool)(ls_rt_val == new PBString("<=")))
														{
															if ((bool)(PBSystemFunctions.Upper(ls_db_val) <= PBSystemFunctions.Upper(ls_udf_val)))
															{
																lb_udf_res = new PBBoolean(true);
																ls_udf_res = new PBString("Y");
															}
														}
													}
												}
											}
										}
									}
								}
							}
							else
							{
								lb_udf_res = new PBBoolean(true);
							}
						}
						// A passing row appends its position_no typed "F" and writes its "Y"/"N"
						// flag to s_udf_act at the same index.
						if ((bool)(lb_udf_res == new PBBoolean(true)))
						{
							li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
							lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_udf_pos);
							lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("F");
							lst_out.s_udf_act[lst_out.s_udf_act.Extend((int)(PBLong)(li_num))] = ls_udf_res;
						}
					}
				}
				// The cursor is closed inside the branch that opened it, so it is never closed
				// without having been opened.
				PBSQL.Close(PBSession.CurrentSession.rtthis, c_dep_act_udf);
			}
		}
		else
		{
			// Non-override path: "" and " " are bound as function_code and the SQL also accepts
			// null. The queries therefore match profile rows whose function_code is empty, a
			// single space or null, and a_function plays no part in row selection.
			ls_rtn = new PBString("");
			ls_act = new PBString(" ");
			lb_joina = new PBBoolean(true);
			// Same branch selection as the override path, but reading function-independent profile
			// rows and typing entries "R".
			if ((bool)(ls_ret != new PBString("S")))
			{
				lv_values = new IPBValue[]{li_true_pos, li_false_pos, li_posc, li_posd, li_pose, li_posf, li_posg, li_posh, li_posi, li_posj, li_posk, li_posl};
				PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select true_pos_no,false_pos_no,pos_c_no,pos_d_no,pos_e_no,pos_f_no,pos_g_no,pos_h_no,pos_i_no,pos_j_no,pos_k_no,pos_l_no     from sr_req_profile    where service_code = ", 
					"    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and position_no = ", " "}, 
					new IPBValue[]{ls_service, ls_request, ls_rtn, ls_act, li_pos}), new DBOutputVarInfo[]{new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
					new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}), 
					new IPBValue[]{ls_service, ls_request, ls_rtn, ls_act, li_pos}, lv_values, new PBDataType[]{PBDataType.Int, PBDataType.Int, PBDataType.Int, 
					PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, PBDataType.Int, 
					PBDataType.Int}, c__traveller.GetCurrentApplication().sqlca);
				li_true_pos = (PBInt)lv_values[0];
				li_false_pos = (PBInt)lv_values[1];
				li_posc = (PBInt)lv_values[2];
				li_posd = (PBInt)lv_values[3];
				li_pose = (PBInt)lv_values[4];
				li_posf = (PBInt)lv_values[5];
				li_posg = (PBInt)lv_values[6];
				li_posh = (PBInt)lv_values[7];
				li_posi = (PBInt)lv_values[8];
				li_posj = (PBInt)lv_values[9];
				li_posk = (PBInt)lv_values[10];
				li_posl = (PBInt)lv_values[11];
				ll_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
				
				// Only true_pos_no and pos_f_no are defaulted to zero on this path.
				if ((bool)PBSystemFunctions.IsNull(li_true_pos))
				{
					li_true_pos = new PBInt(0);
				}
				if ((bool)PBSystemFunctions.IsNull(li_posf))
				{
					li_posf = new PBInt(0);
				}
				// Same single-letter choice as before. For example, ls_ret "a" with true_pos_no 4
				// appends 4 typed "R" and clears lb_joina, so the scan below is skipped.
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("A") & (PBLong)(li_true_pos) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_true_pos);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("B") & (PBLong)(li_false_pos) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_false_pos);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("C") & (PBLong)(li_posc) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posc);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("D") & (PBLong)(li_posd) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posd);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("E") & (PBLong)(li_pose) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_pose);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("F") & (PBLong)(li_posf) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posf);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("G") & (PBLong)(li_posg) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posg);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("H") & (PBLong)(li_posh) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posh);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("I") & (PBLong)(li_posi) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posi);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("J") & (PBLong)(li_posj) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posj);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("K") & (PBLong)(li_posk) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posk);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
				if ((bool)(PBSystemFunctions.Upper(ls_ret) == new PBString("L") & (PBLong)(li_posl) > new PBLong(0)))
				{
					li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
					lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_posl);
					lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
					lb_joina = new PBBoolean(false);
				}
			}
			if ((bool)(lb_joina == new PBBoolean(true)))
			{
				// Same scan as the override path over function-independent rows after a_pos_no.
				// Entries are typed "R".
				c_dep_udf = new DBCursor("__DBVARPrefix_c3", new string[]{"   select position_no,after_pos_no_outcome,udf_no,udf_level,udf_srf_level,op_code,udf_value    from sr_req_profile    where service_code = ", 
					"    and request_code = ", "    and (function_code = ", " or function_code = ", " or function_code is null)   and after_pos_no = ", " "}, 
					new IPBValue[]{ls_service, ls_request, ls_rtn, ls_act, li_pos}, c__traveller.GetCurrentApplication().sqlca);
				PBSQL.Open(PBSession.CurrentSession.rtthis, c_dep_udf);
				
				ll_rowcount = new PBLong(0);
				while ((bool)(ll_rowcount == new PBLong(0)))
				{
					lv_values = new IPBValue[]{li_udf_pos, ls_after_outcome, li_udf_no, ls_udf_act, ls_udf_lvl, ls_op, ls_udf_val};
					PBSQL.Fetch(PBSession.CurrentSession.rtthis, c_dep_udf, new DBStatement(new DBOutputVarInfo[]{
						new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), 
						new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Int, PBDataType.String, 
						PBDataType.Int, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String}, lv_values);
					li_udf_pos = (PBInt)lv_values[0];
					ls_after_outcome = (PBString)lv_values[1];
					li_udf_no = (PBInt)lv_values[2];
					ls_udf_act = (PBString)lv_values[3];
					ls_udf_lvl = (PBString)lv_values[4];
					ls_op = (PBString)lv_values[5];
					ls_udf_val = (PBString)lv_values[6];
					ll_rowcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
					
					if ((bool)(ll_rowcount == new PBLong(0)))
					{
						ls_udf_res = new PBString("N");
						if ((bool)(PBSystemFunctions.IsNull(ls_after_outcome) | ls_after_outcome == new PBString(" ")))
						{
							ls_after_outcome = new PBString("");
						}
						if ((bool)PBSystemFunctions.IsNull(li_udf_no))
						{
							li_udf_no = new PBInt(0);
						}
						lb_udf_res = new PBBoolean(false);
						// Rows pass on the same outcome rule as before: the outcome must match
						// a_act_comp or be empty.
						if ((bool)(ls_act_comp == ls_after_outcome | ls_after_outcome == new PBString("")))
						{
							if ((bool)((PBLong)(li_udf_no) > new PBLong(0)))
							{
								ls_db_val = new PBString("");
								// As in the override scan, udf_level "A" reads the action-level
								// value and anything else reads the request-level value, both on
								// lt_create.
								if ((bool)(ls_udf_act == new PBString("A")))
								{
									lv_values = new IPBValue[]{ls_db_val};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select data_value     from sr_act_udf    where udf_no = ", 
										"    and act_level_ind = ", "    and action_id = ", " "}, new IPBValue[]{li_udf_no, ls_udf_lvl, ll_act_id}), 
										new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{li_udf_no, ls_udf_lvl, ll_act_id}, lv_values, 
										new PBDataType[]{PBDataType.String}, lt_create);
									ls_db_val = (PBString)lv_values[0];
								}
								else
								{
									lv_values = new IPBValue[]{ls_db_val};
									PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{"select data_value     from sr_req_udf    where udf_no = ", 
										"    and udf_level = ", "    and request_id = ", " "}, new IPBValue[]{li_udf_no, ls_udf_lvl, ll_req}), 
										new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), new IPBValue[]{li_udf_no, ls_udf_lvl, ll_req}, lv_values, 
										new PBDataType[]{PBDataType.String}, lt_create);
									ls_db_val = (PBString)lv_values[0];
								}
								if ((bool)(PBSystemFunctions.IsDate(ls_udf_val)))
								{
									ls_udf_val = PBSystemFunctions.String(PBSystemFunctions.Date(ls_udf_val), new PBString("dd-mmm-yyyy"));
								}
								if ((bool)(ls_db_val != new PBString("")))
								{
									ls_rt_val = ls_op;
									// Here the operands are reversed compared with the override
									// scan: the profile value is on the left. ">" passes when the
									// profile value sorts after the stored one. For example,
									// profile "B" passes against stored "a" because both are
									// upper-cased first.
									if ((bool)(ls_rt_val == new PBString("=")))
									{
										if ((bool)(PBSystemFunctions.Upper(ls_udf_val) == PBSystemFunctions.Upper(ls_db_val)))
										{
											lb_udf_res = new PBBoolean(true);
											ls_udf_res = new PBString("Y");
										}
									}
									else
									{
										if ((bool)(ls_rt_val == new PBString("<>")))
										{
											if ((bool)(PBSystemFunctions.Upper(ls_udf_val) != PBSystemFunctions.Upper(ls_db_val)))
											{
												lb_udf_res = new PBBoolean(true);
												ls_udf_res = new PBString("Y");
											}
										}
										else
										{
											if ((bool)(ls_rt_val == new PBString(">")))
											{
												if ((bool)(PBSystemFunctions.Upper(ls_udf_val) > PBSystemFunctions.Upper(ls_db_val)))
												{
													lb_udf_res = new PBBoolean(true);
													ls_udf_res = new PBString("Y");
												}
											}
											else
											{
												if ((bool)(ls_rt_val == new PBString("<")))
												{
													if ((bool)(PBSystemFunctions.Upper(ls_udf_val) < PBSystemFunctions.Upper(ls_db_val)))
													{
														lb_udf_res = new PBBoolean(true);
														ls_udf_res = new PBString("Y");
													}
												}
												else
												{
													if ((bool)(ls_rt_val == new PBString(">=")))
													{
														if ((bool)(PBSystemFunctions.Upper(ls_udf_val) >= PBSystemFunctions.Upper(ls_db_val)))
														{
															lb_udf_res = new PBBoolean(true);
															ls_udf_res = new PBString("Y");
														}
													}
													else
													{
														if ((bool)(ls_rt_val == new PBString("<=")))
														{
															if ((bool)(PBSystemFunctions.Upper(ls_udf_val) <= PBSystemFunctions.Upper(ls_db_val)))
															{
																lb_udf_res = new PBBoolean(true);
																ls_udf_res = new PBString("Y");
															}
														}
													}
												}
											}
										}
									}
								}
							}
							else
							{
								// No UDF number means the row passes unconditionally, keeping
								// ls_udf_res "N".
								lb_udf_res = new PBBoolean(true);
							}
						}
						// A passing row appends its position_no typed "R" along with its "Y"/"N"
						// s_udf_act flag at the same index.
						if ((bool)(lb_udf_res == new PBBoolean(true)))
						{
							li_num = (PBInt)((PBLong)(li_num) + new PBLong(1));
							lst_out.s_num_id[lst_out.s_num_id.Extend((int)(PBLong)(li_num))] = (PBLong)(li_udf_pos);
							lst_out.s_type[lst_out.s_type.Extend((int)(PBLong)(li_num))] = new PBString("R");
							lst_out.s_udf_act[lst_out.s_udf_act.Extend((int)(PBLong)(li_num))] = ls_udf_res;
						}
					}
				}
				PBSQL.Close(PBSession.CurrentSession.rtthis, c_dep_udf);
			}
		}
		
		// Disconnects lt_create. sqlca is left connected, since this method only opened and closed
		// cursors and ran selects on it.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, lt_create);
		// The arrays hold the entries in append order: manual "M" entries first, then either one
		// branch position or the scanned profile rows. The result may be empty.
		return lst_out;
	}
	
}
