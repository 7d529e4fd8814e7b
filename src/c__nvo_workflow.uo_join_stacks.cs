
public partial class c__nvo_workflow : Sybase.PowerBuilder.PBNonVisualObject {
	/// <summary>
	/// Merges three groups of parallel instance arrays, the a, w and m stacks, into the joined
	/// il_j_* and istr_j_* arrays, ordered by their ord_no values. Each step takes the stack whose
	/// current ord_no is smallest. The output is ascending only when each input ord_no array is
	/// already ascending. Example: a ord [1,3], w ord [2,3] and m ord [3] give joined ord [1,2,3]
	/// with stk_type [A,W,A].
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uo_join_stacks", Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Subroutine)]
	public virtual void uo_join_stacks() {
		// An unbounded array with no elements, used only as the source for clearing the joined
		// arrays below.
		Sybase.PowerBuilder.PBUnboundedLongArray ll_empty;
		ll_empty = new Sybase.PowerBuilder.PBUnboundedLongArray();
		// One read cursor per stack. Each stays one past the last row taken from that stack, and
		// its current ord_no and act_id are cached in the matching ll_*_ord and ll_*_act
		// variables.
		Sybase.PowerBuilder.PBLong ll_a_idx;
		ll_a_idx = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_w_idx;
		ll_w_idx = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_m_idx;
		ll_m_idx = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Number of joined rows written so far. It is also the index of the last joined row, which
		// the duplicate checks compare against.
		Sybase.PowerBuilder.PBLong ll_count;
		ll_count = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_a_max;
		ll_a_max = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_w_max;
		ll_w_max = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_m_max;
		ll_m_max = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_a_ord;
		ll_a_ord = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_a_act;
		ll_a_act = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_w_ord;
		ll_w_ord = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_w_act;
		ll_w_act = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_m_ord;
		ll_m_ord = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_m_act;
		ll_m_act = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBUnboundedStringArray lstr_empty;
		lstr_empty = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// Loop flag: "Y" keeps merging and "N" ends the loop once all three stacks are used up.
		Sybase.PowerBuilder.PBString ls_more;
		ls_more = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_add;
		ls_add = Sybase.PowerBuilder.PBString.DefaultValue;
		// Clears these joined arrays before the merge starts, because later rows are written at
		// positions 1 to ll_count.
		il_j_ord_no.AssignFrom(ll_empty);
		il_j_act_id.AssignFrom(ll_empty);
		il_j_aft_no.AssignFrom(ll_empty);
		il_j_aft_id.AssignFrom(ll_empty);
		il_j_level.AssignFrom(ll_empty);
		il_j_layer.AssignFrom(ll_empty);
		istr_stk_type.AssignFrom(lstr_empty);
		istr_j_genflow_arr.AssignFrom(lstr_empty);
		istr_j_officer_notified.AssignFrom(lstr_empty);
		// The cursors are set to 0 here and then to 1 just before the first reads below.
		ll_count = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		ll_a_idx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		// UpperBound gives the last index of each source ord_no array. A stack with no rows gives
		// a max below 1, so its first read falls to the 9999 branch.
		ll_a_max = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(il_a_ord_no);
		ll_w_idx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		ll_w_max = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(il_w_ord_no);
		ll_m_idx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
		ll_m_max = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(il_m_ord_no);
		ll_a_idx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
		// Loads the first a row, or uses 9999 as the marker for an exhausted stack. The same
		// pattern repeats for w and m, and again after each cursor advance.
		if ((bool)(ll_a_idx <= ll_a_max)) {
			ll_a_ord = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_a_ord_no)[ll_a_idx];
			ll_a_act = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_a_act_id)[ll_a_idx];
		} else {
			// The end test and every comparison treat an ord_no of 9999 as "no more rows". In the
			// ordering, it sorts after any smaller real ord_no.
			ll_a_ord = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
			ll_a_act = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
		}
		ll_w_idx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
		if ((bool)(ll_w_idx <= ll_w_max)) {
			ll_w_ord = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_ord_no)[ll_w_idx];
			ll_w_act = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_act_id)[ll_w_idx];
		} else {
			ll_w_ord = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
			ll_w_act = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
		}
		ll_m_idx = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(1);
		if ((bool)(ll_m_idx <= ll_m_max)) {
			ll_m_ord = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_m_ord_no)[ll_m_idx];
			ll_m_act = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_m_act_id)[ll_m_idx];
		} else {
			ll_m_ord = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
			ll_m_act = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
		}
		// Each pass consumes exactly one row from one stack, so the loop runs at most ll_a_max +
		// ll_w_max + ll_m_max times.
		ls_more = new Sybase.PowerBuilder.PBString("Y");
		while ((bool)(ls_more == new Sybase.PowerBuilder.PBString("Y"))) {
			// Ends the merge only when all three cached ord_no values equal the exhausted marker
			// at the same time.
			if ((bool)(ll_a_ord == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999) & ll_w_ord == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999) & ll_m_ord == (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999))) {
				ls_more = new Sybase.PowerBuilder.PBString("N");
			} else if ((bool)(ll_a_ord <= ll_w_ord & ll_a_ord <= ll_m_ord)) {
				ls_add = new Sybase.PowerBuilder.PBString("Y");
				// Duplicates are detected only against the last joined row. An equal ord_no that
				// does not come right after in merged order is still added.
				if ((bool)(ll_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
					if ((bool)(ll_a_ord == (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_j_ord_no)[ll_count])) {
						// A duplicate a row is dropped completely, and the earlier joined row
						// stays unchanged.
						ls_add = new Sybase.PowerBuilder.PBString("N");
					}
				}
				// Appends a new joined row at index ll_count, copying the a row's fields. stk_type
				// is recorded as "A", and level and layer start at 0.
				if ((bool)(ls_add == new Sybase.PowerBuilder.PBString("Y"))) {
					ll_count = (ll_count + new Sybase.PowerBuilder.PBInt(1));
					((Sybase.PowerBuilder.PBArray)il_j_ord_no)[il_j_ord_no.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_a_ord_no)[ll_a_idx];
					((Sybase.PowerBuilder.PBArray)il_j_act_id)[il_j_act_id.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_a_act_id)[ll_a_idx];
					((Sybase.PowerBuilder.PBArray)il_j_aft_no)[il_j_aft_no.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_a_aft_no)[ll_a_idx];
					((Sybase.PowerBuilder.PBArray)il_j_aft_id)[il_j_aft_id.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_a_aft_id)[ll_a_idx];
					((Sybase.PowerBuilder.PBArray)istr_j_reqd)[istr_j_reqd.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_a_reqd)[ll_a_idx];
					((Sybase.PowerBuilder.PBArray)istr_j_offr)[istr_j_offr.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_a_offr)[ll_a_idx];
					((Sybase.PowerBuilder.PBArray)istr_stk_type)[istr_stk_type.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("A");
					((Sybase.PowerBuilder.PBArray)istr_j_final)[istr_j_final.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_a_final)[ll_a_idx];
					((Sybase.PowerBuilder.PBArray)il_j_level)[il_j_level.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					((Sybase.PowerBuilder.PBArray)il_j_layer)[il_j_layer.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					((Sybase.PowerBuilder.PBArray)istr_j_genflow_arr)[istr_j_genflow_arr.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_a_genflow_arr)[ll_a_idx];
					((Sybase.PowerBuilder.PBArray)istr_j_officer_notified)[istr_j_officer_notified.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_a_officer_notified)[ll_a_idx];
				}
				// The a cursor advances whether or not the row was added, so a skipped duplicate
				// is still consumed.
				ll_a_idx = (ll_a_idx + new Sybase.PowerBuilder.PBInt(1));
				if ((bool)(ll_a_idx <= ll_a_max)) {
					ll_a_ord = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_a_ord_no)[ll_a_idx];
					ll_a_act = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_a_act_id)[ll_a_idx];
				} else {
					ll_a_ord = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
					ll_a_act = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
				}
			} else if ((bool)(ll_w_ord <= ll_a_ord & ll_w_ord <= ll_m_ord)) {
				ls_add = new Sybase.PowerBuilder.PBString("Y");
				if ((bool)(ll_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
					// When w repeats the last joined ord_no, no row is added. Instead, the w row's
					// aft_no is written into the last joined row's aft_no, and the joined row
					// keeps its other fields.
					if ((bool)(ll_w_ord == (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_j_ord_no)[ll_count])) {
						ls_add = new Sybase.PowerBuilder.PBString("N");
						((Sybase.PowerBuilder.PBArray)il_j_aft_no)[il_j_aft_no.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_aft_no)[ll_w_idx];
					}
				}
				// A w row adds stk_type "W" and final "P", plus empty genflow and officer_notified
				// values. Its reqd and offr are copied from the w arrays.
				if ((bool)(ls_add == new Sybase.PowerBuilder.PBString("Y"))) {
					ll_count = (ll_count + new Sybase.PowerBuilder.PBInt(1));
					((Sybase.PowerBuilder.PBArray)il_j_ord_no)[il_j_ord_no.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_ord_no)[ll_w_idx];
					((Sybase.PowerBuilder.PBArray)il_j_act_id)[il_j_act_id.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_act_id)[ll_w_idx];
					((Sybase.PowerBuilder.PBArray)il_j_aft_no)[il_j_aft_no.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_aft_no)[ll_w_idx];
					((Sybase.PowerBuilder.PBArray)il_j_aft_id)[il_j_aft_id.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_aft_id)[ll_w_idx];
					((Sybase.PowerBuilder.PBArray)istr_j_reqd)[istr_j_reqd.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_w_reqd)[ll_w_idx];
					((Sybase.PowerBuilder.PBArray)istr_j_offr)[istr_j_offr.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_w_offr)[ll_w_idx];
					((Sybase.PowerBuilder.PBArray)istr_stk_type)[istr_stk_type.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("W");
					((Sybase.PowerBuilder.PBArray)istr_j_final)[istr_j_final.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("P");
					((Sybase.PowerBuilder.PBArray)il_j_level)[il_j_level.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					((Sybase.PowerBuilder.PBArray)il_j_layer)[il_j_layer.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					((Sybase.PowerBuilder.PBArray)istr_j_genflow_arr)[istr_j_genflow_arr.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("");
					((Sybase.PowerBuilder.PBArray)istr_j_officer_notified)[istr_j_officer_notified.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("");
				}
				// Advances the w cursor whether or not the row was added, and loads the next w
				// values or the 9999 marker.
				ll_w_idx = (ll_w_idx + new Sybase.PowerBuilder.PBInt(1));
				if ((bool)(ll_w_idx <= ll_w_max)) {
					ll_w_ord = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_ord_no)[ll_w_idx];
					ll_w_act = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_w_act_id)[ll_w_idx];
				} else {
					ll_w_ord = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
					ll_w_act = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
				}
			} else if ((bool)(ll_m_ord <= ll_a_ord & ll_m_ord <= ll_w_ord)) {
				ls_add = new Sybase.PowerBuilder.PBString("Y");
				if ((bool)(ll_count > (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))) {
					// A duplicate m row is dropped without changing the last joined row.
					if ((bool)(ll_m_ord == (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_j_ord_no)[ll_count])) {
						ls_add = new Sybase.PowerBuilder.PBString("N");
					}
				}
				// An m row adds stk_type "M" and final "N", plus empty genflow and
				// officer_notified values. Its reqd and offr are copied from the m arrays.
				if ((bool)(ls_add == new Sybase.PowerBuilder.PBString("Y"))) {
					ll_count = (ll_count + new Sybase.PowerBuilder.PBInt(1));
					((Sybase.PowerBuilder.PBArray)il_j_ord_no)[il_j_ord_no.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_m_ord_no)[ll_m_idx];
					((Sybase.PowerBuilder.PBArray)il_j_act_id)[il_j_act_id.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_m_act_id)[ll_m_idx];
					((Sybase.PowerBuilder.PBArray)il_j_aft_no)[il_j_aft_no.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_m_aft_no)[ll_m_idx];
					((Sybase.PowerBuilder.PBArray)il_j_aft_id)[il_j_aft_id.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_m_aft_id)[ll_m_idx];
					((Sybase.PowerBuilder.PBArray)istr_j_reqd)[istr_j_reqd.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_m_reqd)[ll_m_idx];
					((Sybase.PowerBuilder.PBArray)istr_j_offr)[istr_j_offr.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBArray)istr_m_offr)[ll_m_idx];
					((Sybase.PowerBuilder.PBArray)istr_stk_type)[istr_stk_type.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("M");
					((Sybase.PowerBuilder.PBArray)istr_j_final)[istr_j_final.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("N");
					((Sybase.PowerBuilder.PBArray)il_j_level)[il_j_level.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					((Sybase.PowerBuilder.PBArray)il_j_layer)[il_j_layer.Extend((int)(ll_count))] = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
					((Sybase.PowerBuilder.PBArray)istr_j_genflow_arr)[istr_j_genflow_arr.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("");
					((Sybase.PowerBuilder.PBArray)istr_j_officer_notified)[istr_j_officer_notified.Extend((int)(ll_count))] = new Sybase.PowerBuilder.PBString("");
				}
				// Advances the m cursor and loads the next m values or the 9999 marker.
				ll_m_idx = (ll_m_idx + new Sybase.PowerBuilder.PBInt(1));
				if ((bool)(ll_m_idx <= ll_m_max)) {
					ll_m_ord = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_m_ord_no)[ll_m_idx];
					ll_m_act = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBArray)il_m_act_id)[ll_m_idx];
				} else {
					ll_m_ord = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
					ll_m_act = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(9999);
				}
			} else {
				// Runs only when none of the three ord_no comparisons chose a stack. It shows a
				// stop-sign message.
				Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Call Support"), new Sybase.PowerBuilder.PBString("Let support know this process has an error"), 
				new Sybase.PowerBuilder.PBIconValue(Sybase.PowerBuilder.PBIcon.StopSign));
				// Leaves the method at once, so the joined arrays keep only the rows written
				// before this point.
				return;
			}
		}
	}
}

