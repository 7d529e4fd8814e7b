/*
 * Reads groups of associations linked to a property number or an address counter, running four
 * grouped queries in turn through the proptransobj transaction. The first two queries match the
 * property or address on the association's first key side: one for open associations (or all of
 * them when history is asked for), then one for associations that take effect in the future. The
 * last two do the same with the property or address on the second key side. Each fetched group is
 * appended to a set of parallel arrays under one running counter, tagged with its query number and
 * timing. The queries run only when a property number is given and istr_property_sys is P, and the
 * method returns the structure it creates at its start.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;
[PBGroup("nvo_search", PBGroupType.UserObject, @"c:\devt\merit\belnenor\velsavik.pbl", null)]
public partial class c__nvo_search : PBNonVisualObject {
	[PBFunction("of_get_proprating_assoc", PBModifier.Public, PBFunctionType.Function)]
	public virtual c__st_property_rating of_get_proprating_assoc(PBString property_no, PBLong address_ctr, PBBoolean show_history) {
		PBLong ll_count = PBLong.DefaultValue;
		PBLong ll_counter = PBLong.DefaultValue;
		PBLong ll_item_count = PBLong.DefaultValue;
		// These arrays are parallel: the element at a given counter value in each one describes
		// the same fetched group.
		PBUnboundedLongArray ll_item_count_array = new PBUnboundedLongArray();
		// Holds the number, 1 to 4, of the query that produced each element.
		PBUnboundedLongArray ll_ctr_array = new PBUnboundedLongArray();
		PBString ls_property_no = PBString.DefaultValue;
		PBString ls_association_type = PBString.DefaultValue;
		PBString ls_identity1_descr = PBString.DefaultValue;
		PBString ls_table2 = PBString.DefaultValue;
		PBString ls_form2 = PBString.DefaultValue;
		PBString ls_keyname2 = PBString.DefaultValue;
		PBUnboundedStringArray ls_identity1_desc_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_association_type_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_table2_array = new PBUnboundedStringArray();
		PBUnboundedStringArray ls_keyname2_array = new PBUnboundedStringArray();
		// Holds "Future" for rows from the second and fourth queries and an empty string
		// otherwise.
		PBUnboundedStringArray ls_timing_array = new PBUnboundedStringArray();
		// Holds the form column of the other side of the association.
		PBUnboundedStringArray ls_type_array = new PBUnboundedStringArray();
		PBDate ldt_today = PBDate.DefaultValue;
		// Created through the current session, this is the object returned on every path,
		// including when no query runs.
		c__st_property_rating lstr_rating = (c__st_property_rating)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_property_rating));
		DBCursor cs_prop = null;
		DBCursor cs_eprop = null;
		DBCursor cs_addr = null;
		DBCursor cs_eaddr = null;
		IPBValue[] la_values;
		// A null property number and an empty one are both treated as absent, and the method then
		// returns at once.
		if (!(bool)(PBSystemFunctions.IsNull((PBAny)property_no) | property_no == new PBString(""))) {
			// The comparison is done in upper case, so "p" also qualifies. Any other value skips
			// every query.
			if ((bool)(PBSystemFunctions.Upper(istr_property_sys) == new PBString("P"))) {
				ls_property_no = property_no;
				if ((bool)(show_history == new PBBoolean(true))) {
					// With ldt_today null, the filter "date_ended > null or null is null" is true
					// for every row, so ended associations are kept. For example, an association
					// that ended yesterday is included here but is excluded when the date is
					// today, because then date_ended > today is false and today is null is false.
					ldt_today.SetNull();
				} else {
					ldt_today = PBSystemFunctions.Today();
				}
				// The counter is not reset between cursors, so the rows from all four queries form
				// one list. If the first query gives 3 rows, they take 1 to 3 and the first row of
				// the second query takes 4.
				ll_counter = (PBLong)(new PBInt(0));
				// The bound values fill the gaps between the SQL pieces in order: the property
				// number into the 'Pr' key1 test, address_ctr into the 'Addr' key1 test, then the
				// date twice. Reordering either array changes what each gap receives.
				cs_prop = new DBCursor("__DBVARPrefix_c1", new string[] {
					"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ",
					")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ",
					"))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "
				}, new IPBValue[] {ls_property_no, address_ctr, ldt_today, ldt_today}, proptransobj);
				// The cursor runs on proptransobj, whose SQLCode drives the fetch loop below.
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_prop);
				// Seeding 0 makes the loop try at least one fetch.
				ll_count = (PBLong)(new PBInt(0));
				// In PowerBuilder, SQLCode 0 means a row was fetched. Both 100 (no more rows) and
				// -1 (error) end the loop.
				while ((bool)(ll_count == (PBLong)(new PBInt(0)))) {
					// The array is rebuilt each pass because the fetch writes its results into
					// these slots. The lines that follow copy them back into the typed variables.
					la_values = new IPBValue[] {ls_association_type, ls_identity1_descr, ll_item_count, ls_table2, ls_form2, ls_keyname2};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_prop,
						new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
						new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, la_values);
					// The values are copied back even after a failed fetch, but they are appended
					// only when SQLCode is 0.
					ls_association_type = (PBString)la_values[0];
					ls_identity1_descr = (PBString)la_values[1];
					ll_item_count = (PBLong)la_values[2];
					ls_table2 = (PBString)la_values[3];
					ls_form2 = (PBString)la_values[4];
					ls_keyname2 = (PBString)la_values[5];
					ll_count = proptransobj.SQLCode;
					if ((bool)(ll_count == (PBLong)(new PBInt(0)))) {
						// Each Extend grows its array to the new counter value, so all eight
						// arrays keep the same length.
						ll_counter += (PBLong)(new PBInt(1));
						((PBArray)ls_association_type_array)[ls_association_type_array.Extend((int)ll_counter)] = ls_association_type;
						((PBArray)ls_identity1_desc_array)[ls_identity1_desc_array.Extend((int)ll_counter)] = ls_identity1_descr;
						((PBArray)ll_item_count_array)[ll_item_count_array.Extend((int)ll_counter)] = ll_item_count;
						((PBArray)ls_table2_array)[ls_table2_array.Extend((int)ll_counter)] = ls_table2;
						((PBArray)ls_timing_array)[ls_timing_array.Extend((int)ll_counter)] = new PBString("");
						((PBArray)ll_ctr_array)[ll_ctr_array.Extend((int)ll_counter)] = (PBLong)(new PBInt(1));
						((PBArray)ls_type_array)[ls_type_array.Extend((int)ll_counter)] = ls_form2;
						((PBArray)ls_keyname2_array)[ls_keyname2_array.Extend((int)ll_counter)] = ls_keyname2;
					}
				}
				// Each cursor is closed before the next one is declared on the same transaction.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_prop);
				// This query selects associations whose date_effective is after the database
				// server's getdate(). It has no date_ended test and binds only the property number
				// and the address counter.
				cs_eprop = new DBCursor("__DBVARPrefix_c2", new string[] {
					"   Select nucAssociation.association_type,nucAssociationControl.identity1_description,Count (*),nucAssociationControl.related_table2,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table1 = 'Pr' and nucAssociation.key1 = ",
					")or    (nucAssociationControl.related_table1 = 'Addr' and nucAssociation.key1 = ",
					"))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table2,nucAssociation.association_type,nucAssociationControl.identity1_description,   nucAssociationControl.identity2_form,nucAssociationControl.identity2_keyname    ORDER BY nucAssociationControl.identity1_description    "
				}, new IPBValue[] {ls_property_no, address_ctr}, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_eprop);
				ll_count = (PBLong)(new PBInt(0));
				while ((bool)(ll_count == (PBLong)(new PBInt(0)))) {
					la_values = new IPBValue[] {ls_association_type, ls_identity1_descr, ll_item_count, ls_table2, ls_form2, ls_keyname2};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_eprop,
						new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
						new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, la_values);
					ls_association_type = (PBString)la_values[0];
					ls_identity1_descr = (PBString)la_values[1];
					ll_item_count = (PBLong)la_values[2];
					ls_table2 = (PBString)la_values[3];
					ls_form2 = (PBString)la_values[4];
					ls_keyname2 = (PBString)la_values[5];
					// SQLCode is read right after the fetch, before the copied values are used.
					ll_count = proptransobj.SQLCode;
					if ((bool)(ll_count == (PBLong)(new PBInt(0)))) {
						// Rows from this query are tagged 2 and "Future".
						ll_counter += (PBLong)(new PBInt(1));
						((PBArray)ls_association_type_array)[ls_association_type_array.Extend((int)ll_counter)] = ls_association_type;
						((PBArray)ls_identity1_desc_array)[ls_identity1_desc_array.Extend((int)ll_counter)] = ls_identity1_descr;
						((PBArray)ll_item_count_array)[ll_item_count_array.Extend((int)ll_counter)] = ll_item_count;
						((PBArray)ls_table2_array)[ls_table2_array.Extend((int)ll_counter)] = ls_table2;
						((PBArray)ls_timing_array)[ls_timing_array.Extend((int)ll_counter)] = new PBString("Future");
						((PBArray)ll_ctr_array)[ll_ctr_array.Extend((int)ll_counter)] = (PBLong)(new PBInt(2));
						((PBArray)ls_type_array)[ls_type_array.Extend((int)ll_counter)] = ls_form2;
						((PBArray)ls_keyname2_array)[ls_keyname2_array.Extend((int)ll_counter)] = ls_keyname2;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_eprop);
				// This query reverses the sides. It matches on related_table2 and key2 and returns
				// identity2_description, related_table1, identity1_form and identity1_keyname. The
				// bound values follow the same order as in the first query.
				cs_addr = new DBCursor("__DBVARPrefix_c3", new string[] {
					"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ",
					")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ",
					"))   and (nucAssociation.date_ended is null or nucAssociation.date_ended > ",
					" or ",
					" is null)   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "
				}, new IPBValue[] {ls_property_no, address_ctr, ldt_today, ldt_today}, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_addr);
				ll_count = (PBLong)(new PBInt(0));
				while ((bool)(ll_count == (PBLong)(new PBInt(0)))) {
					// The fetch reuses the variables named for the first side. As a result, the
					// arrays hold the description, table, form and keyname of whichever side is
					// not the property or address.
					la_values = new IPBValue[] {ls_association_type, ls_identity1_descr, ll_item_count, ls_table2, ls_form2, ls_keyname2};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_addr,
						new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
						new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, la_values);
					ls_association_type = (PBString)la_values[0];
					ls_identity1_descr = (PBString)la_values[1];
					ll_item_count = (PBLong)la_values[2];
					ls_table2 = (PBString)la_values[3];
					ls_form2 = (PBString)la_values[4];
					ls_keyname2 = (PBString)la_values[5];
					// As in the earlier loops, any nonzero code stops the loop and leaves the
					// counter unchanged.
					ll_count = proptransobj.SQLCode;
					if ((bool)(ll_count == (PBLong)(new PBInt(0)))) {
						// Rows from this query are tagged 3, with empty timing.
						ll_counter += (PBLong)(new PBInt(1));
						((PBArray)ls_association_type_array)[ls_association_type_array.Extend((int)ll_counter)] = ls_association_type;
						((PBArray)ls_identity1_desc_array)[ls_identity1_desc_array.Extend((int)ll_counter)] = ls_identity1_descr;
						((PBArray)ll_item_count_array)[ll_item_count_array.Extend((int)ll_counter)] = ll_item_count;
						((PBArray)ls_table2_array)[ls_table2_array.Extend((int)ll_counter)] = ls_table2;
						((PBArray)ls_timing_array)[ls_timing_array.Extend((int)ll_counter)] = new PBString("");
						((PBArray)ll_ctr_array)[ll_ctr_array.Extend((int)ll_counter)] = (PBLong)(new PBInt(3));
						((PBArray)ls_type_array)[ls_type_array.Extend((int)ll_counter)] = ls_form2;
						((PBArray)ls_keyname2_array)[ls_keyname2_array.Extend((int)ll_counter)] = ls_keyname2;
					}
				}
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_addr);
				// This is the future query for the reversed side, again compared against the
				// server's getdate() with only two bound values.
				cs_eaddr = new DBCursor("__DBVARPrefix_c4", new string[] {
					"   Select nucAssociation.association_type,nucAssociationControl.identity2_description,Count (*),nucAssociationControl.related_table1,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    From nucAssociation,nucAssociationControl    Where nucAssociation.association_type = nucAssociationControl.association_type    and ((nucAssociationControl.related_table2 = 'Pr' and nucAssociation.key2 = ",
					")or    (nucAssociationControl.related_table2 = 'Addr' and nucAssociation.key2 = ",
					"))   and nucAssociation.date_effective > getdate ()   GROUP BY nucAssociationControl.related_table1,nucAssociation.association_type,nucAssociationControl.identity2_description,   nucAssociationControl.identity1_form,nucAssociationControl.identity1_keyname    ORDER BY nucAssociationControl.identity2_description    "
				}, new IPBValue[] {ls_property_no, address_ctr}, proptransobj);
				PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_eaddr);
				ll_count = (PBLong)(new PBInt(0));
				while ((bool)(ll_count == (PBLong)(new PBInt(0)))) {
					la_values = new IPBValue[] {ls_association_type, ls_identity1_descr, ll_item_count, ls_table2, ls_form2, ls_keyname2};
					PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_eaddr,
						new DBStatement(new DBOutputVarInfo[] {new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)}, DBFetchDirection.Next),
						new PBDataType[] {PBDataType.String, PBDataType.String, PBDataType.Long, PBDataType.String, PBDataType.String, PBDataType.String}, la_values);
					ls_association_type = (PBString)la_values[0];
					ls_identity1_descr = (PBString)la_values[1];
					ll_item_count = (PBLong)la_values[2];
					ls_table2 = (PBString)la_values[3];
					ls_form2 = (PBString)la_values[4];
					ls_keyname2 = (PBString)la_values[5];
					// A failed first fetch leaves nothing appended from this cursor.
					ll_count = proptransobj.SQLCode;
					if ((bool)(ll_count == (PBLong)(new PBInt(0)))) {
						// Rows from this query are tagged 4 and "Future". These are the last
						// elements added to the arrays.
						ll_counter += (PBLong)(new PBInt(1));
						((PBArray)ls_association_type_array)[ls_association_type_array.Extend((int)ll_counter)] = ls_association_type;
						((PBArray)ls_identity1_desc_array)[ls_identity1_desc_array.Extend((int)ll_counter)] = ls_identity1_descr;
						((PBArray)ll_item_count_array)[ll_item_count_array.Extend((int)ll_counter)] = ll_item_count;
						((PBArray)ls_table2_array)[ls_table2_array.Extend((int)ll_counter)] = ls_table2;
						((PBArray)ls_timing_array)[ls_timing_array.Extend((int)ll_counter)] = new PBString("Future");
						((PBArray)ll_ctr_array)[ll_ctr_array.Extend((int)ll_counter)] = (PBLong)(new PBInt(4));
						((PBArray)ls_type_array)[ls_type_array.Extend((int)ll_counter)] = ls_form2;
						((PBArray)ls_keyname2_array)[ls_keyname2_array.Extend((int)ll_counter)] = ls_keyname2;
					}
				}
				// The last cursor is closed before the method returns.
				PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, cs_eaddr);
			}
		}
		// The same object created at the top is returned whether or not the queries ran.
		return lstr_rating;
	}

}
