/*
 * Builds a three-column list of notice headers for one record: each row holds a notice code, its
 * print date and a print status. Both methods use the same steps, and differ only in the filter.
 * One reads 'Debtors' notices for a name counter, the other reads 'Rates' notices for a table
 * number taken from the property number. Each method fills the headings "Type", "Date" and
 * "Status", opens a cursor and fetches until SQLCode is no longer zero. It then closes the cursor
 * and returns the list, which may have headings and no rows.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

    public partial class c__u_nvo_ci_portal : PBNonVisualObject
    {
        /// <summary>
        /// Lists 'Debtors' notices for a_params.name_ctr, newest print date first. Of the input
        /// fields, only name_ctr affects the query.
        /// </summary>
        [PBFunctionAttribute("uf_get_ci_notice_details_name", 0, PBFunctionType.Function)]
        public virtual c__pr_assoc_details_list uf_get_ci_notice_details_name(c__pr_assoc_details_input a_params)
        {
            // Local variable declarations
            PBLong li_rows = PBLong.DefaultValue;
            PBLong li_cnt = PBLong.DefaultValue;
            PBLong li_ctr = PBLong.DefaultValue;
            PBLong li_type_cnt = PBLong.DefaultValue;
            PBLong li_type_code = PBLong.DefaultValue;
            PBLong li_name_ctr = PBLong.DefaultValue;
            PBString ls_status = PBString.DefaultValue;
            PBString ls_type_text = PBString.DefaultValue;
            PBString ls_form_name = PBString.DefaultValue;
            PBString ls_key_name = PBString.DefaultValue;
            PBString ls_type_desc = PBString.DefaultValue;
            PBString ls_type_key = PBString.DefaultValue;
            PBDateTime ldt_date_printed = PBDateTime.DefaultValue;
            PBDate ldate_date_printed = PBDate.DefaultValue;
            // The result object is created through the current session, so it exists and carries
            // the headings even when the cursor yields no rows.
            c__pr_assoc_details_list lpr_assoc_details = (c__pr_assoc_details_list)((IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
            DBCursor cursor_notices_name = null;

            ls_type_text = a_params.type_text;
            ls_type_desc = a_params.type_desc;
            li_type_cnt = a_params.type_cnt;
            ls_type_key = a_params.type_key;
            li_type_code = a_params.type_code;
            ls_form_name = a_params.form_name;
            ls_key_name = a_params.key_name;
            li_name_ctr = a_params.name_ctr;
            // The row counter starts at zero so that the first fetched notice lands at element 1.
            // The three heading texts fill field_txt elements 1 to 3, matching data1 to data3 of
            // each row.
            li_rows = (PBLong)new PBInt(0);
            ((PBArray)lpr_assoc_details.field_txt)[lpr_assoc_details.field_txt.Extend(1)] = new PBString("Type");
            ((PBArray)lpr_assoc_details.field_txt)[lpr_assoc_details.field_txt.Extend(2)] = new PBString("Date");
            ((PBArray)lpr_assoc_details.field_txt)[lpr_assoc_details.field_txt.Extend(3)] = new PBString("Status");
            li_cnt = (PBLong)new PBInt(0);
            // The two SQL fragments are joined around the bound value li_name_ctr, so the filter
            // becomes name_ctr equal to that counter. Rows are ordered by date_printed descending.
            cursor_notices_name = new DBCursor("__DBVARPrefix_c1", new string [] {
                "   Select header_ctr,notice_code,date_printed    from notNoticeHeader (NOLOCK)   where notNoticeHeader.application_desc = 'Debtors'    and notNoticeHeader.name_ctr = ",
                "    ORDER BY notNoticeHeader.date_printed desc    "
                   }, new IPBValue[] { li_name_ctr }, transobj);
            PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_notices_name);

            li_ctr = (PBLong)new PBInt(0);
            while (true)
            {
                // The fetch fills this array in the order of the select list. header_ctr goes to
                // li_type_cnt, notice_code to ls_type_key and date_printed to ldt_date_printed,
                // and the values are copied back right after the call.
                IPBValue[] output_args = new IPBValue[] {
                    li_type_cnt,
                    ls_type_key,
                    ldt_date_printed};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_notices_name, new DBStatement(new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
                    PBDataType.Long,
                    PBDataType.String,
                    PBDataType.DateTime}, output_args);
                li_type_cnt = (PBLong)output_args [0];
                ls_type_key = (PBString)output_args [1];
                ldt_date_printed = (PBDateTime)output_args [2];
                // SQLCode zero means a row was fetched. Any other value ends the loop below, so
                // rows already gathered are still returned.
                li_cnt = transobj.SQLCode;
                if ((bool)(li_cnt == (PBLong)new PBInt(0)))
                {
                    // Each fetched row advances the counter before the writes below. For example,
                    // the third notice fills data1 to data3 of element 3.
                    li_rows += (PBLong)new PBInt(1);
                    ((c__pr_assoc_details)(((PBArray)lpr_assoc_details.assoc_details)[lpr_assoc_details.assoc_details.Extend((int)li_rows)])).data1 = ls_type_key;
                    // A null print date marks the notice as unprinted. Status becomes an empty
                    // string and the date is set null before formatting. Both branches reset
                    // ls_status and the date, so nothing carries over from the previous row.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ldt_date_printed))
                    {
                        ls_status = new PBString("");
                        ldate_date_printed.SetNull();
                    }
                    else
                    {
                        // The time part is dropped, and data2 then holds the day in dd-mmm-yyyy
                        // form.
                        ls_status = new PBString("Printed");
                        ldate_date_printed = PBSystemFunctions.Date((PBAny)ldt_date_printed);
                    }

                    ((c__pr_assoc_details)(((PBArray)lpr_assoc_details.assoc_details)[lpr_assoc_details.assoc_details.Extend((int)li_rows)])).data2 = PBSystemFunctions.String((PBAny)ldate_date_printed, new PBString("dd-mmm-yyyy"));
                    ((c__pr_assoc_details)(((PBArray)lpr_assoc_details.assoc_details)[lpr_assoc_details.assoc_details.Extend((int)li_rows)])).data3 = ls_status;
                }
                // The loop has no other exit: it continues while SQLCode is zero and breaks on the
                // first nonzero code.
                if ((bool)(li_cnt == (PBLong)new PBInt(0)))
                {
                    continue;
                }
                break;
            }

            // The cursor is closed after the loop whether it ended at the last row or on another
            // nonzero code.
            PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_notices_name);
            return lpr_assoc_details;
        }

        /// <summary>
        /// Same steps as uf_get_ci_notice_details_name, but for 'Rates' notices filtered by
        /// table_no instead of name_ctr.
        /// </summary>
        [PBFunctionAttribute("uf_get_ci_notice_details", 0, PBFunctionType.Function)]
        public virtual c__pr_assoc_details_list uf_get_ci_notice_details(c__pr_assoc_details_input a_params)
        {
            // Local variable declarations
            PBLong li_rows = PBLong.DefaultValue;
            PBLong li_cnt = PBLong.DefaultValue;
            PBLong li_ctr = PBLong.DefaultValue;
            PBLong li_type_cnt = PBLong.DefaultValue;
            PBLong li_type_code = PBLong.DefaultValue;
            PBLong li_table_no = PBLong.DefaultValue;
            PBString ls_status = PBString.DefaultValue;
            PBString ls_type_text = PBString.DefaultValue;
            PBString ls_form_name = PBString.DefaultValue;
            PBString ls_key_name = PBString.DefaultValue;
            PBString ls_type_desc = PBString.DefaultValue;
            PBString ls_type_key = PBString.DefaultValue;
            PBDateTime ldt_date_printed = PBDateTime.DefaultValue;
            PBDate ldate_date_printed = PBDate.DefaultValue;
            c__pr_assoc_details_list lpr_assoc_details = (c__pr_assoc_details_list)((IPBSession)Sybase.PowerBuilder.PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__pr_assoc_details_list));
            DBCursor cursor_notices = null;

            ls_type_text = a_params.type_text;
            ls_type_desc = a_params.type_desc;
            li_type_cnt = a_params.type_cnt;
            ls_type_key = a_params.type_key;
            li_type_code = a_params.type_code;
            ls_form_name = a_params.form_name;
            ls_key_name = a_params.key_name;
            // The property number is converted to a long here because the cursor compares it with
            // table_no.
            li_table_no = PBSystemFunctions.Long((PBAny)a_params.property_no);
            li_rows = (PBLong)new PBInt(0);
            ((PBArray)lpr_assoc_details.field_txt)[lpr_assoc_details.field_txt.Extend(1)] = new PBString("Type");
            ((PBArray)lpr_assoc_details.field_txt)[lpr_assoc_details.field_txt.Extend(2)] = new PBString("Date");
            ((PBArray)lpr_assoc_details.field_txt)[lpr_assoc_details.field_txt.Extend(3)] = new PBString("Status");
            li_cnt = (PBLong)new PBInt(0);
            // li_table_no is bound between the two fragments, giving a filter of table_no equal to
            // that value. Results are ordered by newest print date first.
            cursor_notices = new DBCursor("__DBVARPrefix_c1", new string [] {
                "   Select header_ctr,notice_code,date_printed    from notNoticeHeader (NOLOCK)   where notNoticeHeader.application_desc = 'Rates'    and notNoticeHeader.table_no = ",
                "    ORDER BY notNoticeHeader.date_printed desc    "
                   }, new IPBValue[] { li_table_no }, transobj);
            PBSQL.Open(PBSession.CurrentSession.rtthis, cursor_notices);

            li_ctr = (PBLong)new PBInt(0);
            while (true)
            {
                IPBValue[] output_args = new IPBValue[] {
                    li_type_cnt,
                    ls_type_key,
                    ldt_date_printed};
                PBSQL.Fetch(PBSession.CurrentSession.rtthis, cursor_notices, new DBStatement(new DBOutputVarInfo[] {
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false),
                    new DBOutputVarInfo(false)}, DBFetchDirection.Next), new PBDataType[] {
                    PBDataType.Long,
                    PBDataType.String,
                    PBDataType.DateTime}, output_args);
                li_type_cnt = (PBLong)output_args [0];
                ls_type_key = (PBString)output_args [1];
                ldt_date_printed = (PBDateTime)output_args [2];
                // As in the other method, only SQLCode zero adds a row. Any other value stops
                // fetching.
                li_cnt = transobj.SQLCode;
                if ((bool)(li_cnt == (PBLong)new PBInt(0)))
                {
                    li_rows += (PBLong)new PBInt(1);
                    ((c__pr_assoc_details)(((PBArray)lpr_assoc_details.assoc_details)[lpr_assoc_details.assoc_details.Extend((int)li_rows)])).data1 = ls_type_key;
                    // A null date_printed gives an empty status and a null date, while a set date
                    // gives "Printed" and the date alone.
                    if ((bool)PBSystemFunctions.IsNull((PBAny)ldt_date_printed))
                    {
                        ls_status = new PBString("");
                        ldate_date_printed.SetNull();
                    }
                    else
                    {
                        ls_status = new PBString("Printed");
                        ldate_date_printed = PBSystemFunctions.Date((PBAny)ldt_date_printed);
                    }

                    ((c__pr_assoc_details)(((PBArray)lpr_assoc_details.assoc_details)[lpr_assoc_details.assoc_details.Extend((int)li_rows)])).data2 = PBSystemFunctions.String((PBAny)ldate_date_printed, new PBString("dd-mmm-yyyy"));
                    ((c__pr_assoc_details)(((PBArray)lpr_assoc_details.assoc_details)[lpr_assoc_details.assoc_details.Extend((int)li_rows)])).data3 = ls_status;
                }
                if ((bool)(li_cnt == (PBLong)new PBInt(0)))
                {
                    continue;
                }
                break;
            }

            // The cursor is closed before the list is returned, after the loop ends on the first
            // nonzero SQLCode.
            PBSQL.Close(PBSession.CurrentSession.rtthis, cursor_notices);
            return lpr_assoc_details;
        }
    }
