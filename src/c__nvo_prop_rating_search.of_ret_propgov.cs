/*
 * Builds name and company search SQL for property-rating lookups, and works out which property
 * system is configured. Both search builders work on a clone of a c__name_search. Null or blank
 * fields become empty, name fields are word-capitalised, and most fields pass through
 * of_fix_quotes. Each non-empty field adds a LIKE clause ending in ' AND '; the final ' AND ' is
 * stripped, and the select, filter and ORDER BY are joined into a local SQL string.
 * of_lookup_address first calls of_connect_prop_sys and records its status, then reads type codes
 * from sr_parameters into instance fields and sets the system's display name from the property
 * code.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

public partial class c__nvo_prop_rating_search : PBNonVisualObject
{

		/// <summary>
		/// Builds a prefix search over merit_names from the caller's criteria. Each non-empty field
		/// adds one LIKE clause, and all clauses are joined by AND, so a row must match every field
		/// supplied.
		/// </summary>
		[PBFunctionAttribute("of_ret_propgov", PBModifier.Public, PBFunctionType.Function)]
		public virtual  void of_ret_propgov(c__name_search a_params)
		{
			PBString lstr_surname;
			PBString lstr_filter_criteria;
			PBString lstr_given_names;
			PBString lstr_select;
			PBString lstr_not_linked;
			PBString lstr_sql;
			PBString lstr_search_text;
			PBString lstr_prefix;
			PBString lstr_initials;
			PBString lstr_email;
			PBString lstr_phone;
			PBString lstr_mobile;
			PBString lstr_work_phone;
			PBString lstr_company_name;
			PBString lstr_company_owner;
			c__name_search lstr_params = (c__name_search)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__name_search));
			
			// Works on a clone, so the normalising below leaves the caller's a_params as it was.
			lstr_params = PBSystemFunctions.PBClone(a_params);
			// Null and empty are treated alike: either one leaves the field empty, which later
			// means no clause. Otherwise WordCap capitalises each word, so 'mc donald' becomes 'Mc
			// Donald'. The result then goes to of_fix_quotes before it is placed inside a
			// single-quoted SQL literal.
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.surname) | lstr_params.surname == new PBString(""))))
			{
				lstr_surname = new PBString("");
			}
			else
			{
				lstr_surname = PBSystemFunctions.WordCap(lstr_params.surname);
				lstr_surname = this.of_fix_quotes(lstr_surname);
			}
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.given_names) | lstr_params.given_names == new PBString(""))))
			{
				lstr_given_names = new PBString("");
			}
			else
			{
				lstr_given_names = PBSystemFunctions.WordCap(lstr_params.given_names);
				lstr_given_names = this.of_fix_quotes(lstr_given_names);
			}
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.initials) | lstr_params.initials == new PBString(""))))
			{
				lstr_initials = new PBString("");
			}
			else
			{
				lstr_initials = PBSystemFunctions.WordCap(lstr_params.initials);
				lstr_initials = this.of_fix_quotes(lstr_initials);
			}
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.pref_title) | lstr_params.pref_title == new PBString(""))))
			{
				lstr_prefix = new PBString("");
			}
			else
			{
				lstr_prefix = PBSystemFunctions.WordCap(lstr_params.pref_title);
				lstr_prefix = this.of_fix_quotes(lstr_prefix);
			}
			// Nothing else is assigned to this here, so it only adds a true term to the all-empty
			// check below.
			lstr_company_owner = new PBString("");
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.company_name) | lstr_params.company_name == new PBString(""))))
			{
				lstr_company_name = new PBString("");
			}
			else
			{
				lstr_company_name = PBSystemFunctions.WordCap(lstr_params.company_name);
				lstr_company_name = this.of_fix_quotes(lstr_company_name);
			}
			// The email is copied as given, without WordCap or of_fix_quotes, and no clause below
			// reads it.
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.email_address) | lstr_params.email_address == new PBString(""))))
			{
				lstr_email = new PBString("");
			}
			else
			{
				lstr_email = lstr_params.email_address;
			}
			// Phone numbers skip WordCap but still go through of_fix_quotes.
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.telephone) | lstr_params.telephone == new PBString(""))))
			{
				lstr_phone = new PBString("");
			}
			else
			{
				lstr_phone = lstr_params.telephone;
				lstr_phone = this.of_fix_quotes(lstr_phone);
			}
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.mobile_no) | lstr_params.mobile_no == new PBString(""))))
			{
				lstr_mobile = new PBString("");
			}
			else
			{
				lstr_mobile = lstr_params.mobile_no;
				lstr_mobile = this.of_fix_quotes(lstr_mobile);
			}
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.work_phone) | lstr_params.work_phone == new PBString(""))))
			{
				lstr_work_phone = new PBString("");
			}
			else
			{
				lstr_work_phone = lstr_params.work_phone;
				lstr_work_phone = this.of_fix_quotes(lstr_work_phone);
			}
			// The select ends with WHERE, so a condition must follow it. The full SQL is only
			// assembled when at least one field produced a clause.
			lstr_select = new PBString("select entity_name_address_id, ena_surname, ena_given_names, ena_title, entity_phone_number_private, ") + new PBString(" entity_phone_number_business, entity_phone_number_mobile, entity_fax_number, entity_email_address from merit_names WHERE ");
			lstr_filter_criteria = new PBString("");
			lstr_not_linked = new PBString("");
			// Every clause is a prefix match (the value followed by %) and ends with ' AND '; the
			// last one is trimmed further down. For example, surname 'smith' adds ena_surname like
			// 'Smith%' AND.
			if (!!(bool)(lstr_surname != new PBString("")))
			{
				lstr_filter_criteria = lstr_filter_criteria + new PBString("ena_surname like ") + new PBString("'") + lstr_surname + new PBString("%' AND ");
			}
			if (!!(bool)(lstr_given_names != new PBString("")))
			{
				lstr_filter_criteria = lstr_filter_criteria + new PBString("ena_given_names like ") + new PBString("'") + lstr_given_names + new PBString("%'   AND ");
			}
			if (!!(bool)(lstr_initials != new PBString("")))
			{
				lstr_filter_criteria = lstr_filter_criteria + new PBString("(ena_given_names like ") + new PBString("'") + lstr_initials + new PBString("%') AND ");
			}
			if (!!(bool)(lstr_prefix != new PBString("")))
			{
				lstr_filter_criteria = lstr_filter_criteria + new PBString("ena_title like ") + new PBString("'") + lstr_prefix + new PBString("%' AND ");
			}
			// Company name is matched against the same ena_surname column as the surname. When
			// both are given, both must prefix-match that one column.
			if (!!(bool)(lstr_company_name != new PBString("")))
			{
				lstr_filter_criteria = lstr_filter_criteria + new PBString("ena_surname like ") + new PBString("'") + lstr_company_name + new PBString("%' AND ");
			}
			// Spaces are removed from each stored number before matching, and the value may match
			// any of the four number columns. The phone, mobile and work phone groups are built
			// the same way and joined by AND, so each number supplied must match at least one
			// column.
			if (!!(bool)(lstr_phone != new PBString("")))
			{
				lstr_filter_criteria = lstr_filter_criteria + new PBString("(replace(entity_phone_number_private,' ','') like ") + new PBString("'") + lstr_phone + new PBString("%' OR ") + new PBString("replace(entity_phone_number_business,' ','') like ") + new PBString("'") + lstr_phone + new PBString("%' OR ") + new PBString("replace(entity_phone_number_mobile,' ','') like ") + new PBString("'") + lstr_phone + new PBString("%' OR ") + new PBString("replace(entity_fax_number,' ','') like") + new PBString("'") + lstr_phone + new PBString("%') AND ");
			}
			if (!!(bool)(lstr_mobile != new PBString("")))
			{
				lstr_filter_criteria = lstr_filter_criteria + new PBString("(replace(entity_phone_number_private,' ','') like ") + new PBString("'") + lstr_mobile + new PBString("%' OR ") + new PBString("replace(entity_phone_number_business,' ','') like ") + new PBString("'") + lstr_mobile + new PBString("%' OR ") + new PBString("replace(entity_phone_number_mobile,' ','') like ") + new PBString("'") + lstr_mobile + new PBString("%' OR ") + new PBString("replace(entity_fax_number,' ','') like") + new PBString("'") + lstr_mobile + new PBString("%') AND ");
			}
			if (!!(bool)(lstr_work_phone != new PBString("")))
			{
				lstr_filter_criteria = lstr_filter_criteria + new PBString("(replace(entity_phone_number_private,' ','') like ") + new PBString("'") + lstr_work_phone + new PBString("%' OR ") + new PBString("replace(entity_phone_number_business,' ','') like ") + new PBString("'") + lstr_work_phone + new PBString("%' OR ") + new PBString("replace(entity_phone_number_mobile,' ','') like ") + new PBString("'") + lstr_work_phone + new PBString("%' OR ") + new PBString("replace(entity_fax_number,' ','') like") + new PBString("'") + lstr_work_phone + new PBString("%') AND ");
			}
			// With every field empty there is no WHERE condition, so the search text stays empty
			// and no SQL is built.
			if (!!((bool)(lstr_surname == new PBString("") & lstr_given_names == new PBString("") & lstr_initials == new PBString("") & lstr_prefix == new PBString("") & lstr_company_owner == new PBString("") & lstr_company_name == new PBString("") & lstr_phone == new PBString("") & lstr_mobile == new PBString("") & lstr_work_phone == new PBString(""))))
			{
				lstr_search_text = new PBString("");
			}
			else
			{
				// Mid is 1-based, so starting at Len-4 and taking 5 characters reads the last
				// five. For a 30-character filter that is characters 26 to 30; if they are ' AND
				// ', Mid from 1 for 25 drops them.
				if (!!(bool)(PBSystemFunctions.Mid(lstr_filter_criteria, PBSystemFunctions.Len(lstr_filter_criteria) - new PBInt(4), new PBInt(5)) == new PBString(" AND ")))
				{
					lstr_search_text = PBSystemFunctions.Mid(lstr_filter_criteria, new PBInt(1), PBSystemFunctions.Len(lstr_filter_criteria) - new PBInt(5));
				}
				else
				{
					lstr_search_text = lstr_filter_criteria;
				}
				// Ordering ends on entity_name_address_id, so rows with equal names still come
				// back in a fixed order.
				lstr_sql = lstr_select + lstr_search_text + new PBString(" ORDER BY ena_surname ASC, ena_given_names ASC, entity_name_address_id ASC");
			}
		}

		/// <summary>
		/// Company search over CNAIDTY joined to its communication, company, person and title
		/// tables. Only company name, email and telephone can add clauses.
		/// </summary>
		[PBFunctionAttribute("of_ret_pathway_talvovex_company", PBModifier.Public, PBFunctionType.Function)]
		public virtual  void of_ret_pathway_talvovex_company(c__name_search a_params)
		{
			PBString lstr_surname;
			PBString lstr_filter_criteria;
			PBString lstr_given_names;
			PBString lstr_select;
			PBString lstr_not_linked;
			PBString lstr_sql;
			PBString lstr_search_text;
			PBString lstr_prefix;
			PBString lstr_initials;
			PBString lstr_email;
			PBString lstr_phone;
			PBString lstr_company_name;
			PBString lstr_company_owner;
			c__name_search lstr_params = (c__name_search)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__name_search));
			
			lstr_params = PBSystemFunctions.PBClone(a_params);
			// The person-name fields are fixed to empty, so the shared all-empty check below
			// depends only on company name, email and phone.
			lstr_surname = new PBString("");
			lstr_given_names = new PBString("");
			lstr_initials = new PBString("");
			lstr_prefix = new PBString("");
			lstr_company_owner = new PBString("");
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.company_name) | lstr_params.company_name == new PBString(""))))
			{
				lstr_company_name = new PBString("");
			}
			else
			{
				lstr_company_name = PBSystemFunctions.WordCap(lstr_params.company_name);
				lstr_company_name = this.of_fix_quotes(lstr_company_name);
			}
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.email_address) | lstr_params.email_address == new PBString(""))))
			{
				lstr_email = new PBString("");
			}
			else
			{
				lstr_email = lstr_params.email_address;
				lstr_email = this.of_fix_quotes(lstr_email);
			}
			if (!!((bool)(PBSystemFunctions.IsNull(lstr_params.telephone) | lstr_params.telephone == new PBString(""))))
			{
				lstr_phone = new PBString("");
			}
			else
			{
				lstr_phone = lstr_params.telephone;
				lstr_phone = this.of_fix_quotes(lstr_phone);
			}
			// The left outer joins keep identity rows that lack a company, person or communication
			// record. A condition on c or b in the WHERE then drops rows where that joined value
			// is null. Each matching communication row gives a separate result row.
			lstr_select = new PBString("SELECT q.tpkcnaidty, p.GIVENNAME, p.SURNAME, t.TITLE, ") + new PBString("a.CommType, b.DESCR, c.COMPNAME, p.INITIALS ") + new PBString(" FROM CNAIDTY q left outer join cnaccom b on q.tpkcnaidty=b.tfkcnaidty ") + new PBString("left outer join CNACPNY c on q.tpkcnaidty = c.TFKCNAIDTY ") + new PBString("left outer join CNACOMT a on a.TPKCNACOMT=b.TFKCNACOMT ") + new PBString("left outer join cnapers p   ON p.tfkcnaidty  =q.tpkcnaidty ") + new PBString("left outer join CNATITL T   ON T.TPKCNATITL  =P.TFKCNATITL WHERE ");
			lstr_filter_criteria = new PBString("");
			lstr_not_linked = new PBString("");
			if (!!(bool)(lstr_company_name != new PBString("")))
			{
				// Both sides are upper-cased, so the company prefix match ignores case. For
				// example, 'river co' becomes 'River Co' through WordCap, then 'RIVER CO%', and is
				// compared with Upper(c.COMPNAME).
				lstr_filter_criteria = lstr_filter_criteria + new PBString("Upper(c.COMPNAME) like ") + new PBString("'") + PBSystemFunctions.Upper(lstr_company_name) + new PBString("%' AND ");
			}
			if (!!(bool)(lstr_email != new PBString("")))
			{
				// Email is matched anywhere inside the space-stripped DESCR value (% on both
				// sides), unlike the prefix matches elsewhere.
				lstr_filter_criteria = lstr_filter_criteria + new PBString("(replace(b.DESCR,' ','') like ") + new PBString("'%") + lstr_email + new PBString("%') AND ");
			}
			if (!!(bool)(lstr_phone != new PBString("")))
			{
				// The phone clause is appended last and ends in ')' rather than ' AND ', so the
				// trim below only removes anything when no phone was given. Email and phone both
				// test b.DESCR, so when both are given, one communication row must satisfy both.
				lstr_filter_criteria = lstr_filter_criteria + new PBString("(replace(b.DESCR,' ','') like ") + new PBString("'") + lstr_phone + new PBString("%' )");
			}
			if (!!((bool)(lstr_surname == new PBString("") & lstr_given_names == new PBString("") & lstr_initials == new PBString("") & lstr_prefix == new PBString("") & lstr_company_owner == new PBString("") & lstr_company_name == new PBString("") & lstr_phone == new PBString("") & lstr_email == new PBString(""))))
			{
				lstr_search_text = new PBString("");
			}
			else
			{
				// Same last-five-character check as in of_ret_propgov, dropping a trailing ' AND '
				// left by the company or email clause.
				if (!!(bool)(PBSystemFunctions.Mid(lstr_filter_criteria, PBSystemFunctions.Len(lstr_filter_criteria) - new PBInt(4), new PBInt(5)) == new PBString(" AND ")))
				{
					lstr_search_text = PBSystemFunctions.Mid(lstr_filter_criteria, new PBInt(1), PBSystemFunctions.Len(lstr_filter_criteria) - new PBInt(5));
				}
				else
				{
					lstr_search_text = lstr_filter_criteria;
				}
				lstr_sql = lstr_select + lstr_search_text + new PBString("ORDER BY c.COMPNAME asc,  Q.TPKCNAIDTY asc, B.TPKCNACCOM  desc");
			}
		}

		/// <summary>
		/// Connects to the property system, loads the configured type codes and sets the system
		/// display name. The codes and name are kept in instance fields, so later calls on this
		/// object see the values read here.
		/// </summary>
		[PBFunctionAttribute("of_lookup_address", PBModifier.Public, PBFunctionType.Function)]
		public virtual  c__address_lookup_result of_lookup_address(PBString name_origin, PBLong name_id, PBLong name_ctr)
		{
			PBString lstr_sql;
			c__address_lookup_result i_address_lookup_result = (c__address_lookup_result)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__address_lookup_result));
			c__db_connection_result i_db_connection_result = (c__db_connection_result)((IPBSession)(PBSessionBase.GetCurrentSession())).CreateInstance(typeof(c__db_connection_result));
			
			// The connection result is cloned, and only its ws_status is kept, in il_prop_connect.
			i_db_connection_result = PBSystemFunctions.PBClone(this.of_connect_prop_sys());
			this.il_prop_connect = i_db_connection_result.ws_status;
			// The into array is seeded with the current field values. After the select, the
			// fetched strings are read back from the same slots in column order: wb_atype into
			// istr_addr_type and sys_property into istr_prop_type.
			IPBValue[] l_into_values = new IPBValue[] { this.istr_addr_type, this.istr_prop_type };
			IntPtr l_runtime = PBSession.CurrentSession.rtthis;
			DBStatement l_statement = new DBStatement(new string[] { "select wb_atype,sys_property     from sr_parameters " }, null);
			DBStatement l_select = new DBStatement(l_statement, new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) });
			// The select runs through the application-level sqlca transaction object, reading both
			// columns as strings.
			PBSQL.Select(l_runtime, l_select, null, l_into_values, new PBDataType[] { PBDataType.String, PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
			this.istr_addr_type = (PBString)l_into_values[0];
			this.istr_prop_type = (PBString)l_into_values[1];
			PBString _ptype = this.istr_prop_type;
			// Each known code sets a fixed display name in istr_prop_sys_name, and 'B' and 'D'
			// share one name. Only 'P' and 'M' also run extra setup, through of_stack_excludes and
			// of_cm_setup. An unknown code leaves the previous name unchanged.
			if (!!(bool)(_ptype == new PBString("P")))
			{
				this.istr_prop_sys_name = new PBString("Proclaim");
				this.of_stack_excludes();
			}
			else if (!!(bool)(_ptype == new PBString("M")))
			{
				this.istr_prop_sys_name = new PBString("Council Manager");
				this.of_cm_setup();
			}
			else if (!!(bool)(_ptype == new PBString("L")))
			{
				this.istr_prop_sys_name = new PBString("Lynx");
			}
			else if (!!(bool)((bool)(_ptype == new PBString("B")) | _ptype == new PBString("D")))
			{
				this.istr_prop_sys_name = new PBString("GEAC Pathway");
			}
			else if (!!(bool)(_ptype == new PBString("G")))
			{
				this.istr_prop_sys_name = new PBString("Prop.Gov");
			}
			else if (!!(bool)(_ptype == new PBString("V")))
			{
				this.istr_prop_sys_name = new PBString("Authority(Parcel)");
			}
			else if (!!(bool)(_ptype == new PBString("W")))
			{
				this.istr_prop_sys_name = new PBString("Authority(Assessment)");
			}
			else if (!!(bool)(_ptype == new PBString("X")))
			{
				this.istr_prop_sys_name = new PBString("Magiq");
			}
			// 'Linked' is turned into '*'; any other origin is kept as passed.
			if (!!(bool)(name_origin == new PBString("Linked")))
			{
				name_origin = new PBString("*");
			}
			lstr_sql = name_origin;
			return i_address_lookup_result;
		}
}
