/*
 * Turns the fields of a c__name_search request into a SELECT statement held in ls_final_sql. Each
 * method first normalises every input field to a cleaned string, with null or empty becoming "".
 * It then appends one prefix-match condition per non-empty field, each ending in " AND ", and
 * strips the trailing " AND " before adding an ORDER BY. of_ret_pathway queries the flat
 * Infodbo.Names table, and of_ret_pathway_talvovex queries a set of joined CNA tables with
 * case-insensitive matching.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_prop_rating_search : PBNonVisualObject {
    
    /// <summary>
    /// Builds a search over Infodbo.Names from the name, title, company and phone fields of
    /// a_params; if every one of these is empty, ls_final_sql stays "".
    /// </summary>
    [PBFunctionAttribute("of_ret_pathway", PBModifier.None, PBFunctionType.Other)]
    public virtual void of_ret_pathway(c__name_search a_params) {
		// Declarations
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_pathway = PBString.DefaultValue;
		PBString ls_given_name = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_where = PBString.DefaultValue;
		PBString ls_final_sql = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_comp_name = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_email_address = PBString.DefaultValue;
		PBString ls_mobile = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_criteria = PBString.DefaultValue;
        // Initialise Locals
        c__name_search lnvo_params = (c__name_search)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__name_search));
        lnvo_params = PBSystemFunctions.PBClone(a_params);
		// Null and "" are both treated as absent and folded to "", so every later test only needs
		// to compare against "". WordCap puts the value in word-capitalised form before it goes
		// through of_fix_quotes.
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.surname) | lnvo_params.surname == new PBString(""))) {
			ls_surname = PBSystemFunctions.WordCap(lnvo_params.surname);
			ls_surname = this.of_fix_quotes(ls_surname);
		} else {
			ls_surname = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.given_names) | lnvo_params.given_names == new PBString(""))) {
			ls_given_name = PBSystemFunctions.WordCap(lnvo_params.given_names);
			ls_given_name = this.of_fix_quotes(ls_given_name);
		} else {
			ls_given_name = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.initials) | lnvo_params.initials == new PBString(""))) {
			ls_initials = PBSystemFunctions.WordCap(lnvo_params.initials);
			ls_initials = this.of_fix_quotes(ls_initials);
		} else {
			ls_initials = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.pref_title) | lnvo_params.pref_title == new PBString(""))) {
			ls_title = PBSystemFunctions.WordCap(lnvo_params.pref_title);
			ls_title = this.of_fix_quotes(ls_title);
		} else {
			ls_title = new PBString("");
		}
		ls_pathway = new PBString("");
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.company_name) | lnvo_params.company_name == new PBString(""))) {
			ls_comp_name = PBSystemFunctions.WordCap(lnvo_params.company_name);
			ls_comp_name = this.of_fix_quotes(ls_comp_name);
		} else {
			ls_comp_name = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.email_address) | lnvo_params.email_address == new PBString(""))) {
			// Unlike the other fields, the email value is not passed through of_fix_quotes, and no
			// condition below uses it.
			ls_email_address = lnvo_params.email_address;
		} else {
			ls_email_address = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.telephone) | lnvo_params.telephone == new PBString(""))) {
			ls_phone = lnvo_params.telephone;
			ls_phone = this.of_fix_quotes(ls_phone);
		} else {
			ls_phone = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.mobile_no) | lnvo_params.mobile_no == new PBString(""))) {
			ls_mobile = lnvo_params.mobile_no;
			ls_mobile = this.of_fix_quotes(ls_mobile);
		} else {
			ls_mobile = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.work_phone) | lnvo_params.work_phone == new PBString(""))) {
			ls_work_phone = lnvo_params.work_phone;
			ls_work_phone = this.of_fix_quotes(ls_work_phone);
		} else {
			ls_work_phone = new PBString("");
		}
		// The statement ends in "WHERE ", so the criteria must be appended straight after it.
		ls_sql = new PBString("select name_key, surname, given_name, title, phone_h, phone_w, phone_m, fax, email, is_company ") + new PBString("from Infodbo.Names WHERE ");
		ls_where = new PBString("");
		ls_final_sql = new PBString("");
		if (!(bool)(ls_surname != new PBString(""))) {
		} else {
			// Each condition is a prefix match with a trailing wildcard: surname "Smi" gives
			// "surname like 'Smi%' AND ".
			ls_where = ls_where + new PBString("surname like ") + new PBString("'") + ls_surname + new PBString("%' AND ");
		}
		if (!(bool)(ls_given_name != new PBString(""))) {
		} else {
			ls_where = ls_where + new PBString("given_name like ") + new PBString("'") + ls_given_name + new PBString("%'   AND ");
		}
		if (!(bool)(ls_initials != new PBString(""))) {
		} else {
			// Initials are matched against given_name as well, so supplying both given names and
			// initials requires both prefixes to match the same column.
			ls_where = ls_where + new PBString("given_name like ") + new PBString("'") + ls_initials + new PBString("%' AND ");
		}
		if (!(bool)(ls_title != new PBString(""))) {
		} else {
			ls_where = ls_where + new PBString("title like ") + new PBString("'") + ls_title + new PBString("%' AND ");
		}
		if (!(bool)(ls_comp_name != new PBString(""))) {
		} else {
			// A company name is also matched against surname, and the row must additionally have
			// IS_Company = 'T'.
			ls_where = ls_where + new PBString("surname like ") + new PBString("'") + ls_comp_name + new PBString("%'  and IS_Company = 'T' AND ");
		}
		if (!(bool)(ls_phone != new PBString(""))) {
		} else {
			// Spaces are removed from the stored numbers before comparing, so a typed prefix with
			// no spaces matches a stored number such as "021 555 1234". One OR group tests all
			// four number columns, so the value may appear in any of them.
			ls_where = ls_where + new PBString("(replace(phone_h,' ','') like ") + new PBString("'") + ls_phone + new PBString("%' OR ") + new PBString("replace(phone_w,' ','') like ") + new PBString("'") + ls_phone + new PBString("%' OR ") + new PBString("replace(phone_m,' ','') like ") + new PBString("'") + ls_phone + new PBString("%' OR ") + new PBString("replace(fax,' ','') like") + new PBString("'") + ls_phone + new PBString("%') AND ");
		}
		if (!(bool)(ls_mobile != new PBString(""))) {
		} else {
			ls_where = ls_where + new PBString("(replace(phone_h,' ','') like ") + new PBString("'") + ls_mobile + new PBString("%' OR ") + new PBString("replace(phone_w,' ','') like ") + new PBString("'") + ls_mobile + new PBString("%' OR ") + new PBString("replace(phone_m,' ','') like ") + new PBString("'") + ls_mobile + new PBString("%' OR ") + new PBString("replace(fax,' ','') like") + new PBString("'") + ls_mobile + new PBString("%') AND ");
		}
		if (!(bool)(ls_work_phone != new PBString(""))) {
		} else {
			ls_where = ls_where + new PBString("(replace(phone_h,' ','') like ") + new PBString("'") + ls_work_phone + new PBString("%' OR ") + new PBString("replace(phone_w,' ','') like ") + new PBString("'") + ls_work_phone + new PBString("%' OR ") + new PBString("replace(phone_m,' ','') like ") + new PBString("'") + ls_work_phone + new PBString("%' OR ") + new PBString("replace(fax,' ','') like") + new PBString("'") + ls_work_phone + new PBString("%') AND ");
		}
		// Email is not part of this all-empty test, and ls_pathway is always "" here, so that term
		// never changes the outcome.
		if (!(bool)(ls_surname == new PBString("") & ls_given_name == new PBString("") & ls_initials == new PBString("") & ls_title == new PBString("") & ls_pathway == new PBString("") & ls_comp_name == new PBString("") & ls_phone == new PBString("") & ls_work_phone == new PBString("") & ls_mobile == new PBString(""))) {
			// Mid at Len-4 for 5 characters reads the last five characters. For "surname like
			// 'Smi%' AND " (length 24), Mid(s, 20, 5) is " AND ", and Mid(s, 1, 19) leaves
			// "surname like 'Smi%'".
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_where, Sybase.PowerBuilder.PBSystemFunctions.Len(ls_where) - 4, 5) == new PBString(" AND "))) {
				ls_criteria = PBSystemFunctions.Mid(ls_where, 1, PBSystemFunctions.Len(ls_where) - 5);
			} else {
				ls_criteria = ls_where;
			}
			// Ordering by name_key after the two name columns gives people with the same name a
			// fixed order.
			ls_final_sql = ls_sql + ls_criteria + new PBString(" ORDER BY surname ASC,given_name ASC, name_key ASC");
		} else {
			ls_criteria = new PBString("");
		}
	}
    
    /// <summary>
    /// Builds the same kind of search against the joined CNA identity, person, title, company and
    /// communication tables. Matching is case-insensitive, and email and telephone are tested
    /// against the communication description.
    /// </summary>
    [PBFunctionAttribute("of_ret_pathway_talvovex", PBModifier.None, PBFunctionType.Other)]
    public virtual void of_ret_pathway_talvovex(c__name_search a_params) {
		// Declarations
		PBString ls_surname = PBString.DefaultValue;
		PBString ls_pathway = PBString.DefaultValue;
		PBString ls_given_name = PBString.DefaultValue;
		PBString ls_sql = PBString.DefaultValue;
		PBString ls_where = PBString.DefaultValue;
		PBString ls_final_sql = PBString.DefaultValue;
		PBString ls_initials = PBString.DefaultValue;
		PBString ls_title = PBString.DefaultValue;
		PBString ls_comp_name = PBString.DefaultValue;
		PBString ls_phone = PBString.DefaultValue;
		PBString ls_email_address = PBString.DefaultValue;
		PBString ls_mobile = PBString.DefaultValue;
		PBString ls_work_phone = PBString.DefaultValue;
		PBString ls_criteria = PBString.DefaultValue;
        // Initialise Locals
        c__name_search lnvo_params = (c__name_search)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__name_search));
        lnvo_params = PBSystemFunctions.PBClone(a_params);
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.surname) | lnvo_params.surname == new PBString(""))) {
			ls_surname = PBSystemFunctions.WordCap(lnvo_params.surname);
			ls_surname = this.of_fix_quotes(ls_surname);
		} else {
			ls_surname = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.given_names) | lnvo_params.given_names == new PBString(""))) {
			ls_given_name = PBSystemFunctions.WordCap(lnvo_params.given_names);
			ls_given_name = this.of_fix_quotes(ls_given_name);
		} else {
			ls_given_name = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.initials) | lnvo_params.initials == new PBString(""))) {
			ls_initials = PBSystemFunctions.WordCap(lnvo_params.initials);
			ls_initials = this.of_fix_quotes(ls_initials);
		} else {
			ls_initials = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.pref_title) | lnvo_params.pref_title == new PBString(""))) {
			ls_title = PBSystemFunctions.WordCap(lnvo_params.pref_title);
			ls_title = this.of_fix_quotes(ls_title);
		} else {
			ls_title = new PBString("");
		}
		ls_pathway = new PBString("");
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.company_name) | lnvo_params.company_name == new PBString(""))) {
			ls_comp_name = PBSystemFunctions.WordCap(lnvo_params.company_name);
			ls_comp_name = this.of_fix_quotes(ls_comp_name);
		} else {
			ls_comp_name = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.email_address) | lnvo_params.email_address == new PBString(""))) {
			ls_email_address = lnvo_params.email_address;
			// Here the email does go through of_fix_quotes, because this method places it inside a
			// quoted literal.
			ls_email_address = this.of_fix_quotes(ls_email_address);
		} else {
			ls_email_address = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.telephone) | lnvo_params.telephone == new PBString(""))) {
			ls_phone = lnvo_params.telephone;
			ls_phone = this.of_fix_quotes(ls_phone);
		} else {
			ls_phone = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.mobile_no) | lnvo_params.mobile_no == new PBString(""))) {
			// Mobile and work phone are copied without quote handling; they count toward the
			// all-empty test but add no condition.
			ls_mobile = lnvo_params.mobile_no;
		} else {
			ls_mobile = new PBString("");
		}
		if (!(bool)(PBSystemFunctions.IsNull(lnvo_params.work_phone) | lnvo_params.work_phone == new PBString(""))) {
			ls_work_phone = lnvo_params.work_phone;
		} else {
			ls_work_phone = new PBString("");
		}
		// Every join is a left outer join from CNAIDTY, so an identity with several cnapcom rows
		// appears once per communication row, and a missing person or title row yields nulls
		// rather than dropping the identity.
		ls_sql = new PBString("SELECT q.tpkcnaidty, p.GIVENNAME, p.SURNAME, t.TITLE, ") + new PBString("a.CommType, b.DESCR, c.COMPNAME, p.INITIALS ") + new PBString(" FROM CNAIDTY q left outer join cnapcom b on q.tpkcnaidty=b.tfkcnaidty ") + new PBString("left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY ") + new PBString("left outer join CNACOMT a on a.TPKCNACOMT=b.TFKCNACOMT ") + new PBString("left outer join cnapers p   ON p.tfkcnaidty  =q.tpkcnaidty ") + new PBString("left outer join CNATITL T   ON T.TPKCNATITL  =P.TFKCNATITL WHERE ");
		ls_where = new PBString("");
		ls_final_sql = new PBString("");
		if (!(bool)(ls_surname != new PBString(""))) {
		} else {
			// Both sides are upper-cased, so "smi" typed and "SMITH" stored still match.
			ls_where = ls_where + new PBString("Upper(p.SURNAME) like ") + new PBString("'") + PBSystemFunctions.Upper(ls_surname) + new PBString("%' AND ");
		}
		if (!(bool)(ls_given_name != new PBString(""))) {
		} else {
			ls_where = ls_where + new PBString("Upper(p.GIVENNAME) like ") + new PBString("'") + PBSystemFunctions.Upper(ls_given_name) + new PBString("%' AND ");
		}
		if (!(bool)(ls_initials != new PBString(""))) {
		} else {
			ls_where = ls_where + new PBString("Upper(p.INITIALS) like ") + new PBString("'") + PBSystemFunctions.Upper(ls_initials) + new PBString("%' AND ");
		}
		if (!(bool)(ls_title != new PBString(""))) {
		} else {
			ls_where = ls_where + new PBString("Upper(t.TITLE) like ") + new PBString("'") + PBSystemFunctions.Upper(ls_title) + new PBString("%' AND ");
		}
		if (!(bool)(ls_email_address != new PBString(""))) {
		} else {
			// The email condition has a leading wildcard as well as a trailing one, so it matches
			// the value anywhere in the description rather than only as a prefix.
			ls_where = ls_where + new PBString("(replace(b.DESCR,' ','') like ") + new PBString("'%") + ls_email_address + new PBString("%') AND ");
		}
		if (!(bool)(ls_phone != new PBString(""))) {
		} else {
			// This clause closes with " )" and no " AND ", so when telephone is supplied the
			// trimming test below finds no trailing " AND " and keeps ls_where whole.
			ls_where = ls_where + new PBString("(replace(b.DESCR,' ','') like ") + new PBString("'") + ls_phone + new PBString("%' )");
		}
		// Company name is left out of this test and has no condition of its own. When it is the
		// only field given, the method returns early with ls_final_sql still "".
		if ((bool)(ls_surname == new PBString("") & ls_given_name == new PBString("") & ls_initials == new PBString("") & ls_title == new PBString("") & ls_pathway == new PBString("") & ls_phone == new PBString("") & ls_mobile == new PBString("") & ls_work_phone == new PBString("") & ls_email_address == new PBString(""))) {
			if ((bool)(ls_comp_name != new PBString(""))) {
				return;
			}
			ls_criteria = new PBString("");
		} else {
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_where, Sybase.PowerBuilder.PBSystemFunctions.Len(ls_where) - 4, 5) == new PBString(" AND "))) {
				ls_criteria = PBSystemFunctions.Mid(ls_where, 1, PBSystemFunctions.Len(ls_where) - 5);
			} else {
				ls_criteria = ls_where;
			}
			// Sorting by the identity key keeps the rows for one identity together, and
			// B.TPKCNAPCOM descending orders that identity's communication rows from the highest
			// key down.
			ls_final_sql = ls_sql + ls_criteria + new PBString("ORDER BY  p.surname asc,  p.givenname asc,  Q.TPKCNAIDTY asc, B.TPKCNAPCOM  desc");
		}
	}
}
