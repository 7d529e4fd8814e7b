/*
 * Builds a customer lookup query against vn_view_merit_customers from the fields of a
 * c__name_search. Each non-empty field is passed through of_fix_quotes and turned into a LIKE
 * condition ending in " AND ". Every field except email and telephone is first word-capitalised.
 * The conditions are joined, the last " AND " is cut off, and the text is appended after WHERE.
 * With no field filled, the WHERE keyword is dropped so every row is selected. Results are ordered
 * by surname, first name and customer id.
 */
using Sybase.PowerBuilder;

public partial class c__nvo_prop_rating_search : PBNonVisualObject {
    /// <summary>
    /// of_ret_magiq
    /// </summary>
    [PBFunction("of_ret_magiq", PBModifier.None, PBFunctionType.Function),]
	public virtual void of_ret_magiq( c__name_search a_params) {
		PBString v1_surname_part1 = PBString.DefaultValue;
		PBString v2_sql = PBString.DefaultValue;
		PBString v3_given_names_part1 = PBString.DefaultValue;
		PBString v4_base_sql = PBString.DefaultValue;
		PBString v5_where_sql = PBString.DefaultValue;
		PBString v6_finsql = PBString.DefaultValue;
		PBString v7_middle = PBString.DefaultValue;
		PBString v8_title_part1 = PBString.DefaultValue;
		PBString v9_surname_part2 = PBString.DefaultValue;
		PBString v10_company_name_part1 = PBString.DefaultValue;
		PBString v11_emailaddr = PBString.DefaultValue;
		PBString v12_phone = PBString.DefaultValue;
		c__name_search l_params = (c__name_search) ((IPBSession) PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));

		l_params = PBSystemFunctions.PBClone( a_params );

		// A null or empty surname leaves its part empty, which later means no surname condition.
		// Otherwise WordCap turns, for example, "smith jones" into "Smith Jones" before quoting.
		if ((bool) ( PBSystemFunctions.IsNull( l_params.surname ) | l_params.surname == new PBString( "" ) ) ) {
			v1_surname_part1 = new PBString( "" );
		} else {
			v1_surname_part1 = PBSystemFunctions.WordCap( l_params.surname );
			v1_surname_part1 = of_fix_quotes( v1_surname_part1 );
		}

		if ((bool) ( PBSystemFunctions.IsNull( l_params.given_names ) | l_params.given_names == new PBString( "" ) ) ) {
			v3_given_names_part1 = new PBString( "" );
		} else {
			v3_given_names_part1 = PBSystemFunctions.WordCap( l_params.given_names );
			v3_given_names_part1 = of_fix_quotes( v3_given_names_part1 );
		}

		// Initials are matched against first_name below, so together with given names they add a
		// second prefix test on the same column.
		if ((bool) ( PBSystemFunctions.IsNull( l_params.initials ) | l_params.initials == new PBString( "" ) ) ) {
			v7_middle = new PBString( "" );
		} else {
			v7_middle = PBSystemFunctions.WordCap( l_params.initials );
			v7_middle = of_fix_quotes( v7_middle );
		}

		if ((bool) ( PBSystemFunctions.IsNull( l_params.pref_title ) | l_params.pref_title == new PBString( "" ) ) ) {
			v8_title_part1 = new PBString( "" );
		} else {
			v8_title_part1 = PBSystemFunctions.WordCap( l_params.pref_title );
			v8_title_part1 = of_fix_quotes( v8_title_part1 );
		}

		// Never filled in this method, yet still part of the all-empty test further down.
		v9_surname_part2 = new PBString( "" );

		// Company name is matched against the surname column below, not a separate company column.
		if ((bool) ( PBSystemFunctions.IsNull( l_params.company_name ) | l_params.company_name == new PBString( "" ) ) ) {
			v10_company_name_part1 = new PBString( "" );
		} else {
			v10_company_name_part1 = PBSystemFunctions.WordCap( l_params.company_name );
			v10_company_name_part1 = of_fix_quotes( v10_company_name_part1 );
		}

		// Email and telephone skip WordCap, so their case is kept exactly as entered.
		if ((bool) ( PBSystemFunctions.IsNull( l_params.email_address ) | l_params.email_address == new PBString( "" ) ) ) {
			v11_emailaddr = new PBString( "" );
		} else {
			v11_emailaddr = of_fix_quotes( l_params.email_address );
		}

		if ((bool) ( PBSystemFunctions.IsNull( l_params.telephone ) | l_params.telephone == new PBString( "" ) ) ) {
			v12_phone = new PBString( "" );
		} else {
			v12_phone = of_fix_quotes( l_params.telephone );
		}

