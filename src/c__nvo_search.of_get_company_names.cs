/*
 * Looks up name records whose upper-cased company name matches the search text and appends one
 * search-result entry per match to the shared result list. A dynamically prepared cursor first
 * collects the matching name ids into an array, and the cursor is closed before any detail queries
 * run. Each id then gets its own select for contact fields. Those fields fill one reusable
 * c__search_details object, and a clone of it is appended to ist_search_list.search_dets. The
 * search text comes from istr_part1, and ib_like1 chooses between a LIKE match and an exact match.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_search : PBNonVisualObject
{
    [PBFunction(Name = "of_get_company_names", Modifier = PBModifier.Public, FunctionType = PBFunctionType.Subroutine, TypeName = null)]
    public virtual void of_get_company_names()
    {
        PBLong appcount;
        PBLong nameid = PBLong.DefaultValue;
        PBLong sqlresult;
        PBLong howmany;
        PBLong result;
        // Despite its name, this array holds the fetched name ids, with indexes 1 to howmany, for
        // the second pass.
        PBUnboundedLongArray PBNULL = new PBUnboundedLongArray();
        PBLong pos;
        PBString surname = PBString.DefaultValue;
        PBString given = PBString.DefaultValue;
        PBString title = PBString.DefaultValue;
        PBString telephone = PBString.DefaultValue;
        PBString workphone = PBString.DefaultValue;
        PBString mobile = PBString.DefaultValue;
        PBString companyname = PBString.DefaultValue;
        PBString phone;
        PBString fullname;
        PBString resulttype;
        PBString selsql;
        c__search_details sdets;
        DBCursor Cursor_curNames;
        IntPtr rtthis = Sybase.PowerBuilder.Web.PBSession.CurrentSession.rtthis;

        // This single instance is overwritten on every pass of the detail loop. Each list entry is
        // a PBClone of it rather than the instance itself.
        sdets = (c__search_details)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__search_details));
        resulttype = new PBString("Name");
        {
            selsql = new PBString("select name_id ") + new PBString(" from sr_new_name ");
            // Only when ib_like1 is exactly true is LIKE used; otherwise the comparison is an
            // exact equality.
            if ((bool)(ib_like1 == new PBBoolean(true)))
            {
                selsql = selsql + new PBString(" where (upper(company_name)) like ? ");
            }
            else
            {
                selsql = selsql + new PBString(" where (upper(company_name))  = ? ");
            }
            Cursor_curNames = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
            PBSQL.Prepare(rtthis, c__traveller.GetCurrentApplication().sqlsa, selsql.Value, c__traveller.GetCurrentApplication().sqlca);
            if (object.ReferenceEquals(Cursor_curNames, null))
            {
                Cursor_curNames = new DBCursor("__DBVARPrefix_my_cursor", c__traveller.GetCurrentApplication().sqlsa);
            }
            // The bound value is upper-cased to match upper(company_name) in the SQL, so the
            // comparison ignores case.
            PBSQL.OpenDynamically3(rtthis, Cursor_curNames, new DBStatement("__DBVARPrefix_my_cursor"), new IPBValue[] { PBSystemFunctions.Upper(istr_part1) });
            appcount = new PBLong(0);
            howmany = new PBLong(0);
            // appcount holds the last SQLCode here. Any nonzero code, whether end of rows or an
            // error, ends the loop, and the ids fetched so far are kept.
            while ((bool)(appcount == new PBLong(0)))
            {
                IPBValue[] fetchvalues = new IPBValue[] { nameid };
                PBSQL.Fetch(rtthis, Cursor_curNames, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false) }, DBFetchDirection.Next), new PBDataType[] { PBDataType.Long }, fetchvalues);
                nameid = (PBLong)fetchvalues[0];
                appcount = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(appcount == new PBLong(0)))
                {
                    howmany++;
                    ((PBArray)PBNULL)[PBNULL.Extend((int)howmany)] = nameid;
                }
            }
            PBSQL.Close(rtthis, Cursor_curNames);
            // result is the number of ids collected. When it is zero, the detail loop below does
            // not run.
            result = PBSystemFunctions.UpperBound(PBNULL);
            howmany = new PBLong(0);
            while ((bool)(howmany < result))
            {
                howmany++;
                nameid = (PBLong)((PBArray)PBNULL)[howmany];
                {
                    IPBValue[] selectvalues = new IPBValue[] { surname, given, title, telephone, workphone, mobile, companyname };
                    DBStatement namestatement = new DBStatement(new string[] {
                        "select surname,given_names,pref_title,telephone,work_phone,mobile_no,company_name     from sr_new_name    where name_id = ", " " }, new IPBValue[] { nameid });
                    PBSQL.Select(rtthis, new DBStatement(namestatement, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }), new IPBValue[] { nameid }, selectvalues, new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
                    surname = (PBString)selectvalues[0];
                    given = (PBString)selectvalues[1];
                    title = (PBString)selectvalues[2];
                    telephone = (PBString)selectvalues[3];
                    workphone = (PBString)selectvalues[4];
                    mobile = (PBString)selectvalues[5];
                    companyname = (PBString)selectvalues[6];
                }
                // If a detail select fails, the method returns at once. Entries already appended
                // stay in the list, and the remaining ids are skipped.
                sqlresult = c__traveller.GetCurrentApplication().sqlca.SQLCode;
                if ((bool)(sqlresult != new PBLong(0)))
                {
                    return;
                }
                // Null columns become empty strings so that the comparisons and concatenations
                // below never work on null values.
                if ((bool)PBSystemFunctions.IsNull(surname))
                {
                    surname = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull(given))
                {
                    given = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull(title))
                {
                    title = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull(telephone))
                {
                    telephone = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull(workphone))
                {
                    workphone = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull(mobile))
                {
                    mobile = new PBString("");
                }
                if ((bool)PBSystemFunctions.IsNull(companyname))
                {
                    companyname = new PBString("");
                }
                // key_id carries the name id as text, and it is the value that identifies the
                // chosen record in this entry.
                sdets.key_id = PBSystemFunctions.String(nameid);
                sdets.result_type = resulttype;
                sdets.result_code = new PBString("name");
                phone = new PBString("");
                if ((bool)(telephone != new PBString("")))
                {
                    phone = telephone;
                }
                else if ((bool)(workphone != new PBString("")))
                {
                    phone = workphone;
                }
                else if ((bool)(mobile != new PBString("")))
                {
                    phone = mobile;
                }
                // A company name is written first, followed by a single space, only when it is
                // non-empty.
                if ((bool)(companyname != new PBString("")))
                {
                    fullname = companyname + new PBString(" ");
                }
                else
                {
                    fullname = new PBString("");
                }
                // selsql and appcount are reused here for the trimmed personal name and its
                // length. Trim removes only the outer spaces, so a missing given name leaves two
                // inner spaces. For example, company "Acme", title "Mr", given "" and surname
                // "Smith" give "Acme Mr  Smith".
                selsql = PBSystemFunctions.Trim(title + new PBString(" ") + given + new PBString(" ") + surname);
                fullname = fullname + selsql;
                appcount = PBSystemFunctions.Len(fullname);
                // A name longer than 100 characters is cut to its first 100 before it is encoded.
                if ((bool)(appcount > new PBLong(100)))
                {
                    fullname = PBSystemFunctions.Mid(fullname, new PBLong(1), new PBLong(100));
                }
                sdets.description = c__f_encode_base64_string.f_encode_base64_string(fullname);
                // The new entry goes at UpperBound + 1. Because the list is not cleared here,
                // results from earlier calls stay in front of the new ones.
                pos = PBSystemFunctions.UpperBound(ist_search_list.search_dets);
                pos++;
                ist_search_list.search_dets[ist_search_list.search_dets.Extend((int)pos)] = (c__search_details)PBSystemFunctions.PBClone((PBPowerObject)sdets);
            }
        }
    }
}
