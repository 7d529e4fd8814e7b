/*
 * Saves a customer name record in the sr_new_name table and returns a c__ws_result whose ws_status
 * carries the name id the caller should use, or -1 with the database error text. A zero id first
 * looks for a matching record through f_rs_chk_name_all and otherwise inserts a row under a fresh
 * id from f_rs_set_name_no. A non-zero id loads the stored row; a changed surname or given name,
 * ignoring case, goes through the same find-or-insert path and leaves the old row alone. Other
 * changed fields are written to the audit trail one by one and then applied by a single update.
 * Each insert or update runs with AutoCommit off and is committed or rolled back according to
 * SQLCode.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

    /// <summary>
    /// Holds the global function as a static method; the class keeps no state, and every statement
    /// in the method uses the sqlca from c__traveller.GetCurrentApplication().
    /// </summary>
    [PBGroup("f_new_customer_name")]
    public class c__f_new_customer_name : PBFunction_Object
    {
        #region PBFunctions

        /// <summary>
        /// An a_name_id of 0 means a new customer; any other value is the id of the stored row to
        /// compare against. The ten text arguments map to the sr_new_name columns in insert-column
        /// order, and officer is passed only to the audit writer. The returned ws_status can differ
        /// from a_name_id when a duplicate is found or the name has changed.
        /// </summary>
        [PBFunction("f_new_customer_name", PBModifier.Public, PBFunctionType.Function)]
        public static c__ws_result f_new_customer_name(PBLong a_name_id, PBString a_surname, PBString a_given, PBString a_initials, PBString a_title, PBString a_phone, PBString a_work, PBString a_mobile, PBString a_fax, PBString a_email, PBString a_company, PBString officer)
        {
            // Starts as the argument and is overwritten with the reused or newly allocated id, so
            // on success it holds the value reported in ws_status.
            PBLong l_name_id;
            PBLong l_chk_name_no;
            PBString l_surname;
            PBString l_given;
            PBString l_initials;
            PBString l_title;
            PBString l_phone;
            PBString l_work;
            PBString l_mobile;
            PBString l_fax;
            PBString l_email;
            PBString l_company;
            // The l_old_ values receive the stored columns of the row being updated; they start at
            // the default value so they can seed the select's output array.
            PBString l_old_surname = PBString.DefaultValue;
            PBString l_old_given = PBString.DefaultValue;
            PBString l_old_initials = PBString.DefaultValue;
            PBString l_old_title = PBString.DefaultValue;
            PBString l_old_phone = PBString.DefaultValue;
            PBString l_old_work = PBString.DefaultValue;
            PBString l_old_mobile = PBString.DefaultValue;
            PBString l_old_fax = PBString.DefaultValue;
            PBString l_old_email = PBString.DefaultValue;
            PBString l_old_company = PBString.DefaultValue;
            PBString l_officer;
            PBString l_name_str;
            PBString l_update;
            PBString l_field;
            PBString l_value;
            PBString l_result;
            PBString l_old_value;
            PBString l_new_value;
            // Set when any audited field differs from the stored row; it alone decides whether the
            // update runs.
            PBBoolean l_data_change;

            // Created once and filled in by whichever branch runs; a branch that sets nothing
            // returns it as created.
            c__ws_result l_ws_result = (c__ws_result)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__ws_result));

            // The arguments are copied into locals because the update branch replaces empty locals
            // with stored values before writing them back.
            l_name_id = a_name_id;
            l_surname = a_surname;
            l_given = a_given;
            l_initials = a_initials;
            l_title = a_title;
            l_phone = a_phone;
            l_work = a_work;
            l_mobile = a_mobile;
            l_fax = a_fax;
            l_email = a_email;
            l_company = a_company;

            // Only zero takes the create path; every other value, negative ones included, is
            // treated as an existing id and goes to the select below.
            if ((bool)(l_name_id == new PBLong(0)))
            {
                // Looks for an existing record matching all ten fields, so a repeat request reuses
                // that record instead of adding a copy.
                l_chk_name_no = c__f_rs_chk_name_all.f_rs_chk_name_all(l_surname, l_given, l_initials, l_title, l_phone, l_work, l_mobile, l_fax, l_email, l_company);
                // Only a positive result counts as a match here; zero or a negative value falls
                // through to allocating a new id.
                if ((bool)(l_chk_name_no > new PBLong(0)))
                {
                    // use existing record
                    l_name_id = l_chk_name_no;
                    l_ws_result.ws_status = l_name_id;
                    l_ws_result.ws_message = new PBString("success");
                }
                else
                {
                    // create a new record
                    l_name_id = c__f_rs_set_name_no.f_rs_set_name_no();
                    // A non-positive id from f_rs_set_name_no skips the insert, and this path
                    // leaves ws_status and ws_message unset.
                    if ((bool)(l_name_id > new PBLong(0)))
                    {
                        // AutoCommit is turned off so the insert is held in a transaction that the
                        // SQLCode check below commits or rolls back; it stays off after this
                        // function returns.
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        // The twelve text fragments wrap the eleven values in column-list order,
                        // and the second array repeats those values in the same order; adding a
                        // column means changing the column list, the fragments and both arrays
                        // together.
                        PBSQL.Insert(
                            PBSession.CurrentSession.rtthis,
                            new DBStatement
                            (
                                new string[] {
               "insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name)   VALUES (",
               ",",
               ",",
               ",",
               ",",
               ",",
               ",",
               ",   ",
               ",",
               ",",
               ",",
               ")" },
                                new IPBValue[] { 
               l_name_id, 
               l_surname, 
               l_given,
               l_initials,
               l_title,
               l_phone,
               l_work,
               l_mobile,
               l_fax,
               l_email,
               l_company}
                            ),
                            new IPBValue[] { 
            l_name_id, 
            l_surname, 
            l_given,
            l_initials,
            l_title,
            l_phone,
            l_work,
            l_mobile,
            l_fax,
            l_email,
            l_company },
                            c__traveller.GetCurrentApplication().sqlca
                        );
                        // An SQLCode of 0 means the insert succeeded.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                        {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            l_ws_result.ws_status = l_name_id;
                            l_ws_result.ws_message = new PBString("success");
                        }
                        else
                        {
                            // -1 marks failure; it cannot be mistaken for a real id, since this
                            // path only inserts when the id is positive.
                            l_ws_result.ws_status = new PBLong(-1);
                            l_ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                            // The error text is read before the rollback, which runs its own
                            // statement on the same sqlca.
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }
            }
            else
            {
                // updating an existing name record
                IPBValue[] l_old_values = new IPBValue[] {
                    l_old_surname,
                    l_old_given,
                    l_old_initials,
                    l_old_title,
                    l_old_phone,
                    l_old_work,
                    l_old_mobile,
                    l_old_fax,
                    l_old_email,
                    l_old_company };

                // Reads the stored row for this id. The ten output infos, the ten data types and
                // the ten slots of l_old_values must all stay in the order of the select list.
                PBSQL.Select(
                    PBSession.CurrentSession.rtthis,
                    new DBStatement
                    (
                        new DBStatement
                        (
                            new string[] {
            "select surname,given_names,initials,pref_title,telephone,work_phone,mobile_no,fax_no,   email_address,company_name     from sr_new_name    where name_id = ",
            " "},
                            new IPBValue[] { l_name_id }
                        ),
                        new DBOutputVarInfo[] {
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false),
            new DBOutputVarInfo(false)}
                    ),
                    new IPBValue[] { l_name_id },
                    l_old_values,
                    new PBDataType[] {
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String,
                        PBDataType.String},
                      c__traveller.GetCurrentApplication().sqlca
                );
                // The select writes into the array slots, so each slot is read back into its named
                // local by position: slot 0 is surname, through slot 9, which is company.
                l_old_surname = (PBString)(object)l_old_values[0];
                l_old_given = (PBString)(object)l_old_values[1];
                l_old_initials = (PBString)(object)l_old_values[2];
                l_old_title = (PBString)(object)l_old_values[3];
                l_old_phone = (PBString)(object)l_old_values[4];
                l_old_work = (PBString)(object)l_old_values[5];
                l_old_mobile = (PBString)(object)l_old_values[6];
                l_old_fax = (PBString)(object)l_old_values[7];
                l_old_email = (PBString)(object)l_old_values[8];
                l_old_company = (PBString)(object)l_old_values[9];

                // Stored nulls become empty strings so the Upper comparisons below compare against
                // text rather than null; as a result a stored null and an incoming empty string
                // count as equal.
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_surname))
                {
                    l_old_surname = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_given))
                {
                    l_old_given = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_initials))
                {
                    l_old_initials = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_title))
                {
                    l_old_title = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_phone))
                {
                    l_old_phone = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_work))
                {
                    l_old_work = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_mobile))
                {
                    l_old_mobile = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_fax))
                {
                    l_old_fax = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_email))
                {
                    l_old_email = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull((PBAny)l_old_company))
                {
                    l_old_company = new PBString("");
                }
                
                // The comparison ignores case, so "smith" against a stored "SMITH" counts as no
                // change and takes the audit branch. Here an empty incoming surname counts as a
                // change. A real change to either name is handled as a different person rather
                // than an edit, and the stored row is left as it is.
                if ((bool)(
                    PBSystemFunctions.Upper(l_surname) != PBSystemFunctions.Upper(l_old_surname)
                    | PBSystemFunctions.Upper(l_given) != PBSystemFunctions.Upper(l_old_given)))
                {
                    // check to see if a duplicate has been added
                    l_chk_name_no = c__f_rs_chk_name_all.f_rs_chk_name_all(l_surname, l_given, l_initials, l_title, l_phone, l_work, l_mobile, l_fax, l_email, l_company);
                    // Any non-zero result is returned as the id, replacing a_name_id in ws_status.
                    if ((bool)(l_chk_name_no != new PBLong(0)))
                    {
                        l_name_id = l_chk_name_no;
                        l_ws_result.ws_status = l_name_id;
                        l_ws_result.ws_message = new PBString("success");
                    }
                    else
                    {
                        // Allocates an id for the renamed person; the insert that follows mirrors
                        // the create path, including the -1 status and rollback on failure.
                        l_name_id = c__f_rs_set_name_no.f_rs_set_name_no();
                        // As on the create path, a non-positive id skips the insert and leaves the
                        // result unset.
                        if ((bool)(l_name_id > new PBLong(0)))
                        {
                            // create new name record as the names have changed
                            c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                            // Uses the same column, fragment and value layout as the first insert;
                            // a change to one should be made to both.
                            PBSQL.Insert(
                                PBSession.CurrentSession.rtthis,
                                new DBStatement
                                (
                                    new string[] {
                   "insert INTO sr_new_name (name_id,surname,given_names,initials,pref_title,telephone,   work_phone,mobile_no,fax_no,email_address,company_name)   VALUES (",
                   ",",
                   ",",
                   ",",
                   ",",
                   ",",
                   ",",
                   ",   ",
                   ",",
                   ",",
                   ",",
                   ")" },
                                    new IPBValue[] { 
                   l_name_id, 
                   l_surname, 
                   l_given,
                   l_initials,
                   l_title,
                   l_phone,
                   l_work,
                   l_mobile,
                   l_fax,
                   l_email,
                   l_company}
                                ),
                                new IPBValue[] { 
                l_name_id, 
                l_surname, 
                l_given,
                l_initials,
                l_title,
                l_phone,
                l_work,
                l_mobile,
                l_fax,
                l_email,
                l_company },
                                c__traveller.GetCurrentApplication().sqlca
                            );
                            if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                            {
                                PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                                l_ws_result.ws_status = l_name_id;
                                l_ws_result.ws_message = new PBString("success");
                            }
                            else
                            {
                                // Failure gives the same -1 status and error text as the create
                                // path, and the old row remains unchanged.
                                l_ws_result.ws_status = new PBLong(-1);
                                l_ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                                PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            }
                        }
                    }
                }
                else
                {
                    // check for any field changes for the audit trail
                    l_officer = officer;
                    // The id as text identifies the record in each audit entry; for example, 1042
                    // becomes "1042".
                    l_name_str = PBSystemFunctions.String((PBAny)l_name_id);
                    // These three values are the same for every audit entry below; only the field
                    // label and the old and new values change.
                    l_update = new PBString("M");
                    l_result = new PBString("NAME");
                    l_value = new PBString("DETAIL");
                    l_data_change = new PBBoolean(false);

                    // An empty incoming value means keep what is stored: the local takes the
                    // stored value, so the update writes it back unchanged and no audit entry is
                    // made. Because of this, a field cannot be cleared through this path. The
                    // seven fields that follow use the same rule.
                    if ((bool)(l_initials == new PBString("")))
                    {
                        l_initials = l_old_initials;
                    }
                    else
                    {
                        // The comparison ignores case, so "ab" against a stored "AB" writes no
                        // entry and does not trigger the update on its own.
                        if ((bool)(PBSystemFunctions.Upper(l_initials) != PBSystemFunctions.Upper(l_old_initials)))
                        {
                            l_data_change = new PBBoolean(true);
                            l_field = new PBString("INITIALS");
                            l_old_value = l_old_initials;
                            l_new_value = l_initials;
                            // l_officer is passed by reference, so any change the audit function
                            // makes to it carries into later entries. Each entry is written as
                            // soon as its difference is found, before the update runs, and its
                            // outcome is not checked here.
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_officer, l_result, l_value, l_field, l_update, l_name_str, l_old_value, l_new_value);
                        }
                    }

                    // Same keep-or-audit rule, with TITLE as the field label.
                    if ((bool)(l_title == new PBString("")))
                    {
                        l_title = l_old_title;
                    }
                    else
                    {
                        if ((bool)(PBSystemFunctions.Upper(l_title) != PBSystemFunctions.Upper(l_old_title)))
                        {
                            l_data_change = new PBBoolean(true);
                            l_field = new PBString("TITLE");
                            l_old_value = l_old_title;
                            l_new_value = l_title;
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_officer, l_result, l_value, l_field, l_update, l_name_str, l_old_value, l_new_value);
                        }
                    }
                    // Same rule for the telephone, labelled TELEPHONE.
                    if ((bool)(l_phone == new PBString("")))
                    {
                        l_phone = l_old_phone;
                    }
                    else
                    {
                        if ((bool)(PBSystemFunctions.Upper(l_phone) != PBSystemFunctions.Upper(l_old_phone)))
                        {
                            l_data_change = new PBBoolean(true);
                            l_field = new PBString("TELEPHONE");
                            l_old_value = l_old_phone;
                            l_new_value = l_phone;
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_officer, l_result, l_value, l_field, l_update, l_name_str, l_old_value, l_new_value);
                        }
                    }
                    // Same rule for the work phone, labelled WORK PHONE.
                    if ((bool)(l_work == new PBString("")))
                    {
                        l_work = l_old_work;
                    }
                    else
                    {
                        if ((bool)(PBSystemFunctions.Upper(l_work) != PBSystemFunctions.Upper(l_old_work)))
                        {
                            l_data_change = new PBBoolean(true);
                            l_field = new PBString("WORK PHONE");
                            l_old_value = l_old_work;
                            l_new_value = l_work;
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_officer, l_result, l_value, l_field, l_update, l_name_str, l_old_value, l_new_value);
                        }
                    }
                    // Same rule for the mobile number, labelled MOBILE NO.
                    if ((bool)(l_mobile == new PBString("")))
                    {
                        l_mobile = l_old_mobile;
                    }
                    else
                    {
                        if ((bool)(PBSystemFunctions.Upper(l_mobile) != PBSystemFunctions.Upper(l_old_mobile)))
                        {
                            l_data_change = new PBBoolean(true);
                            l_field = new PBString("MOBILE NO");
                            l_old_value = l_old_mobile;
                            l_new_value = l_mobile;
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_officer, l_result, l_value, l_field, l_update, l_name_str, l_old_value, l_new_value);
                        }
                    }
                    // Same rule for the fax number, labelled FAX NO.
                    if ((bool)(l_fax == new PBString("")))
                    {
                        l_fax = l_old_fax;
                    }
                    else
                    {
                        if ((bool)(PBSystemFunctions.Upper(l_fax) != PBSystemFunctions.Upper(l_old_fax)))
                        {
                            l_data_change = new PBBoolean(true);
                            l_field = new PBString("FAX NO");
                            l_old_value = l_old_fax;
                            l_new_value = l_fax;
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_officer, l_result, l_value, l_field, l_update, l_name_str, l_old_value, l_new_value);
                        }
                    }
                    // Same rule for the email address, labelled EMAIL ADDR.
                    if ((bool)(l_email == new PBString("")))
                    {
                        l_email = l_old_email;
                    }
                    else
                    {
                        if ((bool)(PBSystemFunctions.Upper(l_email) != PBSystemFunctions.Upper(l_old_email)))
                        {
                            l_data_change = new PBBoolean(true);
                            l_field = new PBString("EMAIL ADDR");
                            l_old_value = l_old_email;
                            l_new_value = l_email;
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_officer, l_result, l_value, l_field, l_update, l_name_str, l_old_value, l_new_value);
                        }
                    }
                    // Company is the last of the eight audited fields; surname and given names are
                    // not audited because this branch is reached only when they match the stored
                    // ones, ignoring case.
                    if ((bool)(l_company == new PBString("")))
                    {
                        l_company = l_old_company;
                    }
                    else
                    {
                        if ((bool)(PBSystemFunctions.Upper(l_company) != PBSystemFunctions.Upper(l_old_company)))
                        {
                            l_data_change = new PBBoolean(true);
                            l_field = new PBString("COMPANY NAME");
                            l_old_value = l_old_company;
                            l_new_value = l_company;
                            c__f_rs_write_audit_entry.f_rs_write_audit_entry(ref l_officer, l_result, l_value, l_field, l_update, l_name_str, l_old_value, l_new_value);
                        }
                    }
                    
                    // The update runs only if at least one field differed; when nothing differs,
                    // no statement runs and the result is returned without a status or message set
                    // here.
                    if ((bool)(l_data_change == new PBBoolean(true)))
                    {
                        // data has changed, update the name records
                        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
                        // Writes all eight non-name columns together, including untouched fields
                        // restored from the stored row, so case-only differences in other fields
                        // are saved along with a real change. Surname and given names are not
                        // written. Ten fragments wrap nine values, with name_id last for the WHERE
                        // clause.
                        PBSQL.Update(
                            PBSession.CurrentSession.rtthis,
                            new DBStatement
                            (
                                new string[] {
                   "update sr_new_name    SET initials = ",
                   ",   pref_title = ",
                   ",   telephone = ",
                   ",   work_phone = ",
                   ",   mobile_no = ",
                   ",   fax_no = ",
                   ",   email_address = ",
                   ",   company_name = ",
                   "    WHERE (name_id = ",
                   ")" },
                                new IPBValue[] { 
                   l_initials, 
                   l_title, 
                   l_phone,
                   l_work,
                   l_mobile,
                   l_fax,
                   l_email,
                   l_company,
                   l_name_id}
                                ),
                                new IPBValue[] { 
                l_initials, 
                l_title, 
                l_phone,
                l_work,
                l_mobile,
                l_fax,
                l_email,
                l_company,
                l_name_id },
                                c__traveller.GetCurrentApplication().sqlca
                            );
                        // An SQLCode of 0 means the update succeeded.
                        if ((bool)(c__traveller.GetCurrentApplication().sqlca.SQLCode == new PBLong(0)))
                        {
                            PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                            // On success the status is the unchanged incoming id.
                            l_ws_result.ws_status = l_name_id;
                            l_ws_result.ws_message = new PBString("success");
                        }
                        else
                        {
                            // On failure the status is -1 with the error text, and the rollback
                            // undoes the update.
                            l_ws_result.ws_status = new PBLong(-1);
                            l_ws_result.ws_message = c__traveller.GetCurrentApplication().sqlca.SQLErrText;
                            PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
                        }
                    }
                }
            }

            // There is a single exit: every branch falls through to here, returning the id to use,
            // -1 with the error text, or the result as created when no branch set it.
            return l_ws_result;
        }

        #endregion
    }
