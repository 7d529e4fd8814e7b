public partial class c__u_nvo_ci_portal : Sybase.PowerBuilder.PBNonVisualObject {
    /// <summary>
    /// Appends one summary entry per attribute group of a property to ist_assoc_list.assoc_sum_det,
    /// after any entries already there. A cursor groups the attribute rows linked to the property
    /// by related table, type, description and status. Each fetched group becomes an entry tagged
    /// "ATTRIBUTE" and "CI", with its row count in type_cnt. Nothing is returned; the result lives
    /// only in the shared array, so the entry order follows the order in which callers run this and
    /// the sibling methods.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute( "uf_get_ci_attrib", 0, Sybase.PowerBuilder.PBFunctionType.Subroutine )]
    public virtual void uf_get_ci_attrib(Sybase.PowerBuilder.PBString property_no) {

        // Starts as the current upper bound of the shared array and is raised by one before each
        // write, so new entries land directly after the existing ones.
        Sybase.PowerBuilder.PBLong tally = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong result = Sybase.PowerBuilder.PBLong.DefaultValue;
        // Receives the Count(*) column of each fetched group, which is the number of attribute
        // rows sharing that related table, type, description and status.
        Sybase.PowerBuilder.PBLong type_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        // property_no arrives as a string but is converted to a long before it goes into the
        // cursor; the memo method passes its string unconverted.
        Sybase.PowerBuilder.PBLong key = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString notice = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString rel_table = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString bac_table = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cursor1_1_type_text = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cursor1_1_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cursor1_1_type_key = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cursor1_1_status_ind = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.DB.DBCursor cursor1_1 = null;

    #line 1 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=41&last=122"

    #line 42 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=42&last=42"
/* 
 *	Title:  uf_get_ci_attrib
 *	Arguments:
 *	property_no - stores the value of Property_id
 *	Return:none
 *	Summary: This function fetches the count of each
 *	attribute of the designated property
 */ 

    #line 60 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=60&last=60"
tally = 0;

    #line 61 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=61&last=61"
// These three letters are the status values the query accepts, placed into the three status
// comparisons in the order notice, bac_table, rel_table.
notice = "C";

    #line 62 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=62&last=62"
bac_table = "F";

    #line 63 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=63&last=63"
rel_table = "P";

    #line 64 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=64&last=64"
// Reads the bound before the cursor opens. For example, with 3 existing entries and a query that
// yields 2 groups, the new entries go to positions 4 and 5 and tally ends at 5.
tally = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);

    #line 65 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=65&last=65"
// Key for the table_no comparison, the first value placed into the statement.
key = Sybase.PowerBuilder.PBSystemFunctions.Long(property_no);

    #line 66 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=66&last=99"

	// The statement text is split into five pieces with four values between them. The runtime
	// joins them as piece 0, key, piece 1, notice, piece 2, bac_table, piece 3, rel_table, piece
	// 4, so the pieces and the value list must stay in step if either changes.
	string __DBSQLPrefix_c1 = "__DBVARPrefix_c1";
	// Only rows whose control entry has related_table 'Pr' or 'Addr' count, and the GROUP BY gives
	// one result row per related table, attribute type, description and status, ordered by
	// description.
	string[] __DBSQLSuffix_c1 = {
		"   Select nucAttribute.attribute_type,nucAttributeControl.description,Count (*),nucAttributeControl.related_table,nucAttribute.status " +
		"   From nucAttribute (NOLOCK) " +
		"  join nucAttributeControl (NOLOCK)on nucAttribute.attribute_type = nucAttributeControl.attribute_type " +
		"   where (nucAttributeControl.related_table = 'Pr' or nucAttributeControl.related_table = 'Addr') " +
		"  and nucAttribute.table_no = ",
		"    and (nucAttribute.status = ",
		" or nucAttribute.status = ",
		" or nucAttribute.status = ",
		")" +
		"   GROUP BY nucAttributeControl.related_table,nucAttribute.attribute_type,nucAttributeControl.description,nucAttribute.status " +
		"   ORDER BY nucAttributeControl.description  " +
		"  "};
	// Order matters: the first value follows piece 0 (table_no), the other three fill the three
	// status comparisons.
	Sybase.PowerBuilder.IPBValue[] __DBSQLValue_c1 = {
		key,
		notice,bac_table,rel_table
	};
	// The cursor is bound to the transobj transaction, whose SQLCode the fetch loop reads
	// afterwards.
	cursor1_1 = new Sybase.PowerBuilder.DB.DBCursor(__DBSQLPrefix_c1, __DBSQLSuffix_c1, __DBSQLValue_c1, transobj);
	// If construction yields null, the same pieces and values are assembled again and construction
	// is tried once more; nothing further is done if that also fails.
	if (cursor1_1 == null)
{
	__DBSQLPrefix_c1 = "__DBVARPrefix_c1";
	__DBSQLSuffix_c1[0] = "   Select nucAttribute.attribute_type,nucAttributeControl.description,Count (*),nucAttributeControl.related_table,nucAttribute.status " +
		"   From nucAttribute (NOLOCK) " +
		"  join nucAttributeControl (NOLOCK)on nucAttribute.attribute_type = nucAttributeControl.attribute_type " +
		"   where (nucAttributeControl.related_table = 'Pr' or nucAttributeControl.related_table = 'Addr') " +
		"  and nucAttribute.table_no = ";
	__DBSQLSuffix_c1[1] = "    and (nucAttribute.status = ";
	__DBSQLSuffix_c1[2] = " or nucAttribute.status = ";
	__DBSQLSuffix_c1[3] = " or nucAttribute.status = ";
	__DBSQLSuffix_c1[4] = ")" +
		"   GROUP BY nucAttributeControl.related_table,nucAttribute.attribute_type,nucAttributeControl.description,nucAttribute.status " +
		"   ORDER BY nucAttributeControl.description  " +
		"  ";
	__DBSQLValue_c1 = new Sybase.PowerBuilder.IPBValue[]{key,
	notice,bac_table,rel_table
};
	cursor1_1 = new Sybase.PowerBuilder.DB.DBCursor(__DBSQLPrefix_c1, __DBSQLSuffix_c1, __DBSQLValue_c1, transobj);
};
// The cursor has to be open before the first fetch; it is closed after the loop ends.
Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
cursor1_1);
// Primes the loop condition so that at least one fetch is attempted.
result = 0;

    #line 99 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=99&last=100"

	// Runs while the last fetch set SQLCode to 0. The loop ends on the first non-zero code, either
	// 100 when no rows remain or a negative code on error, and in either case no entry is written
	// for that fetch.
	while (result == 0) {

    #line 100 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=100&last=119"
    // The five slots receive the five selected columns by position: attribute type, description,
    // count, related table and status.
    Sybase.PowerBuilder.IPBValue[] __DBSQLValue_c3 = {
		cursor1_1_type_text,
		cursor1_1_type_desc,
		type_cnt,
		cursor1_1_type_key,
		cursor1_1_status_ind
	};
	// Fetches the next row into the slots, read as string, string, long, string, string; this type
	// list has to match the select list column for column.
	Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	cursor1_1,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
}, Sybase.PowerBuilder.DB.DBFetchDirection.Next),new Sybase.PowerBuilder.PBDataType[]
{
Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String},__DBSQLValue_c3);
// The fetched values are copied back out of the slots because the fetch fills the array rather
// than the local variables.
cursor1_1_type_text = (Sybase.PowerBuilder.PBString)__DBSQLValue_c3[0];
cursor1_1_type_desc = (Sybase.PowerBuilder.PBString)__DBSQLValue_c3[1];
type_cnt = (Sybase.PowerBuilder.PBLong)__DBSQLValue_c3[2];
// type_key holds the related_table column, not the attribute type, which goes into type_text.
cursor1_1_type_key = (Sybase.PowerBuilder.PBString)__DBSQLValue_c3[3];
cursor1_1_status_ind = (Sybase.PowerBuilder.PBString)__DBSQLValue_c3[4];

    #line 119 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=119&last=119"
