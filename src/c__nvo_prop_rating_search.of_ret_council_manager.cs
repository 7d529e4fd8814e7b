/*
 * Builds SQL SELECT text for a name search from one c__name_search criteria object, against two
 * different schemas: associate records joined to their communication entries, and client records
 * joined to a types table. Each method reads the criteria and turns every non-empty text field
 * into a normalized literal. It then appends one prefix LIKE condition per filled field, each
 * followed by " AND ", and strips the final " AND ". Last, it joins a fixed SELECT, the conditions
 * and an ORDER BY into w_whr.
 */
using Sybase.PowerBuilder;


public partial class c__nvo_prop_rating_search : PBNonVisualObject {

    /// <summary>
    /// Builds the associate/communication query. Every text criterion is upper-cased on both sides
    /// so matching ignores case, and the WHERE keyword is dropped when no criterion is given.
    /// </summary>
    [PBFunctionAttribute("of_ret_council_manager", PBModifier.Public, PBFunctionType.Event)]
    public virtual void of_ret_council_manager(c__name_search a_params) {
        PBString sqlkey_initials = PBString.DefaultValue;
        PBString sqlkey_given_names = PBString.DefaultValue;
        PBString sqlkey_surname = PBString.DefaultValue;
        PBString sqlkey_title = PBString.DefaultValue;
        PBString sqlkey_company = PBString.DefaultValue;
        PBString sqlkey_tel = PBString.DefaultValue;
        PBString whr = PBString.DefaultValue;
        PBString sqlkey = PBString.DefaultValue;
        PBString w_whr = PBString.DefaultValue;
        PBString a_sql = PBString.DefaultValue;
        PBString sql_email = PBString.DefaultValue;
        PBString sql_tel = PBString.DefaultValue;
        // The instance created here is replaced on the next line by the PBClone result, so all
        // criteria below are read from what PBClone returns for a_params.
        c__name_search ldp_names = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));

        ldp_names = PBSystemFunctions.PBClone(a_params); 

        // return values string
        if (PBSystemFunctions.IsNull(ldp_names.surname) || ldp_names.surname == new PBString(""))
        {
            // Null and empty inputs both map to "", which is the marker the condition-building
            // steps below test to skip a field.
            sqlkey_surname = new PBString("");
        }
        else
        {
            // WordCap capitalizes the first letter of each word and lowercases the rest, e.g.
            // "mcDONALD" becomes "Mcdonald". The value then goes through of_fix_quotes because it
            // will sit inside a single-quoted SQL literal.
            sqlkey_surname = PBSystemFunctions.WordCap(ldp_names.surname);
            sqlkey_surname = of_fix_quotes(sqlkey_surname);
        }
        if (PBSystemFunctions.IsNull(ldp_names.given_names) || ldp_names.given_names == new PBString(""))
        {
            sqlkey_given_names = new PBString("");
        }
        else
        {
            sqlkey_given_names = PBSystemFunctions.WordCap(ldp_names.given_names);
            sqlkey_given_names = of_fix_quotes(sqlkey_given_names);
        }
        if (PBSystemFunctions.IsNull(ldp_names.initials) || ldp_names.initials == new PBString(""))
        {
            sqlkey_initials = new PBString("");
        }
        else
        {
            sqlkey_initials = PBSystemFunctions.WordCap(ldp_names.initials);
            sqlkey_initials = of_fix_quotes(sqlkey_initials);
        }
        if (PBSystemFunctions.IsNull(ldp_names.pref_title) || ldp_names.pref_title == new PBString(""))
        {
            sqlkey_title = new PBString("");
        }
        else
        {
            sqlkey_title = PBSystemFunctions.WordCap(ldp_names.pref_title);
            sqlkey_title = of_fix_quotes(sqlkey_title);
        }
        // sqlkey_tel is not set from the criteria anywhere in this method, so it stays "" and only
        // the all-empty test reads it.
        sqlkey_tel = new PBString("");
        if (PBSystemFunctions.IsNull(ldp_names.company_name) || ldp_names.company_name == new PBString(""))
        {
            sqlkey_company = new PBString("");
        }
        else
        {
            sqlkey_company = PBSystemFunctions.WordCap(ldp_names.company_name);
            sqlkey_company = of_fix_quotes(sqlkey_company);
        }
        if (PBSystemFunctions.IsNull(ldp_names.email_address) || ldp_names.email_address == new PBString(""))
        {
            sql_email = new PBString("");
        }
        else
        {
            sql_email = ldp_names.email_address;
        }
        if (PBSystemFunctions.IsNull(ldp_names.telephone) || ldp_names.telephone == new PBString(""))
        {
            sql_tel = new PBString("");
        }
        else
        {
            // Phone numbers skip WordCap and only go through of_fix_quotes.
            sql_tel = ldp_names.telephone;
            sql_tel = of_fix_quotes(sql_tel);
        }
        // default sql string
        a_sql = new PBString("SELECT NA_Associate.AssociateID, NA_Associate.FirstName, NA_Associate.LastName, NA_Associate.Title, ") + new PBString("NA_Associate.CompanyName, NA_Communication.CommunicationTypeID, NA_Communication.Value ") + new PBString(" FROM NA_Associate LEFT OUTER JOIN NA_AssociateCommunicationMap ON NA_Associate.AssociateID = NA_AssociateCommunicationMap.AssociateID ") + new PBString(" LEFT OUTER JOIN NA_Communication ON NA_AssociateCommunicationMap.CommunicationID = NA_Communication.CommunicationID WHERE ");
        // whr collects the conditions. Each text condition ends in " AND " so the next one can be
        // appended directly.
        whr = new PBString("");
        w_whr = new PBString("");
        // where clause
        if (sqlkey_surname != new PBString(""))
        {
            // Matches are prefixes because of the trailing %: surname "smith" becomes "SMITH%" and
            // matches LastName "Smithers" in any case.
            whr = whr + new PBString("Upper(NA_Associate.LastName) like ") + new PBString("'") + PBSystemFunctions.Upper(sqlkey_surname) + new PBString("%' AND ");
        }
        if (sqlkey_given_names != new PBString(""))
        {
            whr = whr + new PBString("Upper(NA_Associate.FirstName) like ") + new PBString("'") + PBSystemFunctions.Upper(sqlkey_given_names) + new PBString("%' AND ");
        }
        if (sqlkey_initials != new PBString(""))
        {
            // Initials are compared against FirstName, the same column used for given names, so
            // when both are filled both prefixes must match FirstName.
            whr = whr + new PBString("Upper(NA_Associate.FirstName) like ") + new PBString("'") + PBSystemFunctions.Upper(sqlkey_initials) + new PBString("%' AND ");
        }
        if (sqlkey_title != new PBString(""))
        {
            whr = whr + new PBString("Upper(NA_Associate.Title) like ") + new PBString("'") + PBSystemFunctions.Upper(sqlkey_title) + new PBString("%' AND ");
        }
        if (sqlkey_company != new PBString(""))
        {
            whr = whr + new PBString("Upper(NA_Associate.CompanyName) like ") + new PBString("'") + PBSystemFunctions.Upper(sqlkey_company) + new PBString("%' AND ");
        }
        if (sql_tel != new PBString(""))
        {
            // Spaces are stripped from the stored value before the prefix match, so a stored "09
            // 123 4567" matches the input "091234". Only communication rows whose
            // CommunicationTypeID is in istr_com_type_id qualify, and that text is inserted as-is
            // inside IN (...). This clause ends in "))" instead of " AND ", and it is always the
            // last one appended.
            whr = whr + new PBString("(replace(NA_Communication.Value,' ','') like ") + new PBString("'") + sql_tel + new PBString("%' AND NA_Communication.CommunicationTypeID IN (") + istr_com_type_id + new PBString("))");
        }
        // The no-criteria branch needs all seven markers to be "". Here & evaluates every
        // comparison, which makes no difference because each one is a plain string test.
        if (sqlkey_surname == new PBString("") & sqlkey_given_names == new PBString("") & sqlkey_initials == new PBString("") & sqlkey_title == new PBString("") & sqlkey_tel == new PBString("") & sqlkey_company == new PBString("") & sql_tel == new PBString(""))
        {
            // With no criteria the SELECT is rebuilt without the trailing WHERE. The left joins
            // keep associates that have no communication rows, and the query returns one row per
            // joined communication row.
            a_sql = new PBString("SELECT NA_Associate.AssociateID, NA_Associate.FirstName, NA_Associate.LastName, NA_Associate.Title, ") + new PBString("NA_Associate.CompanyName, NA_Communication.CommunicationTypeID, NA_Communication.Value ") + new PBString(" FROM NA_Associate LEFT OUTER JOIN NA_AssociateCommunicationMap ON NA_Associate.AssociateID = NA_AssociateCommunicationMap.AssociateID ") + new PBString(" LEFT OUTER JOIN NA_Communication ON NA_AssociateCommunicationMap.CommunicationID = NA_Communication.CommunicationID");
            // With sqlkey empty, the full statement is the bare SELECT followed by the ORDER BY on
            // AssociateID, LastName and FirstName.
            sqlkey = new PBString("");
        }
        else
        {	// remove ' AND ' from end
            // Mid is 1-based, so starting at Len-4 and taking 5 characters reads the last five.
            // For example, whr "A AND " has length 6, Mid(whr,2,5) is " AND ", and Mid(whr,1,1)
            // leaves "A".
            if (PBSystemFunctions.Mid(whr, PBSystemFunctions.Len(whr) - (PBLong)new PBInt(4), (PBLong)new PBInt(5)) == new PBString(" AND "))
            {
                sqlkey = PBSystemFunctions.Mid(whr, (PBLong)new PBInt(1), PBSystemFunctions.Len(whr) - (PBLong)new PBInt(5));
            }
            else
            {
                // This branch is taken when the telephone clause was appended last, since that
                // clause ends in "))" and whr is already complete.
                sqlkey = whr;
            }
        }
        // full sql string
        w_whr = a_sql + sqlkey + new PBString(" ORDER BY NA_Associate.AssociateID ASC,NA_Associate.LastName ASC, NA_Associate.FirstName ASC");
    }

    /// <summary>
    /// Builds the clients/types query. Unlike the method above, literals keep their WordCap form
    /// instead of being upper-cased, three separate phone inputs are accepted, and each phone input
    /// is matched against four phone columns.
    /// </summary>
    [PBFunctionAttribute("of_ret_lynx", PBModifier.Public, PBFunctionType.Event)]
    public virtual void of_ret_lynx(c__name_search a_params) {
        PBString sqlkey_initials = PBString.DefaultValue;
        PBString sqlkey_given_names = PBString.DefaultValue;
        PBString sqlkey_surname = PBString.DefaultValue;
        PBString sqlkey_title = PBString.DefaultValue;
        PBString sqlkey_company = PBString.DefaultValue;
        PBString sqlkey_tel = PBString.DefaultValue;
        PBString hld_sql = PBString.DefaultValue;
        PBString whr = PBString.DefaultValue;
        PBString sqlkey = PBString.DefaultValue;
        PBString w_whr = PBString.DefaultValue;
        PBString a_sql = PBString.DefaultValue;
        PBString sql_email = PBString.DefaultValue;
        PBString sql_tel = PBString.DefaultValue;
        PBString sql_mob = PBString.DefaultValue;
        PBString sql_wph = PBString.DefaultValue;
        // As in the method above, this instance is replaced by the PBClone result on the following
        // line.
        c__name_search ldp_names = (c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));

        ldp_names = PBSystemFunctions.PBClone(a_params); 

        // return values string
        if (PBSystemFunctions.IsNull(ldp_names.surname) || ldp_names.surname == new PBString(""))
        {
            sqlkey_surname = new PBString("");
        }
        else
        {
            sqlkey_surname = PBSystemFunctions.WordCap(ldp_names.surname);
            sqlkey_surname = of_fix_quotes(sqlkey_surname);
        }
        if (PBSystemFunctions.IsNull(ldp_names.given_names) || ldp_names.given_names == new PBString(""))
        {
            sqlkey_given_names = new PBString("");
        }
        else
        {
            sqlkey_given_names = PBSystemFunctions.WordCap(ldp_names.given_names);
            sqlkey_given_names = of_fix_quotes(sqlkey_given_names);
        }
        if (PBSystemFunctions.IsNull(ldp_names.initials) || ldp_names.initials == new PBString(""))
        {
            sqlkey_initials = new PBString("");
        }
        else
        {
            sqlkey_initials = PBSystemFunctions.WordCap(ldp_names.initials);
            sqlkey_initials = of_fix_quotes(sqlkey_initials);
        }
        if (PBSystemFunctions.IsNull(ldp_names.pref_title) || ldp_names.pref_title == new PBString(""))
        {
            sqlkey_title = new PBString("");
        }
        else
        {
            sqlkey_title = PBSystemFunctions.WordCap(ldp_names.pref_title);
            sqlkey_title = of_fix_quotes(sqlkey_title);
        }
        sqlkey_tel = new PBString("");
        if (PBSystemFunctions.IsNull(ldp_names.company_name) || ldp_names.company_name == new PBString(""))
        {
            sqlkey_company = new PBString("");
        }
        else
        {
            sqlkey_company = PBSystemFunctions.WordCap(ldp_names.company_name);
            sqlkey_company = of_fix_quotes(sqlkey_company);
        }
        if (PBSystemFunctions.IsNull(ldp_names.email_address) || ldp_names.email_address == new PBString(""))
        {
            sql_email = new PBString("");
        }
        else
        {
            sql_email = ldp_names.email_address;
        }
        if (PBSystemFunctions.IsNull(ldp_names.telephone) || ldp_names.telephone == new PBString(""))
        {
            sql_tel = new PBString("");
        }
        else
        {
            sql_tel = ldp_names.telephone;
            sql_tel = of_fix_quotes(sql_tel);
        }
        if (PBSystemFunctions.IsNull(ldp_names.mobile_no) || ldp_names.mobile_no == new PBString(""))
        {
            sql_mob = new PBString("");
        }
        else
        {
            // Mobile and work numbers are handled like telephone: of_fix_quotes only, no WordCap.
            sql_mob = ldp_names.mobile_no;
            sql_mob = of_fix_quotes(sql_mob);
        }
        if (PBSystemFunctions.IsNull(ldp_names.work_phone) || ldp_names.work_phone == new PBString(""))
        {
            sql_wph = new PBString("");
        }
        else
        {
            sql_wph = ldp_names.work_phone;
            sql_wph = of_fix_quotes(sql_wph);
        }
        // default sql string
        a_sql = new PBString("SELECT clients.client,clients.surname,clients.name1,clients.name2,") + new PBString("types.tname,clients.phoneah,") + new PBString(" clients.phonebh,clients.phonemobile,clients.fax, ") + new PBString("clients.companyname,clients.email") + new PBString(" FROM clients, types WHERE clients.title = types.type AND ");
        // The fixed SELECT already ends in "WHERE clients.title = types.type AND ", so the
        // stripped conditions follow that join condition directly.
        whr = new PBString("");
        w_whr = new PBString("");
        // where clause
        if (sqlkey_surname != new PBString(""))
        {
            // The literal keeps its WordCap form, e.g. "smith" becomes "Smith%". Whether rows
            // stored as "SMITH" match therefore depends on the database's comparison rules.
            whr = whr + new PBString("clients.surname like ") + new PBString("'") + sqlkey_surname + new PBString("%' AND ");
        }
        if (sqlkey_given_names != new PBString(""))
        {
            // Given names may match either name1 or name2. The OR is parenthesized so it is
            // evaluated before the surrounding AND conditions.
            whr = whr + new PBString("(clients.name1 like ") + new PBString("'") + sqlkey_given_names + new PBString("%'  or clients.name2 like '") + sqlkey_given_names + new PBString("%') AND ");
        }
        if (sqlkey_initials != new PBString(""))
        {
            whr = whr + new PBString("(clients.name1 like ") + new PBString("'") + sqlkey_initials + new PBString("%' or clients.name2 like '") + sqlkey_initials + new PBString("%') AND ");
        }
        if (sqlkey_title != new PBString(""))
        {
            // The title is matched against types.type, the column joined to clients.title, and not
            // against types.tname, which the SELECT returns.
            whr = whr + new PBString("types.type like ") + new PBString("'") + sqlkey_title + new PBString("%' AND ");
        }
        if (sqlkey_company != new PBString(""))
        {
            whr = whr + new PBString("clients.companyname like ") + new PBString("'") + sqlkey_company + new PBString("%' AND ");
        }
        if (sql_tel != new PBString(""))
        {
            // The entered number is compared as a prefix against phoneah, phonebh, phonemobile and
            // fax with spaces removed, so a hit in any one of them qualifies the row. Unlike the
            // associate query, this clause ends in " AND " like the others.
            whr = whr + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + sql_tel + new PBString("%' OR ") + new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + sql_tel + new PBString("%' OR ") + new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + sql_tel + new PBString("%' OR ") + new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + sql_tel + new PBString("%') AND ");
        }
        if (sql_mob != new PBString(""))
        {
            // Mobile and work numbers use the same four-column OR test. When several phone fields
            // are filled, each one must match some column of the same client.
            whr = whr + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + sql_mob + new PBString("%' OR ") + new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + sql_mob + new PBString("%' OR ") + new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + sql_mob + new PBString("%' OR ") + new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + sql_mob + new PBString("%') AND ");
        }
        if (sql_wph != new PBString(""))
        {
            whr = whr + new PBString("(replace(clients.phoneah,' ','') like ") + new PBString("'") + sql_wph + new PBString("%' OR ") + new PBString("replace(clients.phonebh,' ','')  like ") + new PBString("'") + sql_wph + new PBString("%' OR ") + new PBString("replace(clients.phonemobile,' ','')  like ") + new PBString("'") + sql_wph + new PBString("%' OR ") + new PBString("replace(clients.fax,' ','') like ") + new PBString("'") + sql_wph + new PBString("%') AND ");
        }
        // The no-criteria branch needs nine markers to be "", including sqlkey_tel, which this
        // method never sets from the criteria.
        if (sqlkey_surname == new PBString("") & sqlkey_given_names == new PBString("") & sqlkey_initials == new PBString("") & sqlkey_title == new PBString("") & sqlkey_tel == new PBString("") & sqlkey_company == new PBString("") & sql_tel == new PBString("") & sql_mob == new PBString("") & sql_wph == new PBString(""))
        {
            // Here the SELECT is not rebuilt, and w_whr keeps the "" it was given before the
            // conditions were built, so no statement is assembled when no criterion is given.
            sqlkey = new PBString("");
        }
        else
        {	// remove ' AND ' from end
            // Every clause in this method ends in " AND ", so this test holds whenever a criterion
            // is given, and the last five characters are cut as in the associate query.
            if (PBSystemFunctions.Mid(whr, PBSystemFunctions.Len(whr) - (PBLong)new PBInt(4), (PBLong)new PBInt(5)) == new PBString(" AND "))
            {
                sqlkey = PBSystemFunctions.Mid(whr, (PBLong)new PBInt(1), PBSystemFunctions.Len(whr) - (PBLong)new PBInt(5));
            }
            else
            {
                // The full statement is assembled only in this branch. It is ordered by surname,
                // then name1 and name2, then client.
                sqlkey = whr;
            }
            // full sql string
            w_whr = a_sql + sqlkey + new PBString(" ORDER BY clients.surname ASC,clients.name1 ASC,clients.name2 ASC, clients.client ASC");
        }
    }
}
