/*
 * Appends summary rows for one theme's associations to the instance list
 * ist_assoc_list.assoc_sum_det, using four cursors on transobj that run one after another. Each
 * cursor joins nucAssociation to nucAssociationControl, groups by association type and counts the
 * links. The first two match property_no as key1 where the control's related_table1 is 'nuctheme',
 * and the last two match it as key2 where related_table2 is 'nuctheme'. In each pair, the first
 * query takes links not yet ended and the second takes links whose effective date is still ahead.
 * All four loops share the running index ll_entry, so existing entries are kept and new ones
 * follow in query order.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;
using System.Web;
using System.Web.UI;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;

	public partial class c__u_nvo_ci_portal
		: PBNonVisualObject
	{
		/// <summary>
		/// Returns nothing; its only result is the entries added to ist_assoc_list.assoc_sum_det,
		/// each tagged with type_code 1 to 4 for the query that produced it. property_no is bound
		/// as the key value in all four statements. Nothing is cleared first, so two calls with the
		/// same value on unchanged data add the same entries twice.
		/// </summary>
		[PBFunction("uf_get_ci_theme", PBModifier.None, PBFunctionType.Function)]
		public virtual void uf_get_ci_theme(PBString property_no)
		{
			// These fetch targets are reused by all four loops. Mind the column order: the
			// association type lands in table, the description in type_desc, the count in cnt, and
			// the related table name in type_text, and they are stored under those names below.
			PBLong cnt = PBLong.DefaultValue;
			PBString table = PBString.DefaultValue;
			PBLong ll_sqlcode_ci = PBLong.DefaultValue;
			PBLong ll_sqlcode_ci_future = PBLong.DefaultValue;
			PBLong ll_sqlcode_crp = PBLong.DefaultValue;
			PBLong ll_sqlcode_crp_future = PBLong.DefaultValue;
			PBLong ll_entry = PBLong.DefaultValue;
			PBString type_desc = PBString.DefaultValue;
			PBString type_text = PBString.DefaultValue;
			// There is one cursor per query, and each is opened, read to the end and closed before
			// the next one is built, so only one result set is open at a time.
			DBCursor cs_ci = null;
			DBCursor cs_ci_future = null;
			DBCursor cs_crp = null;
			DBCursor cs_crp_future = null;
			
			// Starting from the current upper bound makes the new rows follow whatever the list
			// already holds. For example, with 3 existing entries and the four queries returning
			// 2, 0, 1 and 1 rows, entries 4 and 5 get type_code 1, entry 6 gets type_code 3 and
			// entry 7 gets type_code 4.
			ll_entry = PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);
			if(cs_ci == null)
			{
				string __DBVARPrefix_c1 = "__DBVARPrefix_c1";
				string[] __DBText_c1;
				// The statement is split at the place of its one bound value, property_no, right
				// after key1 =. The theme filter sits in the join condition. A link counts as
				// current when date_ended is null or later than now. Each group becomes one entry,
				// and entries come out in identity1_description order.
				__DBText_c1 = new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    and nucAssociationControl.related_table1 = 'nuctheme'    and nucAssociation.key1 = ", 
				@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description    ORDER BY nucAssociationControl.identity1_description    "};
				cs_ci = new DBCursor(__DBVARPrefix_c1, __DBText_c1, new IPBValue[] { property_no }, transobj);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, cs_ci);
			// Seeding the code with 0 only lets the loop start; after that it holds the SQLCode of
			// the latest fetch.
			ll_sqlcode_ci = 0;
			// Any nonzero SQLCode ends the loop, whether the rows ran out or the fetch failed, and
			// nothing from that last fetch is stored.
			while (ll_sqlcode_ci == 0)
			{
				
				// The array is loaded with the current variable values, and the fetch fills it
				// with the new row. The next lines copy the results back out of the array rather
				// than relying on the locals.
				IPBValue[] __DBFetch0 = new IPBValue[4] { table, type_desc, cnt, type_text };
				// Four output columns are read in select-list order as string, string, integer and
				// string, matching the four slots of the array.
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cs_ci, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String }, __DBFetch0);
				table = (PBString)__DBFetch0[0];
				type_desc = (PBString)__DBFetch0[1];
				cnt = (PBLong)__DBFetch0[2];
				type_text = (PBString)__DBFetch0[3];
				// The code is read from transobj right after the fetch, so it reflects this fetch
				// and not an earlier statement.
				ll_sqlcode_ci = transobj.SQLCode;
				if (ll_sqlcode_ci == 0)
				{
					
					// ll_entry is bumped before writing so it always points at the slot being filled.
					// Extend grows the array to at least ll_entry, which makes repeated Extend(ll_entry) calls
					// for the same entry land on the same element.
					ll_entry++;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_text = type_text;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_desc = type_desc;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_cnt = cnt;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_key = table;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).status_ind = new PBString("");
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_code = 1;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).assoc_type = new PBString("THEME");
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).property_no = property_no;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).sys_name = new PBString("CI");
				}
			}
			// The cursor is closed before the next one is built and opened on the same transobj.
			PBSQL.Close(PBSession.CurrentSession.rtthis, cs_ci);
			if(cs_ci_future == null)
			{
				string __DBVARPrefix_c2 = "__DBVARPrefix_c2";
				string[] __DBText_c2;
				// This has the same shape as the first query, but it keeps only links whose
				// date_effective is later than now, with no test on date_ended.
				__DBText_c2 = new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    and nucAssociationControl.related_table1 = 'nuctheme'    and nucAssociation.key1 = ", 
				@"    and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description    ORDER BY nucAssociationControl.identity1_description    "};
				cs_ci_future = new DBCursor(__DBVARPrefix_c2, __DBText_c2, new IPBValue[] { property_no }, transobj);
			}
			// ll_entry carries over from the previous group, so these entries follow the current key1
			// entries without a gap.
			PBSQL.Open(PBSession.CurrentSession.rtthis, cs_ci_future);
			ll_sqlcode_ci_future = 0;
			while (ll_sqlcode_ci_future == 0)
			{
				
				IPBValue[] __DBFetch1 = new IPBValue[4] { table, type_desc, cnt, type_text };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cs_ci_future, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String }, __DBFetch1);
				table = (PBString)__DBFetch1[0];
				type_desc = (PBString)__DBFetch1[1];
				cnt = (PBLong)__DBFetch1[2];
				type_text = (PBString)__DBFetch1[3];
				ll_sqlcode_ci_future = transobj.SQLCode;
				if (ll_sqlcode_ci_future == 0)
				{
					
					// Entries from this query get type_code 2 and status_ind "Future"; every other
					// field is filled the same way as in the first group.
					ll_entry++;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_text = type_text;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_desc = type_desc;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_cnt = cnt;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_key = table;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).status_ind = new PBString("Future");
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_code = 2;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).assoc_type = new PBString("THEME");
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).property_no = property_no;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).sys_name = new PBString("CI");
				}
			}
			PBSQL.Close(PBSession.CurrentSession.rtthis, cs_ci_future);
			if(cs_crp == null)
			{
				string __DBVARPrefix_c3 = "__DBVARPrefix_c3";
				string[] __DBText_c3;
				// This is the reverse direction, where the theme is the second side of the link.
				// The match is on key2 with related_table2 = 'nuctheme' in a WHERE clause, and the
				// description and related table come from identity2_description and
				// related_table1.
				__DBText_c3 = new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'nuctheme'    and nucAssociation.key2 = ", 
				@"    and (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description    ORDER BY nucAssociationControl.identity2_description    "};
				cs_crp = new DBCursor(__DBVARPrefix_c3, __DBText_c3, new IPBValue[] { property_no }, transobj);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, cs_crp);
			ll_sqlcode_crp = 0;
			while (ll_sqlcode_crp == 0)
			{
				
				IPBValue[] __DBFetch2 = new IPBValue[4] { table, type_desc, cnt, type_text };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cs_crp, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String }, __DBFetch2);
				table = (PBString)__DBFetch2[0];
				type_desc = (PBString)__DBFetch2[1];
				cnt = (PBLong)__DBFetch2[2];
				type_text = (PBString)__DBFetch2[3];
				ll_sqlcode_crp = transobj.SQLCode;
				if (ll_sqlcode_crp == 0)
				{
					
					// type_code 3 with an empty status_ind marks current links found from the key2
					// side. Only type_code tells these apart from group 1 entries, since
					// status_ind, assoc_type and sys_name are the same for both.
					ll_entry++;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_text = type_text;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_desc = type_desc;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_cnt = cnt;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_key = table;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).status_ind = new PBString("");
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_code = 3;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).assoc_type = new PBString("THEME");
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).property_no = property_no;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).sys_name = new PBString("CI");
				}
			}
			// From here on, ll_entry already counts every current link group from both sides.
			PBSQL.Close(PBSession.CurrentSession.rtthis, cs_crp);
			if(cs_crp_future == null)
			{
				string __DBVARPrefix_c4 = "__DBVARPrefix_c4";
				string[] __DBText_c4;
				// This is the future counterpart of the key2 query and keeps only links whose
				// date_effective is later than now.
				__DBText_c4 = new string[] {"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1    From nucAssociation (NOLOCK)   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type    where nucAssociationControl.related_table2 = 'nuctheme'    and nucAssociation.key2 = ", 
				@"    and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description    ORDER BY nucAssociationControl.identity2_description    "};
				cs_crp_future = new DBCursor(__DBVARPrefix_c4, __DBText_c4, new IPBValue[] { property_no }, transobj);
			}
			PBSQL.Open(PBSession.CurrentSession.rtthis, cs_crp_future);
			ll_sqlcode_crp_future = 0;
			while (ll_sqlcode_crp_future == 0)
			{
				
				IPBValue[] __DBFetch3 = new IPBValue[4] { table, type_desc, cnt, type_text };
				PBSQL.Fetch(PBSession.CurrentSession.rtthis, cs_crp_future, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Int, PBDataType.String }, __DBFetch3);
				table = (PBString)__DBFetch3[0];
				type_desc = (PBString)__DBFetch3[1];
				cnt = (PBLong)__DBFetch3[2];
				type_text = (PBString)__DBFetch3[3];
				// As in the other loops, a nonzero code here ends reading of the last cursor, and
				// no further queries follow.
				ll_sqlcode_crp_future = transobj.SQLCode;
				if (ll_sqlcode_crp_future == 0)
				{
					
					// type_code 4 with status_ind "Future" marks future links from the key2 side.
					// status_ind alone pairs this group with group 2, so type_code is what
					// separates the two.
					ll_entry++;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_text = type_text;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_desc = type_desc;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_cnt = cnt;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_key = table;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).status_ind = new PBString("Future");
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).type_code = 4;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).assoc_type = new PBString("THEME");
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).property_no = property_no;
					((c__assoc_sum_details)((PBArray)ist_assoc_list.assoc_sum_det)[ist_assoc_list.assoc_sum_det.Extend(ll_entry)]).sys_name = new PBString("CI");
				}
			}
			// After this close, ll_entry equals the list's new upper bound. If every query returned no
			// rows, the list is left unchanged apart from any Extend calls, which are never
			// reached in that case.
			PBSQL.Close(PBSession.CurrentSession.rtthis, cs_crp_future);
		}
	}