		// This base ends in WHERE and is only kept when at least one condition is added.
		v4_base_sql = new PBString( "select customer_id, surname, first_name,  title, phone, " ) + new PBString( " work_phone, mobile_phone, name_type, name_type_detail, email from vn_view_merit_customers WHERE " );
		v5_where_sql = new PBString( "" );

		v6_finsql = new PBString( "" );

		if (! (bool) ( v1_surname_part1 == new PBString( "" ) ) ) {
			// Prefix match: "Smith" yields surname like 'Smith%', which also finds "Smithers".
			v5_where_sql = v5_where_sql + new PBString( "surname like " ) + new PBString( "'" ) + v1_surname_part1 + new PBString( "%' AND " );
		}

		if (! (bool) ( v3_given_names_part1 == new PBString( "" ) ) ) {
			v5_where_sql = v5_where_sql + new PBString( "first_name like " ) + new PBString( "'" ) + v3_given_names_part1 + new PBString( "%'   AND " );
		}

		if (! (bool) ( v7_middle == new PBString( "" ) ) ) {
			v5_where_sql = v5_where_sql + new PBString( "first_name like " ) + new PBString( "'" ) + v7_middle + new PBString( "%' AND " );
		}

		if (! (bool) ( v8_title_part1 == new PBString( "" ) ) ) {
			v5_where_sql = v5_where_sql + new PBString( "title like " ) + new PBString( "'" ) + v8_title_part1 + new PBString( "%' AND " );
		}

		if (! (bool) ( v10_company_name_part1 == new PBString( "" ) ) ) {
			v5_where_sql = v5_where_sql + new PBString( "surname like " ) + new PBString( "'" ) + v10_company_name_part1 + new PBString( "%'  AND " );
		}

		if (! (bool) ( v11_emailaddr == new PBString( "" ) ) ) {
			// Unlike the other fields, email gets a leading % too, so it matches anywhere in the
			// address.
			v5_where_sql = v5_where_sql + new PBString( "email like " ) + new PBString( "'%" ) + v11_emailaddr + new PBString( "%' AND " );
		}

		if (! (bool) ( v12_phone == new PBString( "" ) ) ) {
			// The parentheses make the three OR tests one condition, which can then be ANDed with
			// the rest. Spaces are removed from the stored numbers only, not from the entered
			// value.
			v5_where_sql = v5_where_sql + new PBString( "(replace(phone,' ','') like " ) + new PBString( "'" ) + v12_phone + new PBString( "%' OR " ) + new PBString( "replace(mobile_phone,' ','') like " ) + new PBString( "'" ) + v12_phone + new PBString( "%' OR " ) + new PBString( "replace(work_phone,' ','') like " ) + new PBString( "'" ) + v12_phone + new PBString( "%' ) AND " );
		}
		// When every part is empty, the base is rebuilt without WHERE so no dangling keyword
		// reaches the query.
		if ((bool) ( v1_surname_part1 == new PBString( "" ) & v3_given_names_part1 == new PBString( "" ) & v7_middle == new PBString( "" ) & v8_title_part1 == new PBString( "" ) & v9_surname_part2 == new PBString( "" ) & v10_company_name_part1 == new PBString( "" ) & v12_phone == new PBString( "" ) & v11_emailaddr == new PBString( "" ) ) ) {
			v4_base_sql = new PBString( "select customer_id, surname, first_name,  title, phone, " ) + new PBString( " work_phone, mobile_phone, name_type,  name_type_detail, email from vn_view_merit_customers  " );
			v6_finsql = new PBString( "" );
		} else {
			// Mid from Len-4 takes the last five characters. For "surname like 'Smith%' AND " (26
			// chars), Mid(s,22,5) is " AND ", and Mid(s,1,21) keeps "surname like 'Smith%'".
			if ((bool) ( PBSystemFunctions.Mid( v5_where_sql, PBSystemFunctions.Len( v5_where_sql ) - (PBLong) new PBInt( 4 ), (PBLong) new PBInt( 5 ) ) == new PBString( " AND " ) ) ) {
				v6_finsql = PBSystemFunctions.Mid( v5_where_sql, (PBLong) new PBInt( 1 ), PBSystemFunctions.Len( v5_where_sql ) - (PBLong) new PBInt( 5 ) );
			} else {
				v6_finsql = v5_where_sql;
			}

		}

		// The ORDER BY is appended after the conditions, so it must stay last in the
		// concatenation.
		v2_sql = v4_base_sql + v6_finsql + new PBString( " ORDER BY surname ASC, first_name ASC, customer_id ASC" );
		return ;
	}

}
