/*
 * Builds a table-shaped result of attribute details for one property number, attribute type and
 * status. A single cursor joins attribute rows with the control row for their type and with
 * descriptor rows that translate text values. The control row supplies up to ten labels each for
 * date, numeric and text slots. Each fetched row becomes a list of labelled slots with formatted
 * values, which are copied into numbered data fields of a new details entry. Headers after the two
 * fixed ones come from the first row only, so later rows depend on sharing its labels. The cursor
 * is opened before the fetch loop and closed after it, and the list is returned even when no row,
 * or only some rows, could be fetched.
 */
using System;
using Sybase.PowerBuilder;
	
public partial class c__u_nvo_ci_portal : Sybase.PowerBuilder.PBNonVisualObject 
{ 
	/// <summary>
	/// Returns a c__pr_assoc_details_list whose field_txt array holds column headers and whose
	/// assoc_details array holds one entry per successfully fetched row, in fetch order. The query
	/// is filtered by property_no, type_text and status_ind from the input. When the cursor yields
	/// no row, the result still carries the two fixed headers and has no details entries. A fetch
	/// error ends the loop just as the end of the rows does. The caller then gets the entries built
	/// up to that point, with no separate failure signal.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("uf_get_ci_attrib_details", Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
	public virtual c__pr_assoc_details_list uf_get_ci_attrib_details (c__pr_assoc_details_input a_params)
	{
		// Number of rows fetched successfully so far. It is also the index of the assoc_details
		// entry being filled. The test li_curr == 1 picks out the first row, the only one whose
		// labels are turned into headers.
		Sybase.PowerBuilder.PBLong li_curr = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Reused counter. During the three slot scans it counts the labelled slots collected for
		// the current row. In the copy loop it is the 1-based position in lsa_fields and
		// lsa_data_list, and it decides which data field receives the value.
		Sybase.PowerBuilder.PBLong ll_z = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Holds transobj.SQLCode as read right after each fetch. The outer loop keeps going only
		// while it is 0, which in PowerBuilder means the fetch returned a row.
		Sybase.PowerBuilder.PBLong ll_SQLCode = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong li_type_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_table_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Receives the table number column of each fetched row.
		Sybase.PowerBuilder.PBLong ll_fetch_table_no = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Counter column of the attribute row. It is converted to a string and stored as data1 of
		// the row's details entry.
		Sybase.PowerBuilder.PBLong ll_attribute_ctr = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Slot number from 1 to 10, used to index the bounded label and value arrays. Each of the
		// three scans resets it to 0 and raises it before use, so the arrays are read at 1 through
		// 10 and never at 0.
		Sybase.PowerBuilder.PBLong ll_slot = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Number of labelled slots collected for the current row, taken from the upper bound of
		// lsa_fields. It is the upper limit of the loop that copies values into data fields.
		Sybase.PowerBuilder.PBLong ll_y = Sybase.PowerBuilder.PBLong.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Count of headers in field_txt. It starts at 2 for the two fixed headers and grows only
		// while the first row is copied. It ends as two plus the number of labelled slots in the
		// first row.
		Sybase.PowerBuilder.PBLong ll_columns = Sybase.PowerBuilder.PBLong.DefaultValue;
		// Receives the attribute type column of each fetched row.
		Sybase.PowerBuilder.PBString ls_attribute_type = Sybase.PowerBuilder.PBString.DefaultValue;
		// Control-table description fetched per row and stored as data2 of that row's entry.
		Sybase.PowerBuilder.PBString ls_attribute_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		// Receives the status column of each fetched row.
		Sybase.PowerBuilder.PBString ls_attribute_status = Sybase.PowerBuilder.PBString.DefaultValue;
		// Property number as text; the query compares it with nucAttribute.table_no.
		Sybase.PowerBuilder.PBString ls_property_no = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_type_text = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_type_key = Sybase.PowerBuilder.PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_status = Sybase.PowerBuilder.PBString.DefaultValue;
		// Bounded 1 to 10, it receives the ten numbered date label columns. Slot n always pairs
		// with ldtda_dates[n], because both are filled from adjacent columns of the same fetch.
		Sybase.PowerBuilder.PBBoundedStringArray lsa_date_label = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 10}));
		// Labels for the ten numeric slots; slot n pairs with lda_values[n].
		Sybase.PowerBuilder.PBBoundedStringArray lsa_value_label = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 10}));
		// Labels for the ten text slots. A null or empty label keeps that slot out of the row's
		// output.
		Sybase.PowerBuilder.PBBoundedStringArray lsa_text_label = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 10}));
		// Stored text of each text slot. It is shown when the descriptor lookup gives no non-empty
		// description.
		Sybase.PowerBuilder.PBBoundedStringArray lsa_text_value = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 10}));
		// Descriptor type from the control row for each text slot. The left joins match it
		// together with the stored text to find a description.
		Sybase.PowerBuilder.PBBoundedStringArray lsa_text_desc_type = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 10}));
		// Description found by slot n's left join. It is null when no descriptor row matched both
		// the type and the stored text.
		Sybase.PowerBuilder.PBBoundedStringArray lsa_text_desc_value = new Sybase.PowerBuilder.PBBoundedStringArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 10}));
		// Labels of the current row's slots that have a non-empty label. They are appended as date
		// slots 1 to 10, then numeric slots 1 to 10, then text slots 1 to 10, so it never holds
		// more than 30 entries.
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_fields = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// Formatted values parallel to lsa_fields: entry z is the display text for the slot
		// labelled lsa_fields[z]. Both arrays are always extended together with the same index,
		// which keeps them the same length.
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_data_list = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// Nothing is written to this array in this method. Assigning it to lsa_fields and
		// lsa_data_list at the start of each row therefore leaves them empty.
		Sybase.PowerBuilder.PBUnboundedStringArray lsa_null_list = new Sybase.PowerBuilder.PBUnboundedStringArray();
		// Display text built for one slot before it is appended to lsa_data_list at the current
		// position.
		Sybase.PowerBuilder.PBString ls_data = Sybase.PowerBuilder.PBString.DefaultValue;
		// Receives the row's creation date-time from the sixth select column.
		Sybase.PowerBuilder.PBDateTime ldt_date = Sybase.PowerBuilder.PBDateTime.DefaultValue;
		// Date-time values of the ten date slots. A null entry is shown as an empty string, not as
		// a date.
		Sybase.PowerBuilder.PBBoundedDateTimeArray ldtda_dates = new Sybase.PowerBuilder.PBBoundedDateTimeArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 10}));
		// Date part of a fetched date slot. Converting through it drops the time of day before
		// formatting.
		Sybase.PowerBuilder.PBDate ld_date = Sybase.PowerBuilder.PBDate.DefaultValue;
		// Receivers for the ten numeric slots, declared as decimals. The fetch usage list names
		// Double for these positions, and the fetched values are read back as PBDecimal.
		Sybase.PowerBuilder.PBBoundedDecimalArray lda_values = new Sybase.PowerBuilder.PBBoundedDecimalArray(new Sybase.PowerBuilder.PBArray.ArrayBounds(new int[]{1, 10}), 2);
		// The result object, created through the current session's CreateInstance. Headers and
		// details entries are added to it in place, and it is returned after the cursor is closed.
		c__pr_assoc_details_list lc_assoc_details_list = (c__pr_assoc_details_list)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
		// Cursor handle for the attribute query. It is opened once before the fetch loop and
		// closed once after it.
		Sybase.PowerBuilder.DB.DBCursor lds1;

		// Bound as the second query value and matched against nucAttribute.attribute_type. All
		// fetched rows therefore share one attribute type, and with it the labels of that type's
		// control row.
		ls_type_text = a_params.type_text;
		ls_type_desc = a_params.type_desc;
		li_type_cnt = a_params.type_cnt;
		ls_type_key = a_params.type_key;
		// Bound as the third query value and matched against nucAttribute.status; only rows with
		// exactly this status are fetched.
		ls_status = a_params.status_ind;
		ll_table_no = a_params.type_code;
		// Bound as the first query value and matched against nucAttribute.table_no, which limits
		// the rows to one property.
		ls_property_no = a_params.property_no;
		ll_z = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
		// Starts at 0 and is set to 0 again just after the cursor opens, before any fetch uses it.
		li_curr = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
		((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1))))] = new Sybase.PowerBuilder.PBString("Attribute Ctr");
		((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2))))] = new Sybase.PowerBuilder.PBString("Attribute Desc");
		// Matches the two fixed headers just added at field_txt[1] and field_txt[2]. The first
		// labelled slot of the first row is then placed at header 3, the same number as its data
		// field data3. So header k always sits above data field k.
		ll_columns = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)));
		// Declares the cursor as four text pieces with three values between them: property number,
		// attribute type and status, in that order. The select list has 86 columns: six leading
		// ones, ten label/value pairs each for dates and numbers, and ten groups of label, text,
		// descriptor type and description. Count and order must stay in step with _pbvalues1,
		// _pbvarinfo1 and _pbusage1. The inner join drops attribute rows whose type has no control
		// row. Each left join keeps the row and gives a null description when no descriptor
		// matches.
		lds1 = new Sybase.PowerBuilder.DB.DBCursor("__DBVARPrefix_c1", new string[]{"   select table_no = nucAttribute.table_no,ctr = nucAttribute.attribute_ctr,nucAttribute.attribute_type,attribute_description = c.description" + 
		"   ,attribute_status = nucAttribute.status,attribute_created = nucAttribute.date_created" + 
		"   ,date1_label = c.date1_label,date1_value = nucAttribute.date1" + 
		"   ,date2_label = c.date2_label,date2_value = nucAttribute.date2" + 
		"   ,date3_label = c.date3_label,date3_value = nucAttribute.date3" + 
		"   ,date4_label = c.date4_label,date4_value = nucAttribute.date4" + 
		"   ,date5_label = c.date5_label,date5_value = nucAttribute.date5" + 
		"   ,date6_label = c.date6_label,date6_value = nucAttribute.date6" + 
		"   ,date7_label = c.date7_label,date7_value = nucAttribute.date7" + 
		"   ,date8_label = c.date8_label,date8_value = nucAttribute.date8" + 
		"   ,date9_label = c.date9_label,date9_value = nucAttribute.date9" + 
		"   ,date10_label = c.date10_label,date10_value = nucAttribute.date10" + 
		"   ,value1_label = c.value1_label,value1_value = nucAttribute.value1" + 
		"   ,value2_label = c.value2_label,value2_value = nucAttribute.value2" + 
		"   ,value3_label = c.value3_label,value3_value = nucAttribute.value3" + 
		"   ,value4_label = c.value4_label,value4_value = nucAttribute.value4" + 
		"   ,value5_label = c.value5_label,value5_value = nucAttribute.value5" + 
		"   ,value6_label = c.value6_label,value6_value = nucAttribute.value6" + 
		"   ,value7_label = c.value7_label,value7_value = nucAttribute.value7" + 
		"   ,value8_label = c.value8_label,value8_value = nucAttribute.value8" + 
		"   ,value9_label = c.value9_label,value9_value = nucAttribute.value9" + 
		"   ,value10_label = c.value10_label,value10_value = nucAttribute.value10" + 
		"   ,text1_label = c.text1_label,text1_value = nucAttribute.text1,text1_desc_type = c.text1_desc_type,text1_desc_value = d1.description" + 
		"   ,text2_label = c.text2_label,text2_value = nucAttribute.text2,text2_desc_type = c.text2_desc_type,text2_desc_value = d2.description" + 
		"   ,text3_label = c.text3_label,text3_value = nucAttribute.text3,text3_desc_type = c.text3_desc_type,text3_desc_value = d3.description" + 
		"   ,text4_label = c.text4_label,text4_value = nucAttribute.text4,text4_desc_type = c.text4_desc_type,text4_desc_value = d4.description" + 
		"   ,text5_label = c.text5_label,text5_value = nucAttribute.text5,text5_desc_type = c.text5_desc_type,text5_desc_value = d5.description" + 
		"   ,text6_label = c.text6_label,text6_value = nucAttribute.text6,text6_desc_type = c.text6_desc_type,text6_desc_value = d6.description" + 
		"   ,text7_label = c.text7_label,text7_value = nucAttribute.text7,text7_desc_type = c.text7_desc_type,text7_desc_value = d7.description" + 
		"   ,text8_label = c.text8_label,text8_value = nucAttribute.text8,text8_desc_type = c.text8_desc_type,text8_desc_value = d8.description" + 
		"   ,text9_label = c.text9_label,text9_value = nucAttribute.text9,text9_desc_type = c.text9_desc_type,text9_desc_value = d9.description" + 
		"   ,text10_label = c.text10_label,text10_value = nucAttribute.text10,text10_desc_type = c.text10_desc_type,text10_desc_value = d10.description" + 
		"    FROM nucAttribute (NOLOCK)" + 
		"   JOIN nucAttributeControl c (NOLOCK)" + 
		"ON nucAttribute.attribute_type = c.attribute_type" + 
		"    LEFT OUTER JOIN nucdescriptor d1 ON d1.descriptor_type = c.text1_desc_type AND d1.descriptor_value = nucAttribute.text1" + 
		"    LEFT OUTER JOIN nucdescriptor d2 ON d2.descriptor_type = c.text2_desc_type AND d2.descriptor_value = nucAttribute.text2" + 
		"    LEFT OUTER JOIN nucdescriptor d3 ON d3.descriptor_type = c.text3_desc_type AND d3.descriptor_value = nucAttribute.text3" + 
		"    LEFT OUTER JOIN nucdescriptor d4 ON d4.descriptor_type = c.text4_desc_type AND d4.descriptor_value = nucAttribute.text4" + 
		"    LEFT OUTER JOIN nucdescriptor d5 ON d5.descriptor_type = c.text5_desc_type AND d5.descriptor_value = nucAttribute.text5" + 
		"    LEFT OUTER JOIN nucdescriptor d6 ON d6.descriptor_type = c.text6_desc_type AND d6.descriptor_value = nucAttribute.text6" + 
		"    LEFT OUTER JOIN nucdescriptor d7 ON d7.descriptor_type = c.text7_desc_type AND d7.descriptor_value = nucAttribute.text7" + 
		"    LEFT OUTER JOIN nucdescriptor d8 ON d8.descriptor_type = c.text8_desc_type AND d8.descriptor_value = nucAttribute.text8" + 
		"    LEFT OUTER JOIN nucdescriptor d9 ON d9.descriptor_type = c.text9_desc_type AND d9.descriptor_value = nucAttribute.text9" + 
		"    LEFT OUTER JOIN nucdescriptor d10 ON d10.descriptor_type = c.text10_desc_type AND d10.descriptor_value = nucAttribute.text10" + 
		"    WHERE nucAttribute.table_no = ", "    and nucAttribute.attribute_type = ", "    and nucAttribute.status = ", "    order by nucAttribute.table_no,nucAttribute.attribute_type    "}, new Sybase.PowerBuilder.IPBValue[]{ls_property_no, ls_type_text, ls_status}, transobj);
		// Opens the cursor on the session's runtime object. ll_SQLCode is set to 0 right after, so
		// the loop below always makes at least one fetch. The first SQLCode it tests comes from
		// that fetch.
		Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds1);
		ll_SQLCode = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
		// Row counter restarts at 0, so the first successful fetch makes it 1.
		li_curr = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
		ll_cnt = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
		// Fetch loop, one row per pass. It ends on the first fetch whose SQLCode is not 0: 100
		// when the rows are used up, or -1 on a database error. That final fetch adds nothing to
		// the result.
		while((bool)(ll_SQLCode == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)))))
		{
			// Receivers for the fetch, rebuilt every pass from the current locals and array slots.
			// Position k takes select column k+1. Positions 0 to 5 are the leading columns, and 6
			// to 25 are date label/value pairs, with slot n at 4+2n and 5+2n. Positions 26 to 45
			// are numeric pairs at 24+2n and 25+2n, and 46 to 85 are text groups at 42+4n through
			// 45+4n. For text slot 3 that gives positions 54 to 57.
			Sybase.PowerBuilder.IPBValue[] _pbvalues1 = new Sybase.PowerBuilder.IPBValue[]{
				ll_fetch_table_no,
				ll_attribute_ctr,
				ls_attribute_type,
				ls_attribute_desc,
				ls_attribute_status,
				ldt_date,
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))]),
				(Sybase.PowerBuilder.IPBValue)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))])};
			// One output descriptor per select column, 86 in all, each built with false. The array
			// length must equal the number of columns and of receivers.
			Sybase.PowerBuilder.DB.DBOutputVarInfo[] _pbvarinfo1 = new Sybase.PowerBuilder.DB.DBOutputVarInfo[86];
			_pbvarinfo1[0] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[1] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[2] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[3] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[4] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[5] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[6] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[7] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[8] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[9] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[10] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[11] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[12] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[13] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[14] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[15] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[16] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[17] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[18] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[19] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[20] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[21] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[22] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[23] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[24] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[25] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[26] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[27] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[28] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[29] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[30] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[31] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[32] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[33] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[34] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[35] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[36] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[37] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[38] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[39] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[40] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[41] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[42] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[43] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[44] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[45] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[46] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[47] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[48] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[49] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[50] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[51] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[52] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[53] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[54] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[55] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[56] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[57] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[58] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[59] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[60] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[61] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[62] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[63] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[64] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[65] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[66] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[67] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[68] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[69] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[70] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[71] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[72] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[73] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[74] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[75] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[76] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[77] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[78] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[79] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[80] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[81] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[82] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[83] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[84] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			_pbvarinfo1[85] = new Sybase.PowerBuilder.DB.DBOutputVarInfo(false);
			// Statement for this fetch with direction Next, so each Fetch call moves the cursor
			// forward by one row.
			Sybase.PowerBuilder.DB.DBStatement _pbstmt1 = new Sybase.PowerBuilder.DB.DBStatement(_pbvarinfo1, Sybase.PowerBuilder.DB.DBFetchDirection.Next);
			// Declared data type for each receiver position, following the layout of _pbvalues1.
			// It uses Long for the table number and counter, String for labels and text, DateTime
			// for dates and Double for the numeric slots.
			Sybase.PowerBuilder.PBDataType[] _pbusage1 = new Sybase.PowerBuilder.PBDataType[86];
			// Positions 0 and 1 are the table number and the attribute counter.
			_pbusage1[0] = Sybase.PowerBuilder.PBDataType.Long;
			_pbusage1[1] = Sybase.PowerBuilder.PBDataType.Long;
			// Positions 2 to 4 are the attribute type, description and status.
			_pbusage1[2] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[3] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[4] = Sybase.PowerBuilder.PBDataType.String;
			// Position 5 is the creation date. After it, even positions up to 24 are date labels
			// and odd positions up to 25 are the dates.
			_pbusage1[5] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[6] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[7] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[8] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[9] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[10] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[11] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[12] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[13] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[14] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[15] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[16] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[17] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[18] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[19] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[20] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[21] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[22] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[23] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[24] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[25] = Sybase.PowerBuilder.PBDataType.DateTime;
			_pbusage1[26] = Sybase.PowerBuilder.PBDataType.String;
			// Numeric slot values sit at odd positions 27 to 45 and are requested as Double. Their
			// labels sit at the even positions between them.
			_pbusage1[27] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[28] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[29] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[30] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[31] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[32] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[33] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[34] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[35] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[36] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[37] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[38] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[39] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[40] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[41] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[42] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[43] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[44] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[45] = Sybase.PowerBuilder.PBDataType.Double;
			_pbusage1[46] = Sybase.PowerBuilder.PBDataType.String;
			// Positions 46 to 85 are the text groups and are all requested as String, including
			// the descriptor type and description columns.
			_pbusage1[47] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[48] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[49] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[50] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[51] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[52] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[53] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[54] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[55] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[56] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[57] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[58] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[59] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[60] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[61] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[62] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[63] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[64] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[65] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[66] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[67] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[68] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[69] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[70] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[71] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[72] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[73] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[74] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[75] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[76] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[77] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[78] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[79] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[80] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[81] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[82] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[83] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[84] = Sybase.PowerBuilder.PBDataType.String;
			_pbusage1[85] = Sybase.PowerBuilder.PBDataType.String;
			// Fetches the next row into _pbvalues1 and updates transobj.SQLCode, which is read
			// straight after the copies below.
			Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds1, _pbstmt1, _pbusage1, _pbvalues1);
			// Copies each position back into its local or array slot, using the same index layout
			// as _pbvalues1. A change to the select list needs matching changes here, in the
			// receiver list and in both descriptor arrays.
			ll_fetch_table_no = ((Sybase.PowerBuilder.PBLong)(_pbvalues1[0]));
			ll_attribute_ctr = ((Sybase.PowerBuilder.PBLong)(_pbvalues1[1]));
			ls_attribute_type = ((Sybase.PowerBuilder.PBString)(_pbvalues1[2]));
			ls_attribute_desc = ((Sybase.PowerBuilder.PBString)(_pbvalues1[3]));
			ls_attribute_status = ((Sybase.PowerBuilder.PBString)(_pbvalues1[4]));
			ldt_date = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[5]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[6]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[7]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[8]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[9]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[10]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[11]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[12]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[13]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[14]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[15]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[16]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[17]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[18]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[19]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[20]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[21]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[22]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[23]));
			((Sybase.PowerBuilder.PBArray)lsa_date_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[24]));
			((Sybase.PowerBuilder.PBArray)ldtda_dates)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))] = ((Sybase.PowerBuilder.PBDateTime)(_pbvalues1[25]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[26]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[27]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[28]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[29]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[30]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[31]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[32]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[33]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[34]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[35]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[36]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[37]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[38]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[39]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[40]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[41]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[42]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[43]));
			((Sybase.PowerBuilder.PBArray)lsa_value_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[44]));
			((Sybase.PowerBuilder.PBArray)lda_values)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))] = ((Sybase.PowerBuilder.PBDecimal)(_pbvalues1[45]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[46]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[47]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[48]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[49]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[50]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[51]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[52]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[53]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[54]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[55]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[56]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[57]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[58]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[59]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[60]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[61]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[62]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[63]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[64]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[65]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[66]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[67]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[68]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[69]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[70]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[71]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[72]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[73]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[74]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[75]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[76]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[77]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[78]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[79]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[80]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[81]));
			((Sybase.PowerBuilder.PBArray)lsa_text_label)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[82]));
			((Sybase.PowerBuilder.PBArray)lsa_text_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[83]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_type)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[84]));
			((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))] = ((Sybase.PowerBuilder.PBString)(_pbvalues1[85]));
			// Read before any other statement runs on transobj, so it reflects this fetch.
			ll_SQLCode = transobj.SQLCode;
			// Only a fetch with SQLCode 0 produces a details entry. When it is 100 or negative,
			// this block is skipped and the loop condition then ends the loop.
			if((bool)(ll_SQLCode == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)))))
			{
				// Both lists are emptied for every row. Otherwise a row with fewer labelled slots
				// than the one before would keep that row's trailing entries. The UpperBound taken
				// later would then copy those stale labels and values into data fields.
				lsa_fields.AssignFrom(lsa_null_list);
				lsa_data_list.AssignFrom(lsa_null_list);
				// Restarting at 0 makes the first labelled slot of this row land at position 1.
				ll_z = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
				ll_slot = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
				// Raised before any entry is written, so the first fetched row uses assoc_details
				// index 1 and counts as the header row.
				li_curr++;
				// Date scan over slots 1 to 10. The loop test is 'less than 10', but the slot is
				// raised at the top of each pass, so the last pass reads slot 10.
				while((bool)(ll_slot < ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))))
				{
					ll_slot++;
					// A slot counts only when its label is neither null nor an empty string. A
					// slot without a label is skipped entirely, even if its date column holds a
					// value, so it adds neither a header nor a data field.
					if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[ll_slot])))) | ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[ll_slot])) == new Sybase.PowerBuilder.PBString(""))))
					{
						// Next free position, shared by lsa_fields and lsa_data_list.
						ll_z++;
						((Sybase.PowerBuilder.PBArray)lsa_fields)[lsa_fields.Extend((int)ll_z)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_date_label)[ll_slot]));
						// A missing date still yields an entry, an empty string, so the value list
						// stays aligned with the label list.
						if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBDateTime)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[ll_slot]))))))
						{
							ls_data = new Sybase.PowerBuilder.PBString("");
						}
						else
						{
							// Date keeps only the calendar part of the fetched date-time.
							ld_date = Sybase.PowerBuilder.PBSystemFunctions.Date(((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBDateTime)(((Sybase.PowerBuilder.PBArray)ldtda_dates)[ll_slot]))));
							// Formats the date as a two-digit day, abbreviated month name and
							// four-digit year, joined by hyphens.
							ls_data = Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ld_date)), new Sybase.PowerBuilder.PBString("dd-mmm-yyyy"));
						}
						((Sybase.PowerBuilder.PBArray)lsa_data_list)[lsa_data_list.Extend((int)ll_z)] = ls_data;
					}
				}
				// Numeric scan. ll_z is not reset, so numeric fields follow the date fields of the
				// same row. With three labelled date slots, the first labelled numeric slot goes
				// to position 4.
				ll_slot = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
				// Slots 1 to 10 again, matching the bounds of lsa_value_label and lda_values.
				while((bool)(ll_slot < ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))))
				{
					ll_slot++;
					// Same label rule as the date scan: a null or empty label leaves the slot out
					// entirely.
					if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[ll_slot])))) | ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[ll_slot])) == new Sybase.PowerBuilder.PBString(""))))
					{
						ll_z++;
						((Sybase.PowerBuilder.PBArray)lsa_fields)[lsa_fields.Extend((int)ll_z)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_value_label)[ll_slot]));
						// A null amount becomes an empty string, not 0.00.
						if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBDecimal)(((Sybase.PowerBuilder.PBArray)lda_values)[ll_slot]))))))
						{
							ls_data = new Sybase.PowerBuilder.PBString("");
						}
						else
						{
							// Format 0.00 gives two decimals and no thousands separator: 12.5
							// becomes 12.50, and 1234 becomes 1234.00.
							ls_data = Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBDecimal)(((Sybase.PowerBuilder.PBArray)lda_values)[ll_slot]))), new Sybase.PowerBuilder.PBString("0.00"));
						}
						((Sybase.PowerBuilder.PBArray)lsa_data_list)[lsa_data_list.Extend((int)ll_z)] = ls_data;
					}
				}
				// Text scan, the last of the three, so text fields always come after every date
				// and numeric field of the row.
				ll_slot = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
				while((bool)(ll_slot < ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))))
				{
					ll_slot++;
					// Label rule again. The text slot is included only when its label is neither
					// null nor empty.
					if((bool)(!(Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[ll_slot])))) | ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[ll_slot])) == new Sybase.PowerBuilder.PBString(""))))
					{
						ll_z++;
						((Sybase.PowerBuilder.PBArray)lsa_fields)[lsa_fields.Extend((int)ll_z)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_text_label)[ll_slot]));
						// Cleared first; one of the two branches below always overwrites it.
						ls_data = new Sybase.PowerBuilder.PBString("");
						// The descriptor description is preferred. If the left join found no
						// descriptor row, or found an empty description, the stored text is shown
						// instead. So a code with a lookup entry shows its description, and a code
						// without one shows the code itself. If the stored text is also null, the
						// entry receives that null.
						if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(((Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[ll_slot])))) | ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[ll_slot])) == new Sybase.PowerBuilder.PBString("")))
						{
							ls_data = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_text_value)[ll_slot]));
						}
						else
						{
							ls_data = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_text_desc_value)[ll_slot]));
						}
						((Sybase.PowerBuilder.PBArray)lsa_data_list)[lsa_data_list.Extend((int)ll_z)] = ls_data;
					}
				}
				((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data1 = Sybase.PowerBuilder.PBSystemFunctions.String(((Sybase.PowerBuilder.PBAny)(ll_attribute_ctr)));
				((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data2 = ls_attribute_desc;
				// By now, entry li_curr holds the counter as text in data1 and the description in
				// data2. ll_y is the number of labelled slots found for this row, from 0 to 30.
				// With 0, the loop below does nothing and the entry keeps only those two fields.
				ll_y = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(((Sybase.PowerBuilder.PBAny)(lsa_fields)));
				// Restarted to walk the collected positions from 1 to ll_y.
				ll_z = ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(0)));
				while((bool)(ll_z < ll_y))
				{
					// Raised first, so the loop visits positions 1 through ll_y and stops after
					// the last one.
					ll_z++;
					// Position z goes to data field z+2, since data1 and data2 are already taken,
					// so position 1 goes to data3.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
					{
						// Headers are appended only while the first row is processed; later rows
						// write values only. Their labels must match the first row's for the
						// columns to line up. Since the filter fixes one attribute type, all rows
						// take their labels from control rows of that type.
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							// Raised before the write. For position 1 on the first row it goes
							// from 2 to 3, just after the fixed headers.
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data3 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 2 goes to data4. The branches are separate if statements, not a
					// chain, but z has one value per pass, so only one of them matches.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(2)))))
					{
						// Same first-row test. On the first row, ll_columns equals z+2 after the
						// increment, so the header index equals the data field number.
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data4 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 3 goes to data5. Example: a first row with one labelled date and
					// two labelled numbers gives headers 3, 4 and 5 as date label 1, then numeric
					// labels in slot order.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(3)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data5 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 4 goes to data6. Example: two labelled dates and three labelled
					// numbers put the numeric values at positions 3 to 5, which are data5 to
					// data7.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(4)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data6 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 5 goes to data7.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(5)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data7 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 6 goes to data8.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(6)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data8 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 7 goes to data9.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(7)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data9 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 8 goes to data10.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(8)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data10 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 9 goes to data11.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(9)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data11 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 10 goes to data12. If all ten date labels are set, this is date
					// slot 10. With fewer labelled dates it holds a numeric or text slot, because
					// positions depend on how many earlier slots had labels.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(10)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data12 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 11 goes to data13. It is reached only when the row has at least
					// eleven labelled slots.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(11)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data13 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 12 goes to data14.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(12)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data14 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 13 goes to data15.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(13)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data15 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 14 goes to data16.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(14)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data16 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 15 goes to data17.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(15)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data17 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 16 goes to data18.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(16)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data18 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 17 goes to data19.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(17)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data19 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 18 goes to data20.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(18)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data20 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 19 goes to data21.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(19)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data21 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 20 goes to data22. With every date and numeric label set, this is
					// numeric slot 10.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(20)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data22 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 21 goes to data23. With all thirty labels set, positions 21 to 30
					// are text slots 1 to 10.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(21)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data23 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 22 goes to data24.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(22)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data24 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 23 goes to data25.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(23)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data25 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 24 goes to data26.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(24)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data26 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 25 goes to data27.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(25)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data27 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 26 goes to data28.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(26)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data28 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 27 goes to data29.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(27)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data29 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 28 goes to data30.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(28)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data30 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 29 goes to data31.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(29)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data31 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
					// Position 30 goes to data32, the highest field written. Three scans of ten
					// slots produce at most 30 positions, so every collected position has a
					// branch.
					if((bool)(ll_z == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(30)))))
					{
						if((bool)(li_curr == ((Sybase.PowerBuilder.PBLong)(new Sybase.PowerBuilder.PBInt(1)))))
						{
							// On a first row with thirty labelled slots, this last header lands at
							// field_txt[32], giving 32 headers in all.
							ll_columns++;
							((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.field_txt)[lc_assoc_details_list.field_txt.Extend((int)ll_columns)] = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_fields)[ll_z]));
						}
						((c__pr_assoc_details)(((Sybase.PowerBuilder.PBArray)lc_assoc_details_list.assoc_details)[lc_assoc_details_list.assoc_details.Extend((int)li_curr)])).data32 = ((Sybase.PowerBuilder.PBString)(((Sybase.PowerBuilder.PBArray)lsa_data_list)[ll_z]));
					}
				}
			}
		}
		// Closed after the loop, whether it ended at the end of the rows or on a fetch error.
		Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, lds1);
		// The result holds li_curr details entries and ll_columns headers. When no row was
		// fetched, that is zero entries and two headers.
		return lc_assoc_details_list;
	}
}