// The fetch reports success or failure only through the transaction's SQLCode, so this read must
// come straight after the fetch.
result = transobj.SQLCode;

    #line 120 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=120&last=120"
// Guards the append so that the final fetch, which finds no row, leaves the array unchanged.
if (result == 0) {

    #line 121 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=121&last=121"
// Each field write below indexes element tally through Extend(tally), so all nine fields of one
// group go to the same new element. type_code is always 1, assoc_type "ATTRIBUTE" and sys_name
// "CI", and property_no keeps the caller's original string.
tally++;

    #line 122 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=122&last=122"
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_text = cursor1_1_type_text;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_desc = cursor1_1_type_desc;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_cnt = type_cnt;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_key = cursor1_1_type_key;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).status_ind = cursor1_1_status_ind;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_code = (Sybase.PowerBuilder.PBLong) 1;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).assoc_type = "ATTRIBUTE";
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).property_no = property_no;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).sys_name = "CI";};}

    #line 124 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=124&last=124"
	// The cursor is closed once, whether the loop ended at the end of the rows or on an error
	// code.
	Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,(Sybase.PowerBuilder.DB.DBDeclaration)cursor1_1);


}
    /// <summary>
    /// Does the same as uf_get_ci_attrib over memo rows. It appends one entry per memo group tagged
    /// "MEMO" to the shared assoc_sum_det array, counting only memo types whose control entry has
    /// related_table 'Pr'.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute( "uf_get_ci_memo", 0, Sybase.PowerBuilder.PBFunctionType.Subroutine )]
    public virtual void uf_get_ci_memo(Sybase.PowerBuilder.PBString property_no) {

        Sybase.PowerBuilder.PBLong tally = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong result = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong type_cnt = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBString pro_table = Sybase.PowerBuilder.PBString.DefaultValue;
        // rates, finance and pro_table are the three accepted status values, filling the status
        // comparisons in that order.
        Sybase.PowerBuilder.PBString rates = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString finance = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cursor1_1_type_text = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cursor1_1_type_desc = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cursor1_1_type_key = Sybase.PowerBuilder.PBString.DefaultValue;
        Sybase.PowerBuilder.PBString cursor1_1_status_ind = Sybase.PowerBuilder.PBString.DefaultValue;

        Sybase.PowerBuilder.DB.DBCursor cursor1_1 = null;

    #line 128 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=128&last=214"

    #line 129 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=129&last=129"
/* 
 *	Title:  uf_get_ci_memo
 *	Arguments:
 *	property_no - stores the value of Property_id
 *	Return:none
 *	Summary: This function fetches the count of each
 *	memo of the designated property
 */ 

    #line 148 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=148&last=187"
tally = 0;

    #line 149 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=149&last=149"
rates = "C";

    #line 150 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=150&last=150"
finance = "F";

    #line 151 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=151&last=151"
pro_table = "P";

    #line 152 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=152&last=152"
// As in the attribute method, new entries start one past the current upper bound, so entries
// written earlier by the sibling methods are kept.
tally = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);

    #line 153 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=153&last=187"

	string __DBSQLPrefix_c1 = "__DBVARPrefix_c1";
	string[] __DBSQLSuffix_c1 = {
		"   Select nucMemo.memo_type,nucMemoControl.description,Count (*),nucMemoControl.related_table,nucMemo.status " +
		"   From nucMemo,nucMemoControl (NOLOCK)" +
		"   Where nucMemo.memo_type = nucMemoControl.memo_type  " +
		"  and nucMemoControl.related_table = 'Pr'  " +
		"  and nucMemo.table_no = ",
		"    and (nucMemo.status = ",
		" or nucMemo.status = ",
		" or nucMemo.status = ",
		")" +
		"   GROUP BY nucMemoControl.related_table,nucMemo.memo_type,nucMemoControl.description,nucMemo.status " +
		"   ORDER BY nucMemoControl.description  " +
		"  "};
	// Unlike the attribute method, property_no goes into the table_no comparison as the caller's
	// string, without a conversion to long.
	Sybase.PowerBuilder.IPBValue[] __DBSQLValue_c1 = {
		property_no,
		rates,finance,pro_table
	};
	// Statement pieces and values are joined alternately as in the attribute method. The query
	// joins nucMemo and nucMemoControl through the WHERE clause, and its GROUP BY yields one row
	// per related table, memo type, description and status.
	cursor1_1 = new Sybase.PowerBuilder.DB.DBCursor(__DBSQLPrefix_c1, __DBSQLSuffix_c1, __DBSQLValue_c1, transobj);
	if (cursor1_1 == null)
{
	__DBSQLPrefix_c1 = "__DBVARPrefix_c1";
	__DBSQLSuffix_c1[0] = "   Select nucMemo.memo_type,nucMemoControl.description,Count (*),nucMemoControl.related_table,nucMemo.status " +
		"   From nucMemo,nucMemoControl (NOLOCK)" +
		"   Where nucMemo.memo_type = nucMemoControl.memo_type  " +
		"  and nucMemoControl.related_table = 'Pr'  " +
		"  and nucMemo.table_no = ";
	__DBSQLSuffix_c1[1] = "    and (nucMemo.status = ";
	__DBSQLSuffix_c1[2] = " or nucMemo.status = ";
	__DBSQLSuffix_c1[3] = " or nucMemo.status = ";
	__DBSQLSuffix_c1[4] = ")" +
		"   GROUP BY nucMemoControl.related_table,nucMemo.memo_type,nucMemoControl.description,nucMemo.status " +
		"   ORDER BY nucMemoControl.description  " +
		"  ";
	__DBSQLValue_c1 = new Sybase.PowerBuilder.IPBValue[]{property_no,
	rates,finance,pro_table
};
	cursor1_1 = new Sybase.PowerBuilder.DB.DBCursor(__DBSQLPrefix_c1, __DBSQLSuffix_c1, __DBSQLValue_c1, transobj);
};
// The cursor is opened once here and must be closed after the loop.
Sybase.PowerBuilder.DB.PBSQL.Open(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
cursor1_1);
result = 0;

    #line 186 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=186&last=187"

	// Same loop contract as the attribute method: fetch, check SQLCode, append only on 0, and stop
	// on any other code.
	while (result == 0) {

    #line 187 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=187&last=206"
    // The slots map to memo type, description, count, related table and status, so type_key again
    // receives the related_table column.
    Sybase.PowerBuilder.IPBValue[] __DBSQLValue_c3 = {
		cursor1_1_type_text,
		cursor1_1_type_desc,
		type_cnt,
		cursor1_1_type_key,
		cursor1_1_status_ind
	};
	Sybase.PowerBuilder.DB.PBSQL.Fetch(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
	cursor1_1,new Sybase.PowerBuilder.DB.DBStatement(new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false),
	new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)
}, Sybase.PowerBuilder.DB.DBFetchDirection.Next),new Sybase.PowerBuilder.PBDataType[]
{
Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.Long, Sybase.PowerBuilder.PBDataType.String, Sybase.PowerBuilder.PBDataType.String},__DBSQLValue_c3);
cursor1_1_type_text = (Sybase.PowerBuilder.PBString)__DBSQLValue_c3[0];
cursor1_1_type_desc = (Sybase.PowerBuilder.PBString)__DBSQLValue_c3[1];
type_cnt = (Sybase.PowerBuilder.PBLong)__DBSQLValue_c3[2];
cursor1_1_type_key = (Sybase.PowerBuilder.PBString)__DBSQLValue_c3[3];
cursor1_1_status_ind = (Sybase.PowerBuilder.PBString)__DBSQLValue_c3[4];

    #line 206 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=206&last=206"
