/*
 * Appends association summary rows for one name counter to the shared ist_assoc_list.assoc_sum_det
 * array, reading from nucAssociation joined to nucAssociationControl. The method connects through
 * uf_connect_sys("CI") and then runs four cursors in a fixed order: current and future
 * associations where the name is key1, then current and future associations where it is key2. Each
 * cursor groups by association type and the control columns, and yields one row per group with its
 * Count(*). Every fetched row becomes a new array entry placed after whatever the array already
 * held, tagged with type_code 1 to 4 by cursor, "Future" for cursors two and four, and the
 * constants "ASSOCIATION" and "CI".
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

//
// Class c__u_nvo_ci_portal
//
public partial class c__u_nvo_ci_portal : PBNonVisualObject
{
//
// Class body starts here
//
	[PBFunction("uf_get_ci_associations_name", PBModifier.None, PBFunctionType.Subroutine)]
	public virtual void uf_get_ci_associations_name(PBLong name_ctr, PBString history_ind)
	{
		c__db_connection_result ist_db_connection_result =
			(c__db_connection_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__db_connection_result));

		// The four cursors run one after another, and each is closed before the next is opened, so
		// only one is ever open on transobj at a time.
		DBCursor dbc_1 = null;

		DBCursor dbc_2 = null;

		DBCursor dbc_3 = null;

		DBCursor dbc_4 = null;

		PBLong ll_working_counter = PBLong.DefaultValue;
		// Last used index of assoc_sum_det; it only grows and is never reset between cursors, so
		// entries from all four cursors follow one another in a single run.
		PBLong il_working_counter = PBLong.DefaultValue;
		// Receives each group's Count(*) column through the fetch buffer.
		PBLong ll_count = PBLong.DefaultValue;

		// Holds transobj.SQLCode after each fetch; zero means a row was returned and keeps the
		// loop going.
		PBLong ll_row_counter = PBLong.DefaultValue;

		// Fetch targets in select-column order; cursors 3 and 4 reuse these same variables for the
		// mirrored key2 columns.
		PBString ls_association_type = PBString.DefaultValue;
		PBString ls_type_description = PBString.DefaultValue;

		// In cursors 1 and 2 this receives related_table2, in cursors 3 and 4 related_table1, and
		// either way it is stored as type_key.
		PBString ls_table2 = PBString.DefaultValue;

		PBString ls_form = PBString.DefaultValue;

		PBString ls_keyname = PBString.DefaultValue;

		// String form of name_ctr, bound into the SQL as the key1 or key2 value.
		PBString ls_name_ctr = PBString.DefaultValue;
		PBDate ld_null_date = PBDate.DefaultValue;

		// Rebuilt before each fetch; PBSQL.Fetch writes the column values into this array, and
		// they are then copied back into the typed locals.
		IPBValue[] lv_fetch_values;

		// PBClone copies the returned structure, so later changes here do not touch the structure
		// that uf_connect_sys returned.
		ist_db_connection_result = PBSystemFunctions.PBClone(uf_connect_sys(new PBString("CI")));
		ll_working_counter = ist_db_connection_result.ws_status;
		// The cursor parameter is a string, so the numeric counter is converted once here and then
		// reused by all four cursors.
		ls_name_ctr = PBSystemFunctions.String(name_ctr);
		ld_null_date.SetNull();
		// Starts the fetched count at zero so the first fetch buffer begins with a defined long
		// value.
		ll_count = new PBLong(0);
		// Starting from the current upper bound appends instead of overwriting; for example, if
		// the array already has 2 entries, the first fetched row goes to index 3.
		il_working_counter = PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);
		// Cursor 1 covers current associations where the name is key1: the SQL text is split at
		// each bind point, and ls_name_ctr and ld_null_date fill the two gaps in order. Rows whose
		// type contains "inf" are excluded, and each group yields one row, ordered by
		// identity1_description.
		dbc_1 = new DBCursor
			(
			"__DBVARPrefix_c1",
			new string[]
			{
			"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2," +
			"   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname " +
			"   From nucAssociation (NOLOCK)" +
			"   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type " +
			"   where nucAssociationControl.related_table1 = 'N' " +
			"   and nucAssociation.key1 = ",
			"    and nucAssociation.association_type not like '%inf%' " +
			"   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
			")   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description," +
			"   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname " +
			"   ORDER BY nucAssociationControl.identity1_description    "
			},
			new IPBValue[] { ls_name_ctr, ld_null_date },
			transobj
			);
		if(dbc_1 == null) {
			dbc_1 = new DBCursor
				(
				"__DBVARPrefix_c1",
				new string[]
				{
				"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2," +
				"   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname " +
				"   From nucAssociation (NOLOCK)" +
				"   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type " +
				"   where nucAssociationControl.related_table1 = 'N' " +
				"   and nucAssociation.key1 = ",
				"    and nucAssociation.association_type not like '%inf%' " +
				"   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
				")   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description," +
				"   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname " +
				"   ORDER BY nucAssociationControl.identity1_description    "
				},
				new IPBValue[] { ls_name_ctr, ld_null_date },
				transobj
				);
		}
		// No SQLCode is checked after Open; only the fetch result decides whether the loop below
		// runs more than once.
		PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_1);
		// Must be reset to zero before each loop, because the previous loop leaves a nonzero
		// SQLCode that would otherwise skip the fetch entirely.
		ll_row_counter = new PBLong(0);
		// Fetches one grouped row per pass; the first nonzero SQLCode, whether from the end of the
		// rows or an error, ends the loop.
		while((bool)(ll_row_counter == new PBLong(0))) {
			// The order of this array must match the select list and the PBDataType list below;
			// String, String, Long, then three Strings. Reordering only one of them would put
			// columns into the wrong variables or cast the wrong types.
			lv_fetch_values = new IPBValue[] { ls_association_type, ls_type_description, ll_count, ls_table2, ls_form, ls_keyname };
			PBSQL.Fetch
				(PBSession.CurrentSession.rtthis, dbc_1, new DBStatement
				 (
				 new DBOutputVarInfo[]
				 {
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false)},
				 DBFetchDirection.Next),
				 new PBDataType[]
				 {
				 PBDataType.String,
				 PBDataType.String,
				 PBDataType.Long,
				 PBDataType.String,
				 PBDataType.String,
				 PBDataType.String},
				 lv_fetch_values);
			// Copies the fetched values back by position; index 2 is the Count(*) column and is
			// the only long.
			ls_association_type = (PBString)lv_fetch_values[0];
			ls_type_description = (PBString)lv_fetch_values[1];
			ll_count = (PBLong)lv_fetch_values[2];
			ls_table2 = (PBString)lv_fetch_values[3];
			ls_form = (PBString)lv_fetch_values[4];
			ls_keyname = (PBString)lv_fetch_values[5];
			// Reading SQLCode right after the fetch captures this fetch's outcome before any later
			// SQL call changes it.
			ll_row_counter = transobj.SQLCode;
			// A row that failed to fetch is never stored, so the array grows by exactly one entry
			// per successful fetch.
			if((bool)(ll_row_counter == new PBLong(0))) {
				// Every assignment below goes through Extend with this same counter, so all eleven
				// fields land on the same new entry; type_code 1 and an empty status_ind mark a
				// current key1 association.
				il_working_counter += 1;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_text
					= ls_association_type;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_desc
					= ls_type_description;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_cnt = ll_count;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_key = ls_table2;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).status_ind = new PBString("");
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_code
					= new PBLong(1);
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).form_name = ls_form;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).key_name = ls_keyname;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).assoc_type = new PBString("ASSOCIATION");
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).name_ctr = name_ctr;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).sys_name = new PBString("CI");
			}
		}
		// Closing here frees transobj for the next cursor; the loop's final SQLCode is not
		// inspected further.
		PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_1);
		// Cursor 2 uses the same key1 side but selects associations whose date_effective is later
		// than the server's getdate(), so it binds only ls_name_ctr.
		dbc_2 = new DBCursor
			(
			"__DBVARPrefix_c2",
			new string[]
			{
			"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2," +
			"   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname " +
			"   From nucAssociation (NOLOCK)" +
			"   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type " +
			"   where nucAssociationControl.related_table1 = 'N' " +
			"   and nucAssociation.key1 = ",
			"    and nucAssociation.association_type not like '%inf%' " +
			"   and nucAssociation.date_effective > getdate () " +
			"  GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description," +
			"   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname " +
			"   ORDER BY nucAssociationControl.identity1_description    "
			},
			new IPBValue[] { ls_name_ctr },
			transobj
			);
		if(dbc_2 == null) {
			dbc_2 = new DBCursor
				(
				"__DBVARPrefix_c2",
				new string[]
				{
				"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2," +
				"   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname " +
				"   From nucAssociation (NOLOCK)" +
				"   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type " +
				"   where nucAssociationControl.related_table1 = 'N' " +
				"   and nucAssociation.key1 = ",
				"    and nucAssociation.association_type not like '%inf%' " +
				"   and nucAssociation.date_effective > getdate () " +
				"  GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description," +
				"   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname " +
				"   ORDER BY nucAssociationControl.identity1_description    "
				},
				new IPBValue[] { ls_name_ctr },
				transobj
				);
		}
		// Opened only after cursor 1 has been closed.
		PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_2);
		// Reset required because the previous loop ended on a nonzero SQLCode.
		ll_row_counter = new PBLong(0);
		// Same fetch-until-nonzero loop as for cursor 1.
		while((bool)(ll_row_counter == new PBLong(0))) {
			// The fetch buffer is rebuilt from the locals, which still hold the last values from
			// cursor 1; the fetch overwrites them.
			lv_fetch_values = new IPBValue[] { ls_association_type, ls_type_description, ll_count, ls_table2, ls_form, ls_keyname };
			PBSQL.Fetch
				(PBSession.CurrentSession.rtthis, dbc_2, new DBStatement
				 (
				 new DBOutputVarInfo[]
				 {
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false)},
				 DBFetchDirection.Next),
				 new PBDataType[]
				 {
				 PBDataType.String,
				 PBDataType.String,
				 PBDataType.Long,
				 PBDataType.String,
				 PBDataType.String,
				 PBDataType.String},
				 lv_fetch_values);
			// Positional copy-back, identical in layout to cursor 1.
			ls_association_type = (PBString)lv_fetch_values[0];
			ls_type_description = (PBString)lv_fetch_values[1];
			ll_count = (PBLong)lv_fetch_values[2];
			ls_table2 = (PBString)lv_fetch_values[3];
			ls_form = (PBString)lv_fetch_values[4];
			ls_keyname = (PBString)lv_fetch_values[5];
			// A zero SQLCode means a row arrived; anything else stops the loop.
			ll_row_counter = transobj.SQLCode;
			// Only successful fetches reach the append below.
			if((bool)(ll_row_counter == new PBLong(0))) {
				// Continues numbering after cursor 1's entries; for example, if cursor 1 filled
				// indexes 3 to 5, this cursor's first row lands at 6. These entries get type_code
				// 2 and status_ind "Future".
				il_working_counter += 1;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_text
					= ls_association_type;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_desc
					= ls_type_description;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_cnt = ll_count;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_key = ls_table2;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).status_ind
					= new PBString("Future");
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_code
					= new PBLong(2);
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).form_name = ls_form;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).key_name = ls_keyname;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).assoc_type
					= new PBString("ASSOCIATION");
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).name_ctr = name_ctr;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).sys_name = new PBString("CI");
			}
		}
		// Closes cursor 2 before cursor 3 is opened on the same transobj.
		PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_2);
		// Cursor 3 mirrors cursor 1 from the other side: the name is matched against key2, the
		// control must have related_table2 = 'N', and it selects identity2_description,
		// related_table1, identity1_form and identity1_keyname. It binds ls_name_ctr and
		// ld_null_date in that order.
		dbc_3 = new DBCursor
			(
			"__DBVARPrefix_c3",
			new string[]
			{
			"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1," +
			"   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname " +
			"   From nucAssociation (NOLOCK)" +
			"   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type " +
			"   where nucAssociationControl.related_table2 = 'N' " +
			"   and nucAssociation.key2 = ",
			"    and nucAssociation.association_type not like '%inf%' " +
			"   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
			")   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description," +
			"   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname " +
			"   ORDER BY nucAssociationControl.identity2_description    "
			},
			new IPBValue[] { ls_name_ctr, ld_null_date },
			transobj
			);
		if(dbc_3 == null) {
			dbc_3 = new DBCursor
				(
				"__DBVARPrefix_c3",
				new string[]
				{
				"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1," +
				"   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname " +
				"   From nucAssociation (NOLOCK)" +
				"   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type " +
				"   where nucAssociationControl.related_table2 = 'N' " +
				"   and nucAssociation.key2 = ",
				"    and nucAssociation.association_type not like '%inf%' " +
				"   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
				")   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description," +
				"   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname " +
				"   ORDER BY nucAssociationControl.identity2_description    "
				},
				new IPBValue[] { ls_name_ctr, ld_null_date },
				transobj
				);
		}
		// Opened only after cursor 2 has been closed.
		PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_3);
		// Reset so the loop runs at least one fetch.
		ll_row_counter = new PBLong(0);
		// Same fetch loop as before; the column layout is unchanged, so the same buffer shape
		// applies.
		while((bool)(ll_row_counter == new PBLong(0))) {
			// Positions here map to the key2-side columns: the description is
			// identity2_description and the fourth column is related_table1.
			lv_fetch_values = new IPBValue[] { ls_association_type, ls_type_description, ll_count, ls_table2, ls_form, ls_keyname };
			PBSQL.Fetch
				(PBSession.CurrentSession.rtthis, dbc_3, new DBStatement
				 (
				 new DBOutputVarInfo[]
				 {
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false)},
				 DBFetchDirection.Next),
				 new PBDataType[]
				 {
				 PBDataType.String,
				 PBDataType.String,
				 PBDataType.Long,
				 PBDataType.String,
				 PBDataType.String,
				 PBDataType.String},
				 lv_fetch_values);
			// Copy-back is positional, so the local names refer to whichever columns cursor 3
			// selected.
			ls_association_type = (PBString)lv_fetch_values[0];
			ls_type_description = (PBString)lv_fetch_values[1];
			ll_count = (PBLong)lv_fetch_values[2];
			ls_table2 = (PBString)lv_fetch_values[3];
			ls_form = (PBString)lv_fetch_values[4];
			ls_keyname = (PBString)lv_fetch_values[5];
			// The outcome of this fetch decides both the append and the next iteration.
			ll_row_counter = transobj.SQLCode;
			// Rows are appended only on a successful fetch.
			if((bool)(ll_row_counter == new PBLong(0))) {
				// The entries get type_code 3 and an empty status_ind, which marks a current
				// association seen from the key2 side.
				il_working_counter += 1;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_text
					= ls_association_type;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_desc
					= ls_type_description;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_cnt = ll_count;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_key = ls_table2;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).status_ind = new PBString("");
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_code
					= new PBLong(3);
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).form_name = ls_form;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).key_name = ls_keyname;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).assoc_type = new PBString("ASSOCIATION");
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).name_ctr = name_ctr;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).sys_name = new PBString("CI");
			}
		}
		// Closes cursor 3 before cursor 4 is opened.
		PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_3);
		// Cursor 4 is the key2-side counterpart of cursor 2: it selects associations whose
		// date_effective is later than getdate(), grouped and ordered by identity2_description,
		// and binds only ls_name_ctr.
		dbc_4 = new DBCursor
			(
			"__DBVARPrefix_c4",
			new string[]
			{
			"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1," +
			"   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname " +
			"   From nucAssociation (NOLOCK)" +
			"   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type " +
			"   where nucAssociationControl.related_table2 = 'N' " +
			"   and nucAssociation.key2 = ",
			"    and nucAssociation.association_type not like '%inf%' " +
			"   and nucAssociation.date_effective > getdate () " +
			"  GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description," +
			"   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname " +
			"   ORDER BY nucAssociationControl.identity2_description    "
			},
			new IPBValue[] { ls_name_ctr },
			transobj
			);
		if(dbc_4 == null) {
			dbc_4 = new DBCursor
				(
				"__DBVARPrefix_c4",
				new string[]
				{
				"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1," +
				"   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname " +
				"   From nucAssociation (NOLOCK)" +
				"   join nucAssociationControl (NOLOCK)on nucAssociation.association_type = nucAssociationControl.association_type " +
				"   where nucAssociationControl.related_table2 = 'N' " +
				"   and nucAssociation.key2 = ",
				"    and nucAssociation.association_type not like '%inf%' " +
				"   and nucAssociation.date_effective > getdate () " +
				"  GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description," +
				"   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname " +
				"   ORDER BY nucAssociationControl.identity2_description    "
				},
				new IPBValue[] { ls_name_ctr },
				transobj
				);
		}
		// The last cursor in the sequence, opened after cursor 3 has been closed.
		PBSQL.Open(PBSession.CurrentSession.rtthis, dbc_4);
		// Reset required because cursor 3's loop ended on a nonzero SQLCode.
		ll_row_counter = new PBLong(0);
		// Loops until the fetch no longer returns zero.
		while((bool)(ll_row_counter == new PBLong(0))) {
			// Same six-column buffer layout as the other three cursors.
			lv_fetch_values = new IPBValue[] { ls_association_type, ls_type_description, ll_count, ls_table2, ls_form, ls_keyname };
			PBSQL.Fetch
				(PBSession.CurrentSession.rtthis, dbc_4, new DBStatement
				 (
				 new DBOutputVarInfo[]
				 {
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false),
				 new DBOutputVarInfo
					(false)},
				 DBFetchDirection.Next),
				 new PBDataType[]
				 {
				 PBDataType.String,
				 PBDataType.String,
				 PBDataType.Long,
				 PBDataType.String,
				 PBDataType.String,
				 PBDataType.String},
				 lv_fetch_values);
			// Positional copy-back of the key2-side columns.
			ls_association_type = (PBString)lv_fetch_values[0];
			ls_type_description = (PBString)lv_fetch_values[1];
			ll_count = (PBLong)lv_fetch_values[2];
			ls_table2 = (PBString)lv_fetch_values[3];
			ls_form = (PBString)lv_fetch_values[4];
			ls_keyname = (PBString)lv_fetch_values[5];
			// Captured immediately after the fetch, as in the other loops.
			ll_row_counter = transobj.SQLCode;
			// Only successful fetches are appended.
			if((bool)(ll_row_counter == new PBLong(0))) {
				// These entries get type_code 4 and status_ind "Future"; after this loop,
				// il_working_counter equals the array's last used index.
				il_working_counter += 1;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_text
					= ls_association_type;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_desc
					= ls_type_description;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_cnt = ll_count;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_key = ls_table2;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).status_ind
					= new PBString("Future");
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).type_code
					= new PBLong(4);
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).form_name = ls_form;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).key_name = ls_keyname;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).assoc_type
					= new PBString("ASSOCIATION");
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).name_ctr = name_ctr;
				((c__assoc_sum_details)ist_assoc_list.assoc_sum_det[ist_assoc_list.assoc_sum_det.Extend((int)il_working_counter)]).sys_name = new PBString("CI");
			}
		}
		// Closes the last cursor; all four have now been opened and closed in order.
		PBSQL.Close(PBSession.CurrentSession.rtthis, dbc_4);
		// Called on transobj only after the fourth cursor is closed, so it must stay after every
		// Open, Fetch and Close above.
		PBSQL.Stop(PBSession.CurrentSession.rtthis, transobj);
	}
} // c__u_nvo_ci_portal
