/*
 * Builds a table of stored attribute records for one table number, attribute type and status. A
 * cursor joins each attribute row to its control row and to descriptor rows. The control row
 * supplies up to ten date labels, ten decimal labels and ten text labels, and the descriptor rows
 * translate text codes. Each fetched row becomes one detail entry: data1 and data2 hold the
 * attribute counter and description, and the formatted values of every labelled slot follow in
 * date, value, text order. Column headers go into field_txt, starting with two fixed ones and
 * continuing with labels taken from the first row. The cursor is opened before the fetch loop and
 * closed once a fetch returns a nonzero SQLCode.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__u_nvo_ci_portal : PBNonVisualObject {

/// <summary>
/// Returns a new c__pr_assoc_details_list built from a_params. Only three inputs feed the query:
/// name_ctr (as text) is the table number, type_text is the attribute type and status_ind is the
/// status. When no row matches, the returned list holds just the two fixed headers and no detail
/// lines. The instance transaction transobj serves both the cursor and the SQLCode test.
/// </summary>
[PBFunction("uf_get_ci_attrib_details_name", PBModifier.None, PBFunctionType.Other)]
public virtual c__pr_assoc_details_list uf_get_ci_attrib_details_name(c__pr_assoc_details_input a_params) {
	
	// Local variables
	PBLong l_line_ctr = PBLong.DefaultValue;
	// Position in the current row's label and value lists. It is reused later to walk those lists
	// while copying them into the detail line.
	PBLong l_row = PBLong.DefaultValue;
	// SQLCode of the last fetch. Zero keeps the fetch loop running; any other value ends it.
	PBLong l_sqlcode = PBLong.DefaultValue;
	PBLong type_cnt = PBLong.DefaultValue;
	PBLong type_code = PBLong.DefaultValue;
	PBLong l_table_no = PBLong.DefaultValue;
	// Attribute counter of the fetched row, written as text to data1 of its detail line.
	PBLong l_attribute_ctr = PBLong.DefaultValue;
	PBLong l_index = PBLong.DefaultValue;
	// Number of labelled slots collected for the current row, from 0 up to 30.
	PBLong l_count = PBLong.DefaultValue;
	PBLong l_object_type = PBLong.DefaultValue;
	// Index of the last header written to field_txt. Each new header is stored one past it.
	PBLong col_indent = PBLong.DefaultValue;
	// Slot number from 1 to 10, used to map array elements to fetch buffer positions and back.
	PBLong l_field = PBLong.DefaultValue;
	PBString l_attribute_type = PBString.DefaultValue;
	// Description from the control row, stored in data2 of each detail line.
	PBString l_attribute_description = PBString.DefaultValue;
	PBString l_attribute_status = PBString.DefaultValue;
	PBString type_text = PBString.DefaultValue;
	PBString type_desc = PBString.DefaultValue;
	PBString type_key = PBString.DefaultValue;
	PBString status_ind = PBString.DefaultValue;

	// By fetch position this receives the ten dateN_label columns. A non-empty label decides
	// whether a date slot is shown.
	PBBoundedStringArray l_attribute_date;
	// By fetch position this receives the ten valueN_label columns. They pair with the amounts in
	// l_attribute_value2.
	PBBoundedStringArray l_attribute_value;
	// By fetch position this receives the ten textN_label columns. A non-empty label decides
	// whether a text slot is shown.
	PBBoundedStringArray l_attribute_text;
	// By fetch position this receives the stored textN_value, not a descriptor type. It is the
	// value shown when no descriptor description was found.
	PBBoundedStringArray l_attribute_text_desc_type;
	// By fetch position this receives the textN_desc_type column from the control row.
	PBBoundedStringArray l_attribute_text_desc_value;
	// By fetch position this receives the descriptor description from the matching dN join. When
	// it is non-empty it is shown in place of the stored text.
	PBBoundedStringArray l_attribute_check;
	// Parallel with a_field_value: entry k of each list holds the label and the formatted value of
	// the k-th shown slot of the current row.
	PBUnboundedStringArray a_field_label;
	PBUnboundedStringArray a_field_value;
	// Kept empty so AssignFrom can reset both parallel lists before each row.
	PBUnboundedStringArray a_empty_list;
	// Formatted value of the slot currently being added, or an empty string when the underlying
	// value is null.
	PBString temp;
	// a_params.name_ctr converted to text. It is bound as the table number in the WHERE clause.
	PBString ctr_string;
	PBDateTime l_attribute_created;
	// Receives the ten dateN_value columns as datetimes, paired slot by slot with
	// l_attribute_date.
	PBBoundedDateTimeArray l_attribute_created2;
	// Date part of a date slot, formatted before it is stored.
	PBDate l_attribute_date_local;
	// Receives the ten valueN_value columns as decimals, paired slot by slot with
	// l_attribute_value.
	PBBoundedDecimalArray l_attribute_value2;
	// Result object, created through the current session, filled row by row and returned at the
	// end.
	c__pr_assoc_details_list ret;
	DBCursor c1;

	// Inline array initialization
	l_attribute_date = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1,10 }));
	// All slot arrays are bounded 1 to 10, one element per date, value or text column group in the
	// query.
	l_attribute_value = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1,10 }));
	l_attribute_text = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1,10 }));
	l_attribute_text_desc_type = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1,10 }));
	l_attribute_text_desc_value = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1,10 }));
	l_attribute_check = new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1,10 }));
	a_field_label = new PBUnboundedStringArray();
	a_field_value = new PBUnboundedStringArray();
	a_empty_list = new PBUnboundedStringArray();
	temp = PBString.DefaultValue;
	ctr_string = PBString.DefaultValue;
	l_attribute_created = PBDateTime.DefaultValue;
	l_attribute_created2 = new PBBoundedDateTimeArray(new PBArray.ArrayBounds(new int[] { 1,10 }));
	l_attribute_date_local = PBDate.DefaultValue;
	l_attribute_value2 = new PBBoundedDecimalArray(new PBArray.ArrayBounds(new int[] { 1,10 }), 2);
	ret = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));

	// Local Variable initialization
	c1 = null;

	// Only type_text and status_ind among these copied inputs are bound into the query below.
	type_text = a_params.type_text;
	type_desc = a_params.type_desc;
	type_cnt = a_params.type_cnt;
	type_key = a_params.type_key;
	status_ind = a_params.status_ind;
	type_code = a_params.type_code;
	// Converts the numeric counter to text so it can be bound into the cursor's WHERE clause as
	// the table number.
	ctr_string = PBSystemFunctions.String((PBAny)a_params.name_ctr);
	//  Get the attribute details
	l_row = (PBLong)new PBInt(0);
	l_line_ctr = (PBLong)new PBInt(0);
	((PBArray)ret.field_txt)[ret.field_txt.Extend((int)(PBLong)new PBInt(1))] = new PBString("Attribute Ctr");
	((PBArray)ret.field_txt)[ret.field_txt.Extend((int)(PBLong)new PBInt(2))] = new PBString("Attribute Desc");
	// Headers 1 and 2 are the fixed counter and description columns, so the first label-driven
	// header lands at index 3 to match data3.
	col_indent = (PBLong)new PBInt(2);
	// The SQL fragments alternate with the bound values. table_no takes ctr_string, attribute_type
	// takes type_text and status takes status_ind, so each value must keep its place between its
	// fragments. Each text slot joins its own descriptor alias d1 to d10 with a LEFT OUTER JOIN,
	// so a code without a descriptor still returns its row, with a null description.
	c1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select table_no = nucAttribute.table_no,ctr = nucAttribute.attribute_ctr,nucAttribute.attribute_type,attribute_description = c.description   "
		+ ",attribute_status = nucAttribute.status,attribute_created = nucAttribute.date_created   "
		+ ",date1_label = c.date1_label,date1_value = nucAttribute.date1   "
		+ ",date2_label = c.date2_label,date2_value = nucAttribute.date2   "
		+ ",date3_label = c.date3_label,date3_value = nucAttribute.date3   "
		+ ",date4_label = c.date4_label,date4_value = nucAttribute.date4   "
		+ ",date5_label = c.date5_label,date5_value = nucAttribute.date5   "
		+ ",date6_label = c.date6_label,date6_value = nucAttribute.date6   "
		+ ",date7_label = c.date7_label,date7_value = nucAttribute.date7   "
		+ ",date8_label = c.date8_label,date8_value = nucAttribute.date8   "
		+ ",date9_label = c.date9_label,date9_value = nucAttribute.date9   "
		+ ",date10_label = c.date10_label,date10_value = nucAttribute.date10   "
		+ ",value1_label = c.value1_label,value1_value = nucAttribute.value1   "
		+ ",value2_label = c.value2_label,value2_value = nucAttribute.value2   "
		+ ",value3_label = c.value3_label,value3_value = nucAttribute.value3   "
		+ ",value4_label = c.value4_label,value4_value = nucAttribute.value4   "
		+ ",value5_label = c.value5_label,value5_value = nucAttribute.value5   "
		+ ",value6_label = c.value6_label,value6_value = nucAttribute.value6   "
		+ ",value7_label = c.value7_label,value7_value = nucAttribute.value7   "
		+ ",value8_label = c.value8_label,value8_value = nucAttribute.value8   "
		+ ",value9_label = c.value9_label,value9_value = nucAttribute.value9   "
		+ ",value10_label = c.value10_label,value10_value = nucAttribute.value10   "
		+ ",text1_label = c.text1_label,text1_value = nucAttribute.text1,text1_desc_type = c.text1_desc_type,text1_desc_value = d1.description   "
		+ ",text2_label = c.text2_label,text2_value = nucAttribute.text2,text2_desc_type = c.text2_desc_type,text2_desc_value = d2.description   "
		+ ",text3_label = c.text3_label,text3_value = nucAttribute.text3,text3_desc_type = c.text3_desc_type,text3_desc_value = d3.description   "
		+ ",text4_label = c.text4_label,text4_value = nucAttribute.text4,text4_desc_type = c.text4_desc_type,text4_desc_value = d4.description   "
		+ ",text5_label = c.text5_label,text5_value = nucAttribute.text5,text5_desc_type = c.text5_desc_type,text5_desc_value = d5.description   "
		+ ",text6_label = c.text6_label,text6_value = nucAttribute.text6,text6_desc_type = c.text6_desc_type,text6_desc_value = d6.description   "
		+ ",text7_label = c.text7_label,text7_value = nucAttribute.text7,text7_desc_type = c.text7_desc_type,text7_desc_value = d7.description   "
		+ ",text8_label = c.text8_label,text8_value = nucAttribute.text8,text8_desc_type = c.text8_desc_type,text8_desc_value = d8.description   "
		+ ",text9_label = c.text9_label,text9_value = nucAttribute.text9,text9_desc_type = c.text9_desc_type,text9_desc_value = d9.description   "
		+ ",text10_label = c.text10_label,text10_value = nucAttribute.text10,text10_desc_type = c.text10_desc_type,text10_desc_value = d10.description    "
		+ "FROM nucAttribute (NOLOCK)   "
		+ "JOIN nucAttributeControl c (NOLOCK)"
		+ "ON nucAttribute.attribute_type = c.attribute_type    "
		+ "LEFT OUTER JOIN nucdescriptor d1 ON d1.descriptor_type = c.text1_desc_type AND d1.descriptor_value = nucAttribute.text1    "
		+ "LEFT OUTER JOIN nucdescriptor d2 ON d2.descriptor_type = c.text2_desc_type AND d2.descriptor_value = nucAttribute.text2    "
		+ "LEFT OUTER JOIN nucdescriptor d3 ON d3.descriptor_type = c.text3_desc_type AND d3.descriptor_value = nucAttribute.text3    "
		+ "LEFT OUTER JOIN nucdescriptor d4 ON d4.descriptor_type = c.text4_desc_type AND d4.descriptor_value = nucAttribute.text4    "
		+ "LEFT OUTER JOIN nucdescriptor d5 ON d5.descriptor_type = c.text5_desc_type AND d5.descriptor_value = nucAttribute.text5    "
		+ "LEFT OUTER JOIN nucdescriptor d6 ON d6.descriptor_type = c.text6_desc_type AND d6.descriptor_value = nucAttribute.text6    "
		+ "LEFT OUTER JOIN nucdescriptor d7 ON d7.descriptor_type = c.text7_desc_type AND d7.descriptor_value = nucAttribute.text7    "
		+ "LEFT OUTER JOIN nucdescriptor d8 ON d8.descriptor_type = c.text8_desc_type AND d8.descriptor_value = nucAttribute.text8    "
		+ "LEFT OUTER JOIN nucdescriptor d9 ON d9.descriptor_type = c.text9_desc_type AND d9.descriptor_value = nucAttribute.text9    "
		+ "LEFT OUTER JOIN nucdescriptor d10 ON d10.descriptor_type = c.text10_desc_type AND d10.descriptor_value = nucAttribute.text10    "
		+ "WHERE nucAttribute.table_no = ", "    and nucAttribute.attribute_type = ", 
		 "    and nucAttribute.status = ", "    order by nucAttribute.table_no,nucAttribute.attribute_type       " }, 
		new IPBValue[]{ctr_string, type_text, status_ind}, transobj);
	// Builds the identical cursor again when c1 is still null after the first construction. Any
	// change to the SQL or to the bound values has to be made in both statements.
	if ((c1 == null))
	{
		c1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   select table_no = nucAttribute.table_no,ctr = nucAttribute.attribute_ctr,nucAttribute.attribute_type,attribute_description = c.description   "
			+ ",attribute_status = nucAttribute.status,attribute_created = nucAttribute.date_created   "
			+ ",date1_label = c.date1_label,date1_value = nucAttribute.date1   "
			+ ",date2_label = c.date2_label,date2_value = nucAttribute.date2   "
			+ ",date3_label = c.date3_label,date3_value = nucAttribute.date3   "
			+ ",date4_label = c.date4_label,date4_value = nucAttribute.date4   "
			+ ",date5_label = c.date5_label,date5_value = nucAttribute.date5   "
			+ ",date6_label = c.date6_label,date6_value = nucAttribute.date6   "
			+ ",date7_label = c.date7_label,date7_value = nucAttribute.date7   "
			+ ",date8_label = c.date8_label,date8_value = nucAttribute.date8   "
			+ ",date9_label = c.date9_label,date9_value = nucAttribute.date9   "
			+ ",date10_label = c.date10_label,date10_value = nucAttribute.date10   "
			+ ",value1_label = c.value1_label,value1_value = nucAttribute.value1   "
			+ ",value2_label = c.value2_label,value2_value = nucAttribute.value2   "
			+ ",value3_label = c.value3_label,value3_value = nucAttribute.value3   "
			+ ",value4_label = c.value4_label,value4_value = nucAttribute.value4   "
			+ ",value5_label = c.value5_label,value5_value = nucAttribute.value5   "
			+ ",value6_label = c.value6_label,value6_value = nucAttribute.value6   "
			+ ",value7_label = c.value7_label,value7_value = nucAttribute.value7   "
			+ ",value8_label = c.value8_label,value8_value = nucAttribute.value8   "
			+ ",value9_label = c.value9_label,value9_value = nucAttribute.value9   "
			+ ",value10_label = c.value10_label,value10_value = nucAttribute.value10   "
			+ ",text1_label = c.text1_label,text1_value = nucAttribute.text1,text1_desc_type = c.text1_desc_type,text1_desc_value = d1.description   "
			+ ",text2_label = c.text2_label,text2_value = nucAttribute.text2,text2_desc_type = c.text2_desc_type,text2_desc_value = d2.description   "
			+ ",text3_label = c.text3_label,text3_value = nucAttribute.text3,text3_desc_type = c.text3_desc_type,text3_desc_value = d3.description   "
			+ ",text4_label = c.text4_label,text4_value = nucAttribute.text4,text4_desc_type = c.text4_desc_type,text4_desc_value = d4.description   "
			+ ",text5_label = c.text5_label,text5_value = nucAttribute.text5,text5_desc_type = c.text5_desc_type,text5_desc_value = d5.description   "
			+ ",text6_label = c.text6_label,text6_value = nucAttribute.text6,text6_desc_type = c.text6_desc_type,text6_desc_value = d6.description   "
			+ ",text7_label = c.text7_label,text7_value = nucAttribute.text7,text7_desc_type = c.text7_desc_type,text7_desc_value = d7.description   "
			+ ",text8_label = c.text8_label,text8_value = nucAttribute.text8,text8_desc_type = c.text8_desc_type,text8_desc_value = d8.description   "
			+ ",text9_label = c.text9_label,text9_value = nucAttribute.text9,text9_desc_type = c.text9_desc_type,text9_desc_value = d9.description   "
			+ ",text10_label = c.text10_label,text10_value = nucAttribute.text10,text10_desc_type = c.text10_desc_type,text10_desc_value = d10.description    "
			+ "FROM nucAttribute (NOLOCK)   "
			+ "JOIN nucAttributeControl c (NOLOCK)"
			+ "ON nucAttribute.attribute_type = c.attribute_type    "
			+ "LEFT OUTER JOIN nucdescriptor d1 ON d1.descriptor_type = c.text1_desc_type AND d1.descriptor_value = nucAttribute.text1    "
			+ "LEFT OUTER JOIN nucdescriptor d2 ON d2.descriptor_type = c.text2_desc_type AND d2.descriptor_value = nucAttribute.text2    "
			+ "LEFT OUTER JOIN nucdescriptor d3 ON d3.descriptor_type = c.text3_desc_type AND d3.descriptor_value = nucAttribute.text3    "
			+ "LEFT OUTER JOIN nucdescriptor d4 ON d4.descriptor_type = c.text4_desc_type AND d4.descriptor_value = nucAttribute.text4    "
			+ "LEFT OUTER JOIN nucdescriptor d5 ON d5.descriptor_type = c.text5_desc_type AND d5.descriptor_value = nucAttribute.text5    "
			+ "LEFT OUTER JOIN nucdescriptor d6 ON d6.descriptor_type = c.text6_desc_type AND d6.descriptor_value = nucAttribute.text6    "
			+ "LEFT OUTER JOIN nucdescriptor d7 ON d7.descriptor_type = c.text7_desc_type AND d7.descriptor_value = nucAttribute.text7    "
			+ "LEFT OUTER JOIN nucdescriptor d8 ON d8.descriptor_type = c.text8_desc_type AND d8.descriptor_value = nucAttribute.text8    "
			+ "LEFT OUTER JOIN nucdescriptor d9 ON d9.descriptor_type = c.text9_desc_type AND d9.descriptor_value = nucAttribute.text9    "
			+ "LEFT OUTER JOIN nucdescriptor d10 ON d10.descriptor_type = c.text10_desc_type AND d10.descriptor_value = nucAttribute.text10    "
			+ "WHERE nucAttribute.table_no = ", "    and nucAttribute.attribute_type = ", 
			"    and nucAttribute.status = ", "    order by nucAttribute.table_no,nucAttribute.attribute_type       " }, 
			new IPBValue[]{ctr_string, type_text, status_ind}, transobj);
	}
	// Opens the cursor on the current session. The loop below fetches from it until SQLCode
	// becomes nonzero.
	PBSQL.Open( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
	// Starting at zero lets the loop make its first fetch. l_line_ctr counts the detail lines
	// written to ret.
	l_sqlcode = (PBLong)new PBInt(0);
	l_line_ctr = (PBLong)new PBInt(0);
	l_object_type = (PBLong)new PBInt(0);
	while ((bool)(l_sqlcode == (PBLong)new PBInt(0)))
	{
		// Fetch buffer with one slot per selected column, 86 in all. There are 6 fixed columns, 20
		// for date label and value pairs, 20 for value label and amount pairs, and 40 for the four
		// text columns of each of the ten text slots.
		IPBValue[] fetch_values = new IPBValue[86];
		// Slots 0 to 5 hold table_no, ctr, attribute_type, description, status and date_created,
		// in select order.
		fetch_values[0] = l_table_no;
		fetch_values[1] = l_attribute_ctr;
		fetch_values[2] = l_attribute_type;
		fetch_values[3] = l_attribute_description;
		fetch_values[4] = l_attribute_status;
		fetch_values[5] = l_attribute_created;
		// For slot f, dates occupy 4+2f and 5+2f: f=1 gives 6 and 7, and f=10 gives 24 and 25.
		// Values occupy 24+2f and 25+2f, covering 26 to 45, and text groups occupy 42+4f to 45+4f,
		// covering 46 to 85. The three ranges meet exactly without overlap.
		for (l_field = (PBLong)new PBInt(1); (bool)(l_field < (PBLong)new PBInt(11)); l_field += (PBLong)new PBInt(1))
		{
			fetch_values[4 + 2 * (int)l_field] = (IPBValue)((PBArray)l_attribute_date)[l_field];
			fetch_values[5 + 2 * (int)l_field] = (IPBValue)((PBArray)l_attribute_created2)[l_field];
			fetch_values[24 + 2 * (int)l_field] = (IPBValue)((PBArray)l_attribute_value)[l_field];
			fetch_values[25 + 2 * (int)l_field] = (IPBValue)((PBArray)l_attribute_value2)[l_field];
			// The four text columns of a slot arrive as label, stored text, descriptor type and
			// descriptor description. They land, in that order, in l_attribute_text,
			// l_attribute_text_desc_type, l_attribute_text_desc_value and l_attribute_check.
			fetch_values[42 + 4 * (int)l_field] = (IPBValue)((PBArray)l_attribute_text)[l_field];
			fetch_values[43 + 4 * (int)l_field] = (IPBValue)((PBArray)l_attribute_text_desc_type)[l_field];
			fetch_values[44 + 4 * (int)l_field] = (IPBValue)((PBArray)l_attribute_text_desc_value)[l_field];
			fetch_values[45 + 4 * (int)l_field] = (IPBValue)((PBArray)l_attribute_check)[l_field];
		}
		DBOutputVarInfo[] fetch_info = new DBOutputVarInfo[86];
		for (int l_info = 0; l_info < 86; l_info++)
		{
			fetch_info[l_info] = new DBOutputVarInfo(false);
		}
		// Each type must match its buffer position. The list runs two Longs, three Strings and one
		// DateTime, then ten String/DateTime pairs, ten String/Decimal pairs and forty Strings.
		PBDataType[] fetch_types = new PBDataType[]{PBDataType.Long, PBDataType.Long
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.DateTime
			, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime
			, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime
			, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime
			, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime
			, PBDataType.String, PBDataType.DateTime, PBDataType.String, PBDataType.DateTime
			, PBDataType.String, PBDataType.Decimal, PBDataType.String, PBDataType.Decimal
			, PBDataType.String, PBDataType.Decimal, PBDataType.String, PBDataType.Decimal
			, PBDataType.String, PBDataType.Decimal, PBDataType.String, PBDataType.Decimal
			, PBDataType.String, PBDataType.Decimal, PBDataType.String, PBDataType.Decimal
			, PBDataType.String, PBDataType.Decimal, PBDataType.String, PBDataType.Decimal
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String
			};
		// Reads the next row into fetch_values and updates transobj.SQLCode.
		PBSQL.Fetch( Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1
			, new DBStatement(fetch_info, DBFetchDirection.Next), fetch_types, fetch_values);
		// Copies the fetched values from the buffer back into the named locals and slot arrays,
		// using the same position formulas that filled the buffer.
		l_table_no = (PBLong)fetch_values[0];
		l_attribute_ctr = (PBLong)fetch_values[1];
		l_attribute_type = (PBString)fetch_values[2];
		l_attribute_description = (PBString)fetch_values[3];
		l_attribute_status = (PBString)fetch_values[4];
		l_attribute_created = (PBDateTime)fetch_values[5];
		for (l_field = (PBLong)new PBInt(1); (bool)(l_field < (PBLong)new PBInt(11)); l_field += (PBLong)new PBInt(1))
		{
			((PBArray)l_attribute_date)[l_field] = (PBString)fetch_values[4 + 2 * (int)l_field];
			((PBArray)l_attribute_created2)[l_field] = (PBDateTime)fetch_values[5 + 2 * (int)l_field];
			((PBArray)l_attribute_value)[l_field] = (PBString)fetch_values[24 + 2 * (int)l_field];
			((PBArray)l_attribute_value2)[l_field] = (PBDecimal)fetch_values[25 + 2 * (int)l_field];
			((PBArray)l_attribute_text)[l_field] = (PBString)fetch_values[42 + 4 * (int)l_field];
			((PBArray)l_attribute_text_desc_type)[l_field] = (PBString)fetch_values[43 + 4 * (int)l_field];
			((PBArray)l_attribute_text_desc_value)[l_field] = (PBString)fetch_values[44 + 4 * (int)l_field];
			((PBArray)l_attribute_check)[l_field] = (PBString)fetch_values[45 + 4 * (int)l_field];
		}
		// Only a zero code means a row was read. Any other value skips the processing block and
		// ends the loop at its next test.
		l_sqlcode = transobj.SQLCode;
		if ((bool)(l_sqlcode == (PBLong)new PBInt(0)))
		{
			// Clears both lists so that entries from the previous row cannot remain past this
			// row's count.
			a_field_label.AssignFrom(a_empty_list);
			a_field_value.AssignFrom(a_empty_list);
			// l_row restarts at zero and grows across all three slot groups, so dates come first,
			// then values, then texts.
			l_row = (PBLong)new PBInt(0);
			l_index = (PBLong)new PBInt(0);
			l_line_ctr += (PBLong)new PBInt(1);
			while ((bool)(l_index < (PBLong)new PBInt(10)))
			{
				l_index += (PBLong)new PBInt(1);
				// A date slot is shown only when its label is neither null nor empty; the date
				// value itself may still be null.
				if (!(bool)(PBSystemFunctions.IsNull((PBAny)(PBString)((PBArray)l_attribute_date)[l_index]) | (PBString)((PBArray)l_attribute_date)[l_index] == new PBString("")))
				{
					l_row += (PBLong)new PBInt(1);
					((PBArray)a_field_label)[a_field_label.Extend((int)l_row)] = (PBString)((PBArray)l_attribute_date)[l_index];
					if ((bool)PBSystemFunctions.IsNull((PBAny)(PBDateTime)((PBArray)l_attribute_created2)[l_index]))
					{
						// A null date yields an empty string rather than skipping the slot, so
						// labels and values stay paired at the same index.
						temp = new PBString("");
					}
					else
					{
						// Drops the time part, leaving the day, the abbreviated month name and the
						// four-digit year.
						l_attribute_date_local = PBSystemFunctions.Date((PBAny)(PBDateTime)((PBArray)l_attribute_created2)[l_index]);
						temp = PBSystemFunctions.String((PBAny)l_attribute_date_local, new PBString("dd-mmm-yyyy"));
					}
					((PBArray)a_field_value)[a_field_value.Extend((int)l_row)] = temp;
				}
			}
			l_index = (PBLong)new PBInt(0);
			while ((bool)(l_index < (PBLong)new PBInt(10)))
			{
				l_index += (PBLong)new PBInt(1);
				// Value slots follow the same rule: the label alone decides whether the slot is
				// included.
				if (!(bool)(PBSystemFunctions.IsNull((PBAny)(PBString)((PBArray)l_attribute_value)[l_index]) | (PBString)((PBArray)l_attribute_value)[l_index] == new PBString("")))
				{
					l_row += (PBLong)new PBInt(1);
					((PBArray)a_field_label)[a_field_label.Extend((int)l_row)] = (PBString)((PBArray)l_attribute_value)[l_index];
					if ((bool)PBSystemFunctions.IsNull((PBAny)(PBDecimal)((PBArray)l_attribute_value2)[l_index]))
					{
						// A null amount gives an empty string, keeping the value list aligned with
						// the label list.
						temp = new PBString("");
					}
					else
					{
						// Amounts are formatted with two decimals, so 12.5 becomes 12.50 and 3
						// becomes 3.00.
						temp = PBSystemFunctions.String((PBAny)(PBDecimal)((PBArray)l_attribute_value2)[l_index], new PBString("0.00"));
					}
					((PBArray)a_field_value)[a_field_value.Extend((int)l_row)] = temp;
				}
			}
			l_index = (PBLong)new PBInt(0);
			while ((bool)(l_index < (PBLong)new PBInt(10)))
			{
				l_index += (PBLong)new PBInt(1);
				// Text slots are included under the same rule: a non-empty label is required.
				if (!(bool)(PBSystemFunctions.IsNull((PBAny)(PBString)((PBArray)l_attribute_text)[l_index]) | (PBString)((PBArray)l_attribute_text)[l_index] == new PBString("")))
				{
					l_row += (PBLong)new PBInt(1);
					((PBArray)a_field_label)[a_field_label.Extend((int)l_row)] = (PBString)((PBArray)l_attribute_text)[l_index];
					temp = new PBString("");
					// A description found by the descriptor join is shown when it is non-empty.
					// Otherwise the stored text itself is shown.
					if ((bool)(PBSystemFunctions.IsNull((PBAny)(PBString)((PBArray)l_attribute_check)[l_index]) | (PBString)((PBArray)l_attribute_check)[l_index] == new PBString("")))
					{
						temp = (PBString)((PBArray)l_attribute_text_desc_type)[l_index];
					}
					else
					{
						temp = (PBString)((PBArray)l_attribute_check)[l_index];
					}
					((PBArray)a_field_value)[a_field_value.Extend((int)l_row)] = temp;
				}
			}
			((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data1 = PBSystemFunctions.String((PBAny)l_attribute_ctr);
			((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data2 = l_attribute_description;
			// data1 and data2 of this line hold the counter and description; the collected slots
			// fill data3 onward. l_count is the list length, up to 30 when every slot is labelled.
			l_count = PBSystemFunctions.UpperBound((PBAny)a_field_label);
			l_row = (PBLong)new PBInt(0);
			// List position k goes to field data(k+2). With four shown slots, data3 to data6 are
			// filled and data7 to data32 stay at their defaults.
			while ((bool)(l_row < l_count))
			{
				l_row += (PBLong)new PBInt(1);
				// Each branch handles one list position, so exactly one branch matches per pass.
				if ((bool)(l_row == (PBLong)new PBInt(1)))
				{
					// Headers are written only for the first detail line. Here col_indent moves
					// from 2 to 3 and the first label becomes header 3, lining up with data3.
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data3 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(2)))
				{
					// Example: a first row with two date labels, one value label and one text
					// label yields headers 3 to 6, and col_indent ends at 6. Later rows reuse
					// those headers by position. Because the WHERE clause fixes attribute_type and
					// the labels come from the control row joined on it, rows normally produce the
					// same label order.
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data4 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(3)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data5 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(4)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data6 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(5)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data7 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(6)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data8 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(7)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data9 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(8)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data10 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(9)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data11 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(10)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data12 = (PBString)((PBArray)a_field_value)[l_row];
				}
				// Positions past 10 always include at least one value or text slot, since there
				// are only ten date slots.
				if ((bool)(l_row == (PBLong)new PBInt(11)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data13 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(12)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data14 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(13)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data15 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(14)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data16 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(15)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data17 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(16)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data18 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(17)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data19 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(18)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data20 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(19)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data21 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(20)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data22 = (PBString)((PBArray)a_field_value)[l_row];
				}
				// Position 21 and higher need at least one text slot, since dates and values
				// together supply at most 20 labels.
				if ((bool)(l_row == (PBLong)new PBInt(21)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data23 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(22)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data24 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(23)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data25 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(24)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data26 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(25)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data27 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(26)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data28 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(27)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data29 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(28)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data30 = (PBString)((PBArray)a_field_value)[l_row];
				}
				if ((bool)(l_row == (PBLong)new PBInt(29)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data31 = (PBString)((PBArray)a_field_value)[l_row];
				}
				// Position 30 is the highest possible, reached only when all ten date, value and
				// text labels are set. It fills data32 and header 32.
				if ((bool)(l_row == (PBLong)new PBInt(30)))
				{
					if ((bool)(l_line_ctr == (PBLong)new PBInt(1)))
					{
						col_indent += (PBLong)new PBInt(1);
						((PBArray)ret.field_txt)[ret.field_txt.Extend((int)col_indent)] = (PBString)((PBArray)a_field_label)[l_row];
					}
					((c__pr_assoc_details)((PBArray)ret.assoc_details)[ret.assoc_details.Extend((int)l_line_ctr)]).data32 = (PBString)((PBArray)a_field_value)[l_row];
				}
			}
		}
	}
	// Closes the cursor after the loop, whichever nonzero code ended the fetching.
	PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis, c1);
	// Returns ret with the two fixed headers, the first row's labels as further headers, and one
	// detail line per fetched row.
	return ret;
}}
