/*
 * Builds a lookup list of the records linked to one name through nucAssociation rows, for one
 * record kind picked by a_params.type_key. The kinds are animals, addresses, application
 * processes, debtor accounts, properties, property rates and themes. The kind sets the captions in
 * field_txt and the query to run. a_params.type_code decides whether name_ctr is matched against
 * key1 with the linked record read from key2, or the other way round. The chosen section opens a
 * cursor on transobj, fetches until SQLCode is nonzero, turns nulls into empty strings or zero,
 * and writes each row as text into assoc_details; animal rows also go through uf_get_code_desc,
 * and address rows may call uf_get_addr_txt after their cursor is closed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__u_nvo_ci_portal : PBNonVisualObject
{
    /// <summary>
    /// Registered with the PowerBuilder runtime as an event-type function under its PowerBuilder
    /// name. It returns a new c__pr_assoc_details_list whose field_txt captions and assoc_details
    /// rows are read side by side. In the animal, address, process, debtor, property and theme
    /// sections, caption n heads the datan member of every row. For example, caption 1 "Control"
    /// heads data1, which holds the animal_ctr in the animal section.
    /// </summary>
    [PBFunction("uf_get_portal_assoc_details_name", PBModifier.None, PBFunctionType.Event)]
    public virtual c__pr_assoc_details_list uf_get_portal_assoc_details_name(c__pr_assoc_details_input a_params)
    {
        PBLong li_ctr = 0;
        // Row counter shared by all sections. It is incremented before each row is stored, so rows
        // land at assoc_details indexes 1, 2, 3 and so on. The section codes differ, so only one
        // section can run per call and no rows carry over from another section. The address
        // section resets it and reuses it as the index of its second loop.
        PBLong li_id = 0;
        // Copy of transobj.SQLCode taken after each fetch. A value of 0 means a row arrived. Any
        // other value, whether the end-of-data code or an error code, ends the fetch loop of the
        // section that is running.
        PBLong li_sqlcode = 0;
        PBLong li_theme_type = 0;
        PBLong li_item_ctr = 0;
        PBLong li_type_cd = 0;
        // Parallel arrays used only by the address section. Entry i of each array holds the
        // address_ctr and property_no of the i-th fetched address. This lets the output rows be
        // built in a second loop after the cursor has been closed.
        PBUnboundedLongArray la_address_ctr = new PBUnboundedLongArray();
        PBUnboundedLongArray la_property_no = new PBUnboundedLongArray();
        PBLong li_property_no = 0;
        PBLong li_address_ctr = 0;
        PBLong li_id_upper = 0;
        PBLong li_ram_process_ctr = 0;
        PBLong li_parent_ctr = 0;
        PBLong li_ram_year = 0;
        PBLong li_ram_number = 0;
        PBLong li_debtor_ctr = 0;
        PBLong li_terms_in_days = 0;
        PBLong li_bank_reference_no = 0;
        PBLong li_theme_ctr = 0;
        PBLong li_theme_no = 0;
        PBString ls_key = "";
        PBString ls_form_name = "";
        PBString ls_key_name = "";
        PBString ls_text1 = "";
        PBString ls_join_sql = "";
        PBString ls_type_key = "";
        PBString ls_subtype_cd = "";
        PBString ls_debtor_no = "";
        PBString ls_debtor_type = "";
        PBString ls_assessment_no = "";
        PBString ls_charge_balance = "";
        PBString ls_animal_class = "";
        PBString ls_animal_type = "";
        PBString ls_breed_desc = "";
        PBString ls_colour_desc = "";
        PBString ls_animal_name = "";
        PBString ls_gender = "";
        PBString ls_licence_no = "";
        PBString ls_disposal_desc = "";
        // Hold address_detail, locality_name and postcode in fetch order, at the same indexes as
        // la_address_ctr and la_property_no. Index i across all five arrays therefore describes
        // one fetched address.
        PBUnboundedStringArray la_address_text1 = new PBUnboundedStringArray();
        PBUnboundedStringArray la_address_text2 = new PBUnboundedStringArray();
        PBUnboundedStringArray la_address_text3 = new PBUnboundedStringArray();
        PBString ls_addr_text1 = "";
        PBString ls_addr_text2 = "";
        PBString ls_addr_text3 = "";
        PBString ls_primary_group = "";
        PBString ls_primary_category = "";
        PBString ls_ram_id = "";
        PBString ls_decision = "";
        PBString ls_status = "";
        PBString ls_credit_status = "";
        PBString ls_theme_type = "";
        PBString ls_theme_desc = "";
        PBString ls_synopsis = "";
        PBString ls_name_ctr = "";
        PBDate ld_date = new PBDate();
        // Set to a PowerBuilder null before any query runs. Its only reader is the c15 cursor in
        // the theme section, which binds it where the other date-bound sections bind ld_date.
        PBDate ld_null_date = new PBDate();
        // Debtor amounts are held with two decimal places. A null fetched into either one is
        // replaced with zero before it is formatted as currency.
        PBDecimal lc_credit_limit = new PBDecimal(0m, 2);
        PBDecimal lc_current_balance = new PBDecimal(0m, 2);
        // Result object created through the current session and returned at the end. If
        // ls_subtype_cd matches no section, it comes back with no captions and no rows. If a
        // section runs but its query returns nothing, it comes back with that section's captions
        // and no rows.
        c__pr_assoc_details_list la_lookup_list = (c__pr_assoc_details_list)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
        // One cursor variable per query. A call runs at most one section and one join direction,
        // so at most one of these is created, opened, drained and closed per call.
        DBCursor c1 = null;
        DBCursor c2 = null;
        DBCursor c11 = null;
        DBCursor c12 = null;
        DBCursor c5 = null;
        DBCursor c6 = null;
        DBCursor c7 = null;
        DBCursor c8 = null;
        DBCursor c13 = null;
        DBCursor c14 = null;
        DBCursor c17 = null;
        DBCursor c18 = null;
        DBCursor c15 = null;
        DBCursor c16 = null;

        ld_null_date.SetNull();
        // Of the inputs copied here, three steer the queries. type_text becomes the
        // association_type value bound into every query. type_key becomes ls_subtype_cd, which
        // picks the section. type_code becomes li_type_cd, which picks the join direction.
        ls_join_sql = a_params.type_text;
        ls_type_key = a_params.type_desc;
        li_theme_type = a_params.type_cnt;
        ls_subtype_cd = a_params.type_key;
        li_type_cd = a_params.type_code;
        ls_form_name = a_params.form_name;
        ls_key_name = a_params.key_name;
        // name_ctr is turned into text before it is bound. Each query therefore compares key1 or
        // key2 with a string; for example, a name_ctr of 1042 is bound as "1042".
        ls_name_ctr = PBSystemFunctions.String(a_params.name_ctr);
        li_id = 0;
        li_ctr = 0;
        // ld_date holds today's date and is bound into the date_ended test, so these queries match
        // associations with no end date or one after today.
        ld_date = PBSystemFunctions.Today();
        // The animal section accepts a lowercase or uppercase "a" directly. The later sections
        // compare Upper(ls_subtype_cd) with their own code. All the codes differ, so at most one
        // section's block runs for a given input.
        if ((ls_subtype_cd == "a" || ls_subtype_cd == "A"))
        {
            // Nine captions are written at indexes 1 to 9. Each assignment uses the index returned
            // by Extend, so the array holds that slot before the caption is stored in it.
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(1)] = "Control";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(2)] = "Animal Class";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(3)] = "Animal Type";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(4)] = "Animal Breed";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(5)] = "Animal Colour";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(6)] = "Animal Name";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(7)] = "Gender";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(8)] = "Licence No";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(9)] = "Status";
            // A type_code of 1 or 2 treats name_ctr as the key1 side of the association, so the
            // animal is joined on key2. Any other value, including 0 or a null code, goes to the
            // else branch, where the query swaps key1 and key2.
            if (((li_type_cd == 1) || (li_type_cd == 2)))
            {
                // The SQL text is split into four fragments, and the three bound values fill the
                // gaps in order. ld_date goes after "date_ended >", ls_name_ctr after "key1 =",
                // and ls_join_sql after "association_type =". The query returns only animals whose
                // disposal_desc is Active or Moved.
                c1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,   aniMaster.disposal_desc    From aniMaster (NOLOCK)   join nucAssociation (NOLOCK)on aniMaster.animal_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    and aniMaster.disposal_desc in ('Active','Moved')   "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c1 == null))
                {
                    c1 = new DBCursor("__DBVARPrefix_c1", new string[]{"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,   aniMaster.disposal_desc    From aniMaster (NOLOCK)   join nucAssociation (NOLOCK)on aniMaster.animal_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    and aniMaster.disposal_desc in ('Active','Moved')   "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                // Opening runs the query on transobj. The loop that follows depends on each fetch
                // setting transobj.SQLCode.
                PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
                // Reset to 0 so the while test passes and at least one fetch runs.
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    // The fetch writes the current row into this array in select-list order, using
                    // the PBDataType list: one Long, then eight Strings. So animal_ctr lands in
                    // li_item_ctr, and animal_class through disposal_desc land in the eight string
                    // locals. The array is rebuilt on each pass, and its entries are copied back
                    // into the locals below.
                    IPBValue[] la_values = new IPBValue[]{li_item_ctr, ls_animal_class, ls_animal_type, ls_breed_desc, ls_colour_desc, ls_animal_name, ls_gender, ls_licence_no, ls_disposal_desc};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, la_values);
                    li_item_ctr = (PBLong)la_values[0];
                    ls_animal_class = (PBString)la_values[1];
                    ls_animal_type = (PBString)la_values[2];
                    ls_breed_desc = (PBString)la_values[3];
                    ls_colour_desc = (PBString)la_values[4];
                    ls_animal_name = (PBString)la_values[5];
                    ls_gender = (PBString)la_values[6];
                    ls_licence_no = (PBString)la_values[7];
                    ls_disposal_desc = (PBString)la_values[8];
                    // Read straight after the fetch. Only a code of 0 lets the values just copied
                    // into the locals be stored as a row.
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        // li_id advances only for rows that were actually fetched. After n rows,
                        // assoc_details holds indexes 1 to n with no gaps.
                        li_id++;
                        // Each null column becomes an empty string. This gives every data field a
                        // string value and passes non-null codes to uf_get_code_desc.
                        if (PBSystemFunctions.IsNull(ls_animal_class))
                        {
                            ls_animal_class = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_animal_type))
                        {
                            ls_animal_type = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_breed_desc))
                        {
                            ls_breed_desc = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_colour_desc))
                        {
                            ls_colour_desc = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_animal_name))
                        {
                            ls_animal_name = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_gender))
                        {
                            ls_gender = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_licence_no))
                        {
                            ls_licence_no = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_disposal_desc))
                        {
                            ls_disposal_desc = "";
                        }

                        // data1 is animal_ctr as text, so animal 88 gives "88". For data2, data4
                        // and data5, the class, breed and colour codes are passed to
                        // uf_get_code_desc with a code-table key, and its return value is stored.
                        // Type, name, gender, licence number and disposal status are stored as
                        // fetched.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_item_ctr);
                        ls_text1 = uf_get_code_desc("#anicls", ls_animal_class);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_text1;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = ls_animal_type;
                        ls_text1 = uf_get_code_desc("#anibrd", ls_breed_desc);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_text1;
                        ls_text1 = uf_get_code_desc("#aniclr", ls_colour_desc);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_text1;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data6 = ls_animal_name;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data7 = ls_gender;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data8 = ls_licence_no;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data9 = ls_disposal_desc;
                    }

                }

                // Closed once the loop ends, whether it stopped at end of data or on an error
                // code. Rows stored before that point stay in the list.
                PBSQL.Close(PBSession.CurrentSession.rtthis, c1);
            }
            else
            {
                // Mirror of the key1 query. The animal is joined on key1, and name_ctr is matched
                // against key2, with the same three values bound in the same order.
                c2 = new DBCursor("__DBVARPrefix_c2", new string[]{"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,   aniMaster.disposal_desc    From aniMaster (NOLOCK)   join nucAssociation (NOLOCK)on aniMaster.animal_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    and aniMaster.disposal_desc in ('Active','Moved')   "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c2 == null))
                {
                    c2 = new DBCursor("__DBVARPrefix_c2", new string[]{"   Select aniMaster.animal_ctr,aniMaster.animal_class,aniMaster.animal_type,aniMaster.breed_desc,   aniMaster.colour_desc,aniMaster.animal_name,aniMaster.gender,aniMaster.licence_no,   aniMaster.disposal_desc    From aniMaster (NOLOCK)   join nucAssociation (NOLOCK)on aniMaster.animal_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    and aniMaster.disposal_desc in ('Active','Moved')   "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c2);
                li_sqlcode = 0;
                // Uses the same fetch, null handling and row layout as the key1 branch. Both
                // directions produce the same data1 to data9 columns.
                while ((li_sqlcode == 0))
                {
                    IPBValue[] la_values = new IPBValue[]{li_item_ctr, ls_animal_class, ls_animal_type, ls_breed_desc, ls_colour_desc, ls_animal_name, ls_gender, ls_licence_no, ls_disposal_desc};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c2, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.String}, la_values);
                    li_item_ctr = (PBLong)la_values[0];
                    ls_animal_class = (PBString)la_values[1];
                    ls_animal_type = (PBString)la_values[2];
                    ls_breed_desc = (PBString)la_values[3];
                    ls_colour_desc = (PBString)la_values[4];
                    ls_animal_name = (PBString)la_values[5];
                    ls_gender = (PBString)la_values[6];
                    ls_licence_no = (PBString)la_values[7];
                    ls_disposal_desc = (PBString)la_values[8];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_animal_class))
                        {
                            ls_animal_class = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_animal_type))
                        {
                            ls_animal_type = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_breed_desc))
                        {
                            ls_breed_desc = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_colour_desc))
                        {
                            ls_colour_desc = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_animal_name))
                        {
                            ls_animal_name = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_gender))
                        {
                            ls_gender = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_licence_no))
                        {
                            ls_licence_no = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_disposal_desc))
                        {
                            ls_disposal_desc = "";
                        }

                        // Writes the row at index li_id. For example, the third animal fetched
                        // fills assoc_details[3] from data1 through data9.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_item_ctr);
                        ls_text1 = uf_get_code_desc("#anicls", ls_animal_class);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_text1;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = ls_animal_type;
                        ls_text1 = uf_get_code_desc("#anibrd", ls_breed_desc);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_text1;
                        ls_text1 = uf_get_code_desc("#aniclr", ls_colour_desc);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_text1;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data6 = ls_animal_name;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data7 = ls_gender;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data8 = ls_licence_no;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data9 = ls_disposal_desc;
                    }

                }

                // The cursor is closed only here, after the loop. Rows stored before a nonzero
                // SQLCode stay in the result.
                PBSQL.Close(PBSession.CurrentSession.rtthis, c2);
            }

        }

        // The address section runs in two passes. The cursor loop only copies each row into the
        // la_address arrays. A second loop after the cursor is closed fills assoc_details and
        // calls uf_get_addr_txt for rows that have a property number, so that call never runs
        // while the cursor is open.
        if ((PBSystemFunctions.Upper(ls_subtype_cd) == "ADDR"))
        {
            // Caption 1 heads the property number in data1, caption 2 the address text in data2,
            // and caption 3 the address_ctr in data3.
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(1)] = "Property No";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(2)] = "Address Detail";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(3)] = "Address Ctr";
            if (((li_type_cd == 1) || (li_type_cd == 2)))
            {
                // Selects address_ctr, property_no, address_detail, locality_name and postcode,
                // joining nucAddress on key2 when name_ctr is the key1 side. ld_date, ls_name_ctr
                // and ls_join_sql are bound in that order, as in the animal query.
                c11 = new DBCursor("__DBVARPrefix_c11", new string[]{"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress (NOLOCK)   join nucAssociation (NOLOCK)on nucAddress.address_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c11 == null))
                {
                    c11 = new DBCursor("__DBVARPrefix_c11", new string[]{"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress (NOLOCK)   join nucAssociation (NOLOCK)on nucAddress.address_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c11);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    // The fetch types are Long, Long, String, String, String in select-list order.
                    // property_no lands in li_property_no, and the three text columns land in
                    // ls_addr_text1 to ls_addr_text3.
                    IPBValue[] la_values = new IPBValue[]{li_address_ctr, li_property_no, ls_addr_text1, ls_addr_text2, ls_addr_text3};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c11, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String}, la_values);
                    li_address_ctr = (PBLong)la_values[0];
                    li_property_no = (PBLong)la_values[1];
                    ls_addr_text1 = (PBString)la_values[2];
                    ls_addr_text2 = (PBString)la_values[3];
                    ls_addr_text3 = (PBString)la_values[4];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        // Each fetched row is stored at the same index li_id in all five arrays.
                        // In this section, entry i across them always describes one address.
                        li_id++;
                        la_address_ctr[la_address_ctr.Extend(li_id)] = li_address_ctr;
                        la_property_no[la_property_no.Extend(li_id)] = li_property_no;
                        la_address_text1[la_address_text1.Extend(li_id)] = ls_addr_text1;
                        la_address_text2[la_address_text2.Extend(li_id)] = ls_addr_text2;
                        la_address_text3[la_address_text3.Extend(li_id)] = ls_addr_text3;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c11);
            }
            else
            {
                // Mirror of the key1 address query. The address is joined on key1, and name_ctr is
                // matched against key2.
                c12 = new DBCursor("__DBVARPrefix_c12", new string[]{"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress (NOLOCK)   join nucAssociation (NOLOCK)on nucAddress.address_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c12 == null))
                {
                    c12 = new DBCursor("__DBVARPrefix_c12", new string[]{"   Select nucAddress.address_ctr,nucAddress.property_no,nucAddress.address_detail,nucAddress.locality_name,nucAddress.postcode    From nucAddress (NOLOCK)   join nucAssociation (NOLOCK)on nucAddress.address_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c12);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    IPBValue[] la_values = new IPBValue[]{li_address_ctr, li_property_no, ls_addr_text1, ls_addr_text2, ls_addr_text3};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c12, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String}, la_values);
                    li_address_ctr = (PBLong)la_values[0];
                    li_property_no = (PBLong)la_values[1];
                    ls_addr_text1 = (PBString)la_values[2];
                    ls_addr_text2 = (PBString)la_values[3];
                    ls_addr_text3 = (PBString)la_values[4];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        // Fills the same five arrays as the key1 branch, so the second loop below
                        // works the same way for either direction.
                        li_id++;
                        la_address_ctr[la_address_ctr.Extend(li_id)] = li_address_ctr;
                        la_property_no[la_property_no.Extend(li_id)] = li_property_no;
                        la_address_text1[la_address_text1.Extend(li_id)] = ls_addr_text1;
                        la_address_text2[la_address_text2.Extend(li_id)] = ls_addr_text2;
                        la_address_text3[la_address_text3.Extend(li_id)] = ls_addr_text3;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c12);
            }

            // The upper bound of la_address_ctr equals the number of addresses stored, because
            // li_id ran from 1 with no gaps. With no rows it is 0, and the loop below does not
            // run.
            li_id_upper = PBSystemFunctions.UpperBound(la_address_ctr);
            // li_id is reset and reused as the index of the second pass. Output row i is therefore
            // built from stored address i.
            li_id = 0;
            while ((li_id < li_id_upper))
            {
                // Incrementing first makes the index run from 1 to li_id_upper, which matches
                // PowerBuilder's 1-based arrays.
                li_id += 1;
                li_address_ctr = la_address_ctr[li_id];
                // data3 is set for every address. data1 is set only in the else branch, so a row
                // without a positive property number keeps data1 unassigned.
                la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = PBSystemFunctions.String(li_address_ctr);
                li_property_no = la_property_no[li_id];
                // A null, zero or negative property_no means the address text is built from the
                // fetched columns instead of from uf_get_addr_txt. For example, property_no 0
                // takes this branch, while property_no 1204 takes the else branch.
                if (PBSystemFunctions.IsNull(li_property_no) || li_property_no <= 0)
                {
                    ls_addr_text1 = la_address_text1[li_id];
                    ls_addr_text2 = la_address_text2[li_id];
                    // Null locality and postcode values become empty strings before the three
                    // parts are joined.
                    if (PBSystemFunctions.IsNull(ls_addr_text2))
                    {
                        ls_addr_text2 = "";
                    }

                    ls_addr_text3 = la_address_text3[li_id];
                    if (PBSystemFunctions.IsNull(ls_addr_text3))
                    {
                        ls_addr_text3 = "";
                    }

                    // Joins detail, locality and postcode with single spaces, then trims only the
                    // ends. For example, "12 Main St", a null locality and "3000" give "12 Main St
                    // 3000", keeping two inner spaces.
                    ls_text1 = PBSystemFunctions.Trim(ls_addr_text1 + new PBString(" ") + ls_addr_text2 + new PBString(" ") + ls_addr_text3);
                    la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_text1;
                }
                else
                {
                    // With a positive property number, data1 holds that number as text. data2
                    // comes from uf_get_addr_txt for the address_ctr rather than from the fetched
                    // text columns.
                    la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_property_no);
                    ls_addr_text1 = uf_get_addr_txt(li_address_ctr);
                    la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_addr_text1;
                }

            }

        }

        // Lists application processes from ramApplicationProcess, joined on ram_process_ctr. The
        // nine captions head data1 to data9 in select-list order.
        if ((PBSystemFunctions.Upper(ls_subtype_cd) == "RAMAP"))
        {
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(1)] = "Process Ctr";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(2)] = "Parent Ctr";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(3)] = "Primary Group";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(4)] = "Primary Category";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(5)] = "Ram Id";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(6)] = "Year";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(7)] = "Ram No.";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(8)] = "Decision";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(9)] = "Status";
            if (((li_type_cd == 1) || (li_type_cd == 2)))
            {
                // Joins on key2 when name_ctr is the key1 side. Like the animal and address
                // queries, it binds ld_date, ls_name_ctr and ls_join_sql into the three gaps.
                c5 = new DBCursor("__DBVARPrefix_c5", new string[]{"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess (NOLOCK)   join nucAssociation (NOLOCK)on ramApplicationProcess.ram_process_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c5 == null))
                {
                    c5 = new DBCursor("__DBVARPrefix_c5", new string[]{"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess (NOLOCK)   join nucAssociation (NOLOCK)on ramApplicationProcess.ram_process_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c5);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    // The fetch types mix Long and String in select-list order. Process ctr,
                    // parent ctr, year and number are Longs and are converted to text when stored.
                    // Group, category, ram_id, decision and status are Strings.
                    IPBValue[] la_values = new IPBValue[]{li_ram_process_ctr, li_parent_ctr, ls_primary_group, ls_primary_category, ls_ram_id, li_ram_year, li_ram_number, ls_decision, ls_status};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c5, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String}, la_values);
                    li_ram_process_ctr = (PBLong)la_values[0];
                    li_parent_ctr = (PBLong)la_values[1];
                    ls_primary_group = (PBString)la_values[2];
                    ls_primary_category = (PBString)la_values[3];
                    ls_ram_id = (PBString)la_values[4];
                    li_ram_year = (PBLong)la_values[5];
                    li_ram_number = (PBLong)la_values[6];
                    ls_decision = (PBString)la_values[7];
                    ls_status = (PBString)la_values[8];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        li_id++;
                        // Only the five string columns are replaced with an empty string when
                        // null. The four Long columns are passed to String() as fetched.
                        if (PBSystemFunctions.IsNull(ls_primary_group))
                        {
                            ls_primary_group = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_primary_category))
                        {
                            ls_primary_category = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_ram_id))
                        {
                            ls_ram_id = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_decision))
                        {
                            ls_decision = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = "";
                        }

                        // For example, process 5531 with parent 5530 gives data1 "5531" and data2
                        // "5530". data3 to data9 follow the caption order: group, category,
                        // ram_id, year, number, decision, status.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_ram_process_ctr);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = PBSystemFunctions.String(li_parent_ctr);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = ls_primary_group;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_primary_category;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_ram_id;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data6 = PBSystemFunctions.String(li_ram_year);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data7 = PBSystemFunctions.String(li_ram_number);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data8 = ls_decision;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data9 = ls_status;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c5);
            }
            else
            {
                // Mirror of the key1 process query. The process is joined on key1, and name_ctr is
                // matched against key2.
                c6 = new DBCursor("__DBVARPrefix_c6", new string[]{"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess (NOLOCK)   join nucAssociation (NOLOCK)on ramApplicationProcess.ram_process_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c6 == null))
                {
                    c6 = new DBCursor("__DBVARPrefix_c6", new string[]{"   Select ramApplicationProcess.ram_process_ctr,ramApplicationProcess.ram_parent_ctr,ramApplicationProcess.ram_primary_group,   ramApplicationProcess.ram_primary_category,ramApplicationProcess.ram_id,ramApplicationProcess.ram_year,   ramApplicationProcess.ram_number,ramApplicationProcess.decision,ramApplicationProcess.status    From ramApplicationProcess (NOLOCK)   join nucAssociation (NOLOCK)on ramApplicationProcess.ram_process_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c6);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    IPBValue[] la_values = new IPBValue[]{li_ram_process_ctr, li_parent_ctr, ls_primary_group, ls_primary_category, ls_ram_id, li_ram_year, li_ram_number, ls_decision, ls_status};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c6, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Long,PBDataType.String,PBDataType.String}, la_values);
                    li_ram_process_ctr = (PBLong)la_values[0];
                    li_parent_ctr = (PBLong)la_values[1];
                    ls_primary_group = (PBString)la_values[2];
                    ls_primary_category = (PBString)la_values[3];
                    ls_ram_id = (PBString)la_values[4];
                    li_ram_year = (PBLong)la_values[5];
                    li_ram_number = (PBLong)la_values[6];
                    ls_decision = (PBString)la_values[7];
                    ls_status = (PBString)la_values[8];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        // Uses the same null handling and row layout as the key1 branch, so both
                        // directions fill data1 to data9 in the same way.
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_primary_group))
                        {
                            ls_primary_group = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_primary_category))
                        {
                            ls_primary_category = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_ram_id))
                        {
                            ls_ram_id = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_decision))
                        {
                            ls_decision = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = "";
                        }

                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_ram_process_ctr);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = PBSystemFunctions.String(li_parent_ctr);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = ls_primary_group;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_primary_category;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_ram_id;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data6 = PBSystemFunctions.String(li_ram_year);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data7 = PBSystemFunctions.String(li_ram_number);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data8 = ls_decision;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data9 = ls_status;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c6);
            }

        }

        // Lists debtor accounts from debAccount, joined on debtor_ctr. The seven captions head
        // data1 to data7 in select-list order.
        if ((PBSystemFunctions.Upper(ls_subtype_cd) == "DEBTORS"))
        {
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(1)] = "Debtor Ctr";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(2)] = "Debtor No";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(3)] = "Debtor Type";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(4)] = "Credit Status";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(5)] = "Term In Days";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(6)] = "Credit Limit";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(7)] = "Current Balance";
            if (((li_type_cd == 1) || (li_type_cd == 2)))
            {
                // Joins on key2 when name_ctr is the key1 side, with ld_date, ls_name_ctr and
                // ls_join_sql bound in that order.
                c7 = new DBCursor("__DBVARPrefix_c7", new string[]{"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount (NOLOCK)   join nucAssociation (NOLOCK)on debAccount.debtor_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c7 == null))
                {
                    c7 = new DBCursor("__DBVARPrefix_c7", new string[]{"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount (NOLOCK)   join nucAssociation (NOLOCK)on debAccount.debtor_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c7);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    // The fetch types are Long, String, String, String, Long, Decimal, Decimal.
                    // Credit limit and current balance therefore arrive as decimals and are
                    // formatted as text when stored.
                    IPBValue[] la_values = new IPBValue[]{li_debtor_ctr, ls_debtor_no, ls_debtor_type, ls_credit_status, li_terms_in_days, lc_credit_limit, lc_current_balance};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c7, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Decimal,PBDataType.Decimal}, la_values);
                    li_debtor_ctr = (PBLong)la_values[0];
                    ls_debtor_no = (PBString)la_values[1];
                    ls_debtor_type = (PBString)la_values[2];
                    ls_credit_status = (PBString)la_values[3];
                    li_terms_in_days = (PBLong)la_values[4];
                    lc_credit_limit = (PBDecimal)la_values[5];
                    lc_current_balance = (PBDecimal)la_values[6];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_debtor_no))
                        {
                            ls_debtor_no = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_debtor_type))
                        {
                            ls_debtor_type = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_credit_status))
                        {
                            ls_credit_status = "";
                        }

                        // Null amounts become zero before formatting, so data6 and data7 show
                        // "$0.00" rather than being left without a value.
                        if (PBSystemFunctions.IsNull(lc_credit_limit))
                        {
                            lc_credit_limit.AssignFrom(new PBDecimal(0));
                        }

                        if (PBSystemFunctions.IsNull(lc_current_balance))
                        {
                            lc_current_balance.AssignFrom(new PBDecimal(0));
                        }

                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_debtor_ctr);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_debtor_no;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = ls_debtor_type;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_credit_status;
                        // terms_in_days is stored as plain text; for example, 30 becomes "30".
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = PBSystemFunctions.String(li_terms_in_days);
                        // The mask adds a dollar sign, thousands separators and two decimal
                        // places. A credit_limit of 1234.5 becomes "$1,234.50", and zero becomes
                        // "$0.00".
                        ls_text1 = PBSystemFunctions.String(lc_credit_limit, "$#,##0.00");
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data6 = ls_text1;
                        ls_text1 = PBSystemFunctions.String(lc_current_balance, "$#,##0.00");
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data7 = ls_text1;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c7);
            }
            else
            {
                // Mirror of the key1 debtor query. The account is joined on key1, and name_ctr is
                // matched against key2.
                c8 = new DBCursor("__DBVARPrefix_c8", new string[]{"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount (NOLOCK)   join nucAssociation (NOLOCK)on debAccount.debtor_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c8 == null))
                {
                    c8 = new DBCursor("__DBVARPrefix_c8", new string[]{"   Select debAccount.debtor_ctr,debAccount.debtor_no,debAccount.debtor_type,debAccount.credit_status,   debAccount.terms_in_days,debAccount.credit_limit,debAccount.current_balance    From debAccount (NOLOCK)   join nucAssociation (NOLOCK)on debAccount.debtor_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c8);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    IPBValue[] la_values = new IPBValue[]{li_debtor_ctr, ls_debtor_no, ls_debtor_type, ls_credit_status, li_terms_in_days, lc_credit_limit, lc_current_balance};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c8, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.Decimal,PBDataType.Decimal}, la_values);
                    li_debtor_ctr = (PBLong)la_values[0];
                    ls_debtor_no = (PBString)la_values[1];
                    ls_debtor_type = (PBString)la_values[2];
                    ls_credit_status = (PBString)la_values[3];
                    li_terms_in_days = (PBLong)la_values[4];
                    lc_credit_limit = (PBDecimal)la_values[5];
                    lc_current_balance = (PBDecimal)la_values[6];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        // Uses the same null handling and currency formatting as the key1 branch,
                        // so both directions fill data1 to data7 in the same way.
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_debtor_no))
                        {
                            ls_debtor_no = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_debtor_type))
                        {
                            ls_debtor_type = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_credit_status))
                        {
                            ls_credit_status = "";
                        }

                        if (PBSystemFunctions.IsNull(lc_credit_limit))
                        {
                            lc_credit_limit.AssignFrom(new PBDecimal(0));
                        }

                        if (PBSystemFunctions.IsNull(lc_current_balance))
                        {
                            lc_current_balance.AssignFrom(new PBDecimal(0));
                        }

                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_debtor_ctr);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_debtor_no;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = ls_debtor_type;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_credit_status;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = PBSystemFunctions.String(li_terms_in_days);
                        ls_text1 = PBSystemFunctions.String(lc_credit_limit, "$#,##0.00");
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data6 = ls_text1;
                        ls_text1 = PBSystemFunctions.String(lc_current_balance, "$#,##0.00");
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data7 = ls_text1;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c8);
            }

        }

        // Lists properties from nucProperty, joined on property_no. Here the date test calls the
        // server's getdate() instead of using a bound date. Only ls_name_ctr and ls_join_sql are
        // bound, into the two gaps between three fragments.
        if ((PBSystemFunctions.Upper(ls_subtype_cd) == "PR"))
        {
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(1)] = "Property No";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(2)] = "Assessment No";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(3)] = "Bank Ref No";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(4)] = "Charge Balance";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(5)] = "Status";
            if (((li_type_cd == 1) || (li_type_cd == 2)))
            {
                // Joins on key2 when name_ctr is the key1 side. Unlike the ld_date comparisons in
                // earlier sections, the cutoff comes from the database server's clock.
                c13 = new DBCursor("__DBVARPrefix_c13", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                if ((c13 == null))
                {
                    c13 = new DBCursor("__DBVARPrefix_c13", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c13);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    // The select list puts status before charge_balance, and the fetch types Long,
                    // String, Long, String, String follow that order. charge_balance is read as a
                    // string and stored without formatting.
                    IPBValue[] la_values = new IPBValue[]{li_property_no, ls_assessment_no, li_bank_reference_no, ls_status, ls_charge_balance};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c13, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String}, la_values);
                    li_property_no = (PBLong)la_values[0];
                    ls_assessment_no = (PBString)la_values[1];
                    li_bank_reference_no = (PBLong)la_values[2];
                    ls_status = (PBString)la_values[3];
                    ls_charge_balance = (PBString)la_values[4];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        // Only assessment_no, status and charge_balance are replaced with an empty
                        // string when null. property_no and bank_reference_no are converted as
                        // fetched.
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_assessment_no))
                        {
                            ls_assessment_no = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_charge_balance))
                        {
                            ls_charge_balance = "";
                        }

                        // Rows are stored in caption order rather than select order. The charge
                        // balance goes to data4 and the status to data5.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_property_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_assessment_no;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = PBSystemFunctions.String(li_bank_reference_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_charge_balance;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_status;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c13);
            }
            else
            {
                // Mirror of the key1 property query. The property is joined on key1, and name_ctr
                // is matched against key2, with getdate() as the cutoff.
                c14 = new DBCursor("__DBVARPrefix_c14", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                if ((c14 == null))
                {
                    c14 = new DBCursor("__DBVARPrefix_c14", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c14);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    IPBValue[] la_values = new IPBValue[]{li_property_no, ls_assessment_no, li_bank_reference_no, ls_status, ls_charge_balance};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c14, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String}, la_values);
                    li_property_no = (PBLong)la_values[0];
                    ls_assessment_no = (PBString)la_values[1];
                    li_bank_reference_no = (PBLong)la_values[2];
                    ls_status = (PBString)la_values[3];
                    ls_charge_balance = (PBString)la_values[4];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_assessment_no))
                        {
                            ls_assessment_no = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_charge_balance))
                        {
                            ls_charge_balance = "";
                        }

                        // Uses the same layout as the key1 branch. Property number, assessment
                        // number and bank reference fill data1 to data3, then charge balance and
                        // status fill data4 and data5.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_property_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_assessment_no;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = PBSystemFunctions.String(li_bank_reference_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_charge_balance;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_status;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c14);
            }

        }

        // Runs the same nucProperty query, fetch and row layout as the property section, under
        // this section's own eight captions.
        if ((PBSystemFunctions.Upper(ls_subtype_cd) == "SPECRATES"))
        {
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(1)] = "Property No";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(2)] = "Basic Units";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(3)] = "Estimate Cost";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(4)] = "Actual Cost";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(5)] = "Principal Amt";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(6)] = "Interest Amt";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(7)] = "Installment Amt";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(8)] = "Additional Charges";
            if (((li_type_cd == 1) || (li_type_cd == 2)))
            {
                // Uses the same SQL as the property cursor for the key1 side, with getdate() as
                // the cutoff and two bound values.
                c17 = new DBCursor("__DBVARPrefix_c17", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                if ((c17 == null))
                {
                    c17 = new DBCursor("__DBVARPrefix_c17", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c17);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    IPBValue[] la_values = new IPBValue[]{li_property_no, ls_assessment_no, li_bank_reference_no, ls_status, ls_charge_balance};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c17, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String}, la_values);
                    li_property_no = (PBLong)la_values[0];
                    ls_assessment_no = (PBString)la_values[1];
                    li_bank_reference_no = (PBLong)la_values[2];
                    ls_status = (PBString)la_values[3];
                    ls_charge_balance = (PBString)la_values[4];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_assessment_no))
                        {
                            ls_assessment_no = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_charge_balance))
                        {
                            ls_charge_balance = "";
                        }

                        // Fills data1 to data5 in the same order as the property section: property
                        // number, assessment number, bank reference, charge balance and status.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_property_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_assessment_no;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = PBSystemFunctions.String(li_bank_reference_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_charge_balance;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_status;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c17);
            }
            else
            {
                // Mirror of the key1 query for this section. The property is joined on key1, and
                // name_ctr is matched against key2.
                c18 = new DBCursor("__DBVARPrefix_c18", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                if ((c18 == null))
                {
                    c18 = new DBCursor("__DBVARPrefix_c18", new string[]{"   Select nucProperty.property_no,nucProperty.assessment_no,nucProperty.bank_reference_no,nucProperty.status,nucProperty.charge_balance    From nucProperty (NOLOCK)   join nucAssociation (NOLOCK)on nucProperty.property_no = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                }

                PBSQL.Open(PBSession.CurrentSession.rtthis, c18);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    IPBValue[] la_values = new IPBValue[]{li_property_no, ls_assessment_no, li_bank_reference_no, ls_status, ls_charge_balance};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c18, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String}, la_values);
                    li_property_no = (PBLong)la_values[0];
                    ls_assessment_no = (PBString)la_values[1];
                    li_bank_reference_no = (PBLong)la_values[2];
                    ls_status = (PBString)la_values[3];
                    ls_charge_balance = (PBString)la_values[4];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_assessment_no))
                        {
                            ls_assessment_no = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_charge_balance))
                        {
                            ls_charge_balance = "";
                        }

                        // Uses the same five-field row layout as the key1 branch of this section
                        // and as the property section.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_property_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_assessment_no;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = PBSystemFunctions.String(li_bank_reference_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_charge_balance;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_status;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c18);
            }

        }

        // Lists themes from nucTheme, joined on theme_ctr. theme_ctr serves as the join key, while
        // data1 carries theme_no, matching the "Theme No" caption.
        if ((PBSystemFunctions.Upper(ls_subtype_cd) == "NUCTHEME"))
        {
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(1)] = "Theme No";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(2)] = "Theme Type";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(3)] = "Theme Desc";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(4)] = "Status";
            la_lookup_list.field_txt[la_lookup_list.field_txt.Extend(5)] = "Synopsis";
            if (((li_type_cd == 1) || (li_type_cd == 2)))
            {
                // The bound values here are ld_null_date, ls_name_ctr and the association type, in
                // that order.
                c15 = new DBCursor("__DBVARPrefix_c15", new string[]{"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme (NOLOCK)   join nucAssociation (NOLOCK)on nucTheme.theme_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_null_date, ls_name_ctr, ls_join_sql}, transobj);
                if ((c15 == null))
                {
                    c15 = new DBCursor("__DBVARPrefix_c15", new string[]{"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme (NOLOCK)   join nucAssociation (NOLOCK)on nucTheme.theme_ctr = nucAssociation.key2    where (nucAssociation.date_ended is null or nucAssociation.date_ended > ", ")   and nucAssociation.key1 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ld_null_date, ls_name_ctr, ls_join_sql}, transobj);
                }

                // Opens c15 with the values bound in the order the existing comment gives. The
                // loop below fetches until SQLCode is nonzero.
                PBSQL.Open(PBSession.CurrentSession.rtthis, c15);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    // The fetch types are Long, String, String, Long, String, String in
                    // select-list order. theme_ctr lands in li_theme_ctr, and theme_no lands in
                    // li_theme_no.
                    IPBValue[] la_values = new IPBValue[]{li_theme_ctr, ls_theme_type, ls_theme_desc, li_theme_no, ls_status, ls_synopsis};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c15, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String}, la_values);
                    li_theme_ctr = (PBLong)la_values[0];
                    ls_theme_type = (PBString)la_values[1];
                    ls_theme_desc = (PBString)la_values[2];
                    li_theme_no = (PBLong)la_values[3];
                    ls_status = (PBString)la_values[4];
                    ls_synopsis = (PBString)la_values[5];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        // The four string columns become empty strings when null. theme_no is
                        // converted to text as fetched.
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_theme_type))
                        {
                            ls_theme_type = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_theme_desc))
                        {
                            ls_theme_desc = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_synopsis))
                        {
                            ls_synopsis = "";
                        }

                        // For example, a theme numbered 17 gives data1 "17". Type, description,
                        // status and synopsis follow as data2 to data5, matching the captions.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_theme_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_theme_type;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = ls_theme_desc;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_status;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_synopsis;
                    }

                }

                // Closed after the loop ends, on either the end-of-data code or an error code.
                // Rows stored up to then are kept.
                PBSQL.Close(PBSession.CurrentSession.rtthis, c15);
            }
            else
            {
                // This cursor compares date_ended with getdate() and binds only ls_name_ctr and the
                // association type.
                c16 = new DBCursor("__DBVARPrefix_c16", new string[]{"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme (NOLOCK)   join nucAssociation (NOLOCK)on nucTheme.theme_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                if ((c16 == null))
                {
                    c16 = new DBCursor("__DBVARPrefix_c16", new string[]{"   Select nucTheme.theme_ctr,nucTheme.theme_type,nucTheme.theme_desc,nucTheme.theme_no,nucTheme.status,nucTheme.synopsis    From nucTheme (NOLOCK)   join nucAssociation (NOLOCK)on nucTheme.theme_ctr = nucAssociation.key1    where (nucAssociation.date_ended is null or nucAssociation.date_ended > getdate ())   and nucAssociation.key2 = ", "    and nucAssociation.association_type = ", "    "}, new IPBValue[]{ls_name_ctr, ls_join_sql}, transobj);
                }

                // Mirror of the key1 theme query. The theme is joined on key1, and name_ctr is
                // matched against key2.
                PBSQL.Open(PBSession.CurrentSession.rtthis, c16);
                li_sqlcode = 0;
                while ((li_sqlcode == 0))
                {
                    IPBValue[] la_values = new IPBValue[]{li_theme_ctr, ls_theme_type, ls_theme_desc, li_theme_no, ls_status, ls_synopsis};
                    PBSQL.Fetch(PBSession.CurrentSession.rtthis, c16, new DBStatement(new DBOutputVarInfo[]{new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false),new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[]{PBDataType.Long,PBDataType.String,PBDataType.String,PBDataType.Long,PBDataType.String,PBDataType.String}, la_values);
                    li_theme_ctr = (PBLong)la_values[0];
                    ls_theme_type = (PBString)la_values[1];
                    ls_theme_desc = (PBString)la_values[2];
                    li_theme_no = (PBLong)la_values[3];
                    ls_status = (PBString)la_values[4];
                    ls_synopsis = (PBString)la_values[5];
                    li_sqlcode = transobj.SQLCode;
                    if ((li_sqlcode == 0))
                    {
                        li_id++;
                        if (PBSystemFunctions.IsNull(ls_theme_type))
                        {
                            ls_theme_type = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_theme_desc))
                        {
                            ls_theme_desc = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_status))
                        {
                            ls_status = "";
                        }

                        if (PBSystemFunctions.IsNull(ls_synopsis))
                        {
                            ls_synopsis = "";
                        }

                        // Uses the same null handling and five-field layout as the key1 branch, so
                        // both directions yield the same data1 to data5 columns.
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data1 = PBSystemFunctions.String(li_theme_no);
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data2 = ls_theme_type;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data3 = ls_theme_desc;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data4 = ls_status;
                        la_lookup_list.assoc_details[la_lookup_list.assoc_details.Extend(li_id)].data5 = ls_synopsis;
                    }

                }

                PBSQL.Close(PBSession.CurrentSession.rtthis, c16);
            }

        }

        // Returns the instance created at the start, with field_txt and assoc_details filled by
        // whichever section ran. If no section matched ls_subtype_cd, both are empty.
        return la_lookup_list;
    }
}