// Read right after the fetch; the fetch reports success only through this code.
result = transobj.SQLCode;

    #line 207 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=207&last=207"
if (result == 0) {

    #line 208 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=208&last=208"
// One new element per fetched group, written at position tally; assoc_type is "MEMO" and type_code
// is 1, as in the attribute method.
tally++;

    #line 209 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=209&last=209"
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_text = cursor1_1_type_text;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_desc = cursor1_1_type_desc;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_cnt = type_cnt;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_key = cursor1_1_type_key;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).status_ind = cursor1_1_status_ind;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_code = (Sybase.PowerBuilder.PBLong) 1;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).assoc_type = "MEMO";
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).property_no = property_no;
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).sys_name = "CI";};}

    #line 211 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=211&last=211"
	// Releases the cursor after the loop, whether the loop ended normally or on an error code.
	Sybase.PowerBuilder.DB.PBSQL.Close(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,(Sybase.PowerBuilder.DB.DBDeclaration)cursor1_1);


}
    /// <summary>
    /// Counts the notices of one property whose application_desc is 'Rates' with a single select.
    /// When the count is positive, it appends one summary entry tagged "NOTICE" and "CI" to the
    /// shared array; with a count of 0, nothing is appended. Here property_no is a long, so it is
    /// turned into a string for the entry's property_no field.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute( "uf_get_ci_notice", 0, Sybase.PowerBuilder.PBFunctionType.Subroutine )]
    public virtual void uf_get_ci_notice(Sybase.PowerBuilder.PBLong property_no) {

        Sybase.PowerBuilder.PBLong count = Sybase.PowerBuilder.PBLong.DefaultValue;
        Sybase.PowerBuilder.PBLong tally = Sybase.PowerBuilder.PBLong.DefaultValue;

    #line 215 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=215&last=292"

    #line 216 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=216&last=216"
/* 
 *	Title:  uf_get_ci_notice
 *	Arguments:
 *	property_no - stores the value of Property_id
 *	Return:none
 *	Summary: This function fetches the count of rates
 *	notices of the designated property
 */ 

    #line 241 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=241&last=250"
Sybase.PowerBuilder.IPBValue[] __DBSQLValue_c2 = {
count};
// The statement is the select text followed by property_no and a trailing blank piece, and the
// single result column is read as a long into the one-slot output array.
Sybase.PowerBuilder.DB.PBSQL.Select(Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis,
new Sybase.PowerBuilder.DB.DBStatement(
new Sybase.PowerBuilder.DB.DBStatement(
new string[]{"select count (notice_code) " +
"   from notNoticeHeader (NOLOCK)" +
     "   where notNoticeHeader.application_desc = 'Rates'" +
	"    and notNoticeHeader.table_no = "," "},new Sybase.PowerBuilder.IPBValue[]{
property_no}),
new Sybase.PowerBuilder.DB.DBOutputVarInfo[]{
new Sybase.PowerBuilder.DB.DBOutputVarInfo(false)}),new Sybase.PowerBuilder.IPBValue[]{
property_no},__DBSQLValue_c2,new Sybase.PowerBuilder.PBDataType[]
{
Sybase.PowerBuilder.PBDataType.Long},transobj);
// The count is taken from the output slot without a check of SQLCode.
count = (Sybase.PowerBuilder.PBLong)__DBSQLValue_c2[0];

    #line 251 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=251&last=251"
// A zero count adds no row, so the summary only lists notices for properties that have at least
// one.
if (count > 0) {

    #line 258 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=258&last=258"
// Appends after the current last element. With 5 existing entries, the notice entry goes to
// position 6.
tally = Sybase.PowerBuilder.PBSystemFunctions.UpperBound(ist_assoc_list.assoc_sum_det);

    #line 259 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=259&last=259"
// Only type_desc, type_cnt, type_code, assoc_type, property_no and sys_name are written for this
// entry; type_text, type_key and status_ind are not set here.
tally = tally + 1;

    #line 260 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=260&last=260"
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_desc = "Notice";

    #line 261 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=261&last=261"
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_cnt = count;

    #line 262 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=262&last=262"
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).type_code = (Sybase.PowerBuilder.PBLong) 1;

    #line 263 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=263&last=263"
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).assoc_type = "NOTICE";

    #line 264 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=264&last=264"
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).property_no = Sybase.PowerBuilder.PBSystemFunctions.String(property_no);

    #line 265 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=265&last=265"
((c__assoc_sum_details)((Sybase.PowerBuilder.PBArray)this.ist_assoc_list.assoc_sum_det)[this.ist_assoc_list.assoc_sum_det.Extend(tally)]).sys_name = "CI";}

    #line 275 "d:\\devt\\merit\\belnenor\\uo\\u_nvo_ci_portal.srf?first=275&last=275"

#line default

}
}
